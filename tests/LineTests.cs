/*
 * Line tests leave the hangar for a route and then drive the train with the controller and waits.
 * They check messages, speeds, where the track pieces are placed, limits, fines, station stops,
 * signals and the final grade. Line.Until caps each wait in game time and then asserts its
 * condition, so a stuck train fails rather than hangs. Distances are read from the front radar's
 * x.
 */
using UnityEngine;
using UnityEngine.UI;
using Xunit;

public class LineTests
{
    [Fact]
    public void MasterSwitchRunsTheStartUpUntilReady()
    {
        Line.Go(1);
        // The controller buttons do not exist until the master switch is pressed.
        Assert.Null(GameObject.Find("controllerUp"));
        Game.Run("click start_button", "wait 1");
        Assert.Equal("Preparing for the start... Wait", Line.Message);
        Assert.Equal("Blocked", Line.Text("controllerHeading"));
        Assert.False(Game.Get<Button>("controllerUp").interactable);
        Assert.True(Game.Get<Light>("Directional light_screen").enabled);
        // Four seconds in, the compressor sound is playing.
        string shown = Game.Run("wait 3", "show");
        Assert.Contains("playing train_prepare compressor_au", shown);
        // Start-up takes 15 s in all; after that the controller unlocks and the switch is removed.
        Game.Run("wait 11");
        Assert.Equal("The train is ready to go. Good luck!", Line.Message);
        Assert.Equal("Controller", Line.Text("controllerHeading"));
        Assert.True(Game.Get<Button>("controllerUp").interactable);
        Assert.True(Game.Get<Button>("cabLightButton").interactable);
        Assert.Equal(Color.green, Game.Get<Image>("akb_img").color);
        Assert.Null(GameObject.Find("start_button"));
    }

    [Fact]
    public void ControllerSpeedsUpBrakesAndDrivesThroughTheTurnTunnel()
    {
        // Two next clicks choose the third train, R143.
        Line.Go(1, "click nxtBtn", "click nxtBtn");
        Line.StartUp();
        Game.Run("click controllerUp");
        Assert.Equal("X1", Line.Text("controllerText"));
        Assert.Equal(new Color32(0, 255, 33, 255), (Color32)Game.Get<Text>("controllerText").color);
        Line.Controller("X3");
        // X3 is the top position, so the up button turns off.
        Assert.False(Game.Get<Button>("controllerUp").interactable);
        float startX = Line.RadarX;
        // Reaching 15 on expFloat shows the R143's 89 km/h, with more than 250 m covered.
        Line.Until(() => Line.Train.expFloat >= 15f, 40);
        Assert.Equal("89 km/h", Line.Speed);
        Assert.True(Line.RadarX > startX + 250);

        Line.Controller("T3");
        Assert.Equal(new Color32(255, 0, 0, 255), (Color32)Game.Get<Text>("controllerText").color);
        // T3 is full brake; 25 s is enough to stop from top speed.
        Game.Run("wait 25");
        Assert.Equal("0 km/h", Line.Speed);

        // route 1 turns after its third station: the S-bend takes the train 524.89 m down in z, heading +x again
        Line.Controller("X3");
        Transform train = GameObject.Find("start_position_head").transform;
        float lowest = 0f;
        Line.Until(() =>
        {
            // Tracking the lowest z shows that the bend never swings past its final depth by more
            // than 0.1 m.
            lowest = System.Math.Min(lowest, train.position.z);
            // The bend is done once the train is below z 0, faces +x within 0.999, and is 30 m
            // past the tenth waypoint.
            return train.position.z < 0f && train.right.x > 0.999f && train.position.x > GameObject.Find("wayPointsTurnLeft_10").transform.position.x + 30f;
        }, 400);
        // 15.61 − 524.89 = −509.28, checked to one decimal.
        Assert.Equal(15.61f - 524.89f, train.position.z, 1);
        Assert.True(lowest > 15.61f - 524.89f - 0.1f);
        Assert.True(Game.Get<time>("time").minutes >= 1);
    }

    [Fact]
    public void TunnelsAndStationsArePlacedAheadAsTheRouteSaysAndTheTurnaroundComesLast()
    {
        Line.Go(1);
        Line.StartUp();
        Line.Controller("X3");
        way_builder builder = Game.Get<way_builder>("script_container");
        Transform straight = GameObject.Find("tunnelStreight").transform;
        Transform turn = GameObject.Find("tunnelWithTurn").transform;
        Transform station = GameObject.Find("station").transform;
        string placed = "";
        float straightX = straight.position.x, turnX = turn.position.x, stationX = station.position.x;
        Line.Until(() =>
        {
            // Each time a piece moves, a letter is added: S for a straight tunnel, T for a turn
            // tunnel, s for a station. Every placement must land ahead of the train.
            if (straight.position.x != straightX) { placed += "S"; straightX = straight.position.x; Assert.True(straightX > Line.RadarX); }
            if (turn.position.x != turnX) { placed += "T"; turnX = turn.position.x; Assert.True(turnX > Line.RadarX); }
            if (station.position.x != stationX) { placed += "s"; stationX = station.position.x; Assert.True(stationX > Line.RadarX); }
            return Game.Get<final_result>("final_result").enabled;
        }, 900);
        // Nine tunnel and station pairs are expected, with turns at the third and eighth.
        Assert.Equal("SsSsTsSsSsSsSsTsSs", placed);
        // The turnaround stands 294.88 m past the last station placed.
        Assert.Equal(station.position.x + 294.88f, GameObject.Find("oborot").transform.position.x, 1);
        Assert.Equal("West Street (last station)", GameObject.Find("stationNameText").GetComponent<TextMesh>().text);

        // After the end, the info text must move on to the control point within a minute.
        Line.Until(() => builder.inf_text.textForm.text == "Blue Line. Next station: Control point", 60);
    }

    [Fact]
    public void SpeedLimitsFollowTheTrackAndOverspeedWarnsBeepsAndFines()
    {
        Line.Go(1);
        Line.StartUp();
        spd_ctrl_system limits = Game.Get<spd_ctrl_system>("spd_ctrl_system");
        // The route starts under a 35 km/h limit, which rises to 90 past 400 m.
        Assert.Equal("35 km/h", limits.maxSpdText.text);
        Line.Controller("X3");
        Line.Until(() => Line.RadarX > 400, 120);
        Assert.Equal("90 km/h", limits.maxSpdText.text);
        Line.Until(() => Line.RadarX > 520, 60);
        // Past 520 m the limit drops to 50 while the train is still fast. That triggers the
        // warning, the beep, the red speed text and a falling score.
        Assert.Equal("50 km/h", limits.maxSpdText.text);
        Assert.Equal("Overspeed. Slow down! Fine 1 point/sec", Line.Message);
        Assert.Contains("playing spd_ctrl_system beep", Game.Run("show"));
        Assert.Equal(Color.red, limits.spd_text.color);
        Assert.True(limits.currentScore < 0);

        int fines = limits.allFinesCounter;
        Line.Controller("T3");
        // The fine count goes up by one when the speed is back under the limit, not once per
        // second of overspeed.
        Line.Until(() => limits.allFinesCounter == fines + 1, 30);
        Assert.Equal("Now the train speed is OK...", Line.Message);
        // The score label shows the score rounded to a whole number.
        Assert.Equal(limits.currentScore.ToString("F0"), limits.scoreText.text);
    }

    [Fact]
    public void AStopInTheGreenZoneLetsPassengersMoveAndLeavingGivesTheBonus()
    {
        Line.Go(1);
        Line.StartUp();
        // StopAt brakes when radar + v²/1.6 + 0.04·v ≥ 679. At expFloat 10 that is at 679 − 62.5 −
        // 0.4 = 616.1.
        Line.StopAt(679f);
        Assert.NotNull(GameObject.Find("stopProgressWindow"));
        Assert.Equal(Color.green, Game.Get<Image>("Handle").color);
        // The stop bar must read 0.42 to 0.56, inside the green zone.
        Assert.Matches("scrollbar stopProgressWindow 0\\.(4[2-9]|5[0-6])", Game.Run("show"));
        Assert.True(Game.Get<Button>("doorsButton").interactable);

        Game.Run("click doorsButton", "wait 13");
        // Open doors for 13 s let all 40 passengers of the stop move.
        Assert.Equal(40, Game.Get<spd_ctrl_system>("spd_ctrl_system").allPassangerCounter);
        Assert.Equal("Now you can go to the next station", Line.Message);
        Game.Run("click doorsButton", "wait 0.1");
        float score = Game.Get<spd_ctrl_system>("spd_ctrl_system").currentScore;
        Line.Controller("X2");
        // The bonus is paid once the train pulls more than 11.5 m past the stop point.
        Line.Until(() => Line.RadarX > 690.5f, 60);
        Assert.Equal("The correct stop on the station. Bonus +100", Line.Message);
        Assert.Equal(score + 100, Game.Get<spd_ctrl_system>("spd_ctrl_system").currentScore, 0);
        Assert.Null(GameObject.Find("stopProgressWindow"));
    }

    [Fact]
    public void ARedSignalWarnsAheadAndPassingItFines50()
    {
        Line.Go(1);
        Line.StartUp();
        // The train waits 80 s after the line loads, so that it reaches the signal while it shows
        // red.
        Line.Until(() => Time.timeSinceLevelLoad > 80, 90);
        Line.Controller("X3");
        Transform signal = GameObject.Find("sign_control").transform;
        spd_ctrl_system limits = Game.Get<spd_ctrl_system>("spd_ctrl_system");
        // The warning is checked once the red light is on and the train is within 140 m.
        Line.Until(() => Game.Get<Light>("redLight").enabled && Line.RadarX > signal.position.x - 140, 120);
        Assert.StartsWith("Red (", Line.Text("signal_text"));
        Game.Run("wait 0.1");
        Assert.Equal("Warning! Red signal is ahead", Line.Text("picMessageText"));
        Line.Until(() => Line.Train.transform.position.x > signal.position.x - 0.5f, 30);
        // The score and fine count are taken just before the signal, so only the fine for passing
        // it is measured; other fines may add more.
        float before = limits.currentScore;
        int fines = limits.allFinesCounter;
        Line.Until(() => Line.Train.transform.position.x > signal.position.x, 1);
        Assert.Equal("Red signal has been ignored. Fine -50", Line.Message);
        Assert.Equal(fines + 1, limits.allFinesCounter);
        Assert.True(limits.currentScore <= before - 50);
    }

    [Fact]
    public void AtTheRoutesEndTheResultWindowGradesAndAGoodGradeUnlocksTheNextRoute()
    {
        Line.Go(1);
        Line.StartUp();
        Line.Controller("X3");
        // On a plain run at full power the route ends with the controller forced to T3 and the
        // lowest grade, so nothing unlocks.
        Line.Until(() => GameObject.Find("resultWindow") != null, 900);
        Assert.Equal("T3", train_controller.controllerPosition);
        Assert.Equal("Blue Line", Line.Text("lineName"));
        Assert.Equal("1", Line.Text("ballText"));
        Assert.StartsWith("Very bad.", Line.Text("message"));
        Assert.Equal(0, PlayerPrefs.GetInt("secondLevelAprove"));

        Line.Go(1);
        Line.StartUp();
        Line.Controller("X3");
        Line.Until(() => Game.Get<final_result>("final_result").enabled, 900);
        // The score is raised after the end is reached but before the result window opens, so the
        // grade uses it.
        Game.Get<spd_ctrl_system>("spd_ctrl_system").currentScore = 1000;
        Line.Until(() => GameObject.Find("resultWindow") != null, 120);
        Assert.Equal("5", Line.Text("ballText"));
        Assert.Equal("Very good. The next route is opened! Good Luck!", Line.Text("message"));
        Assert.Equal(1, PlayerPrefs.GetInt("secondLevelAprove"));
        // Leaving for the menu goes through the Out scene first.
        Game.Run("click toMenu", "wait 0.02");
        Assert.Equal("Out", Game.Scene);
    }
}

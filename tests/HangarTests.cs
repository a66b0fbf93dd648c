/*
 * Hangar tests start a fresh game at the hangar in English and then drive it with clicks. They
 * check labels, which buttons and cameras exist, the stored unlocks and the active scene.
 * Line.Hangar and Line.Go reset all game state, so a test can start over in the middle.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityStandardAssets.Utility;
using Xunit;

public class HangarTests
{
    /// <summary>
    /// Line.Hangar only loads the scene. The short wait runs the first frames so the hangar has
    /// read the language and built its buttons before anything is checked.
    /// </summary>
    private static void Hangar()
    {
        Line.Hangar();
        Game.Run("wait 0.1");
    }

    [Fact]
    public void WithEnglishChosenTheHangarAndLineTextsAreEnglish()
    {
        Hangar();
        // Each show adds one line per text as name: "value", and Run returns both snapshots as one
        // string.
        string shown = Game.Run("show", "click selector_btn", "wait 1", "show");
        Assert.Contains("text selectorButton: \"Select\"", shown);
        Assert.Contains("text maxSpdAngar: \"Max Speed:\"", shown);
        Assert.Contains("text route_1_name: \"Blue Line\"", shown);
        Assert.Contains("text route_5_name: \"Purple Line (Express)\"", shown);

        Line.Go(1);
        shown = Game.Run("show");
        Assert.Contains("text allStartBtn: \"MASTER SWITCH\"", shown);
        Assert.Contains("text lineMaxSpd: \"Max Speed:\"", shown);
    }

    [Fact]
    public void NextAndPreviousWalkTheSixTrainsAndStopAtBothEnds()
    {
        Hangar();
        // The first train has no previous button.
        Assert.Null(GameObject.Find("prevBtn"));
        // Two clicks from 81-717 reach the third train. Its panel names both neighbours, while
        // currentTrain holds the name without "(M)".
        Game.Run("click nxtBtn", "click nxtBtn");
        Assert.Equal("R143(M)", Game.Get<Text>("name_train").text);
        Assert.Equal("89 km/h", Game.Get<Text>("max_spd").text);
        Assert.Equal("81-720", Game.Get<Text>("next_btn_text").text);
        Assert.Equal("81-760", Game.Get<Text>("prev_btn_text").text);
        Assert.Equal("R143", Control_angar.currentTrain);

        // Three more clicks reach the sixth and last train. The wait lets the camera settle on its
        // fixed pose.
        Game.Run("click nxtBtn", "click nxtBtn", "click nxtBtn", "wait 2");
        Assert.Equal("81-717.6(M)/S5", Game.Get<Text>("name_train").text);
        Assert.Null(GameObject.Find("nxtBtn"));
        Assert.True(Vector3.Distance(new Vector3(8.5f, -1.18f, 4.3f), GameObject.Find("main_camera").transform.position) < 0.01f);
        // Coming back from the route panel at the last train must not bring back the next button.
        Game.Run("click selector_btn", "wait 1", "click back_to_trains", "wait 1");
        Assert.Null(GameObject.Find("nxtBtn"));

        // Five clicks back from the sixth train reach the first, where only the next button
        // remains.
        Game.Run("click prevBtn", "click prevBtn", "click prevBtn", "click prevBtn", "click prevBtn");
        Assert.Equal("81-717", Control_angar.currentTrain);
        Assert.Null(GameObject.Find("prevBtn"));
        Assert.NotNull(GameObject.Find("nxtBtn"));
    }

    [Fact]
    public void CabAndInteriorViewsOpenAndComeBackWithTheRightButtons()
    {
        Hangar();
        // The cab view turns on mouse look for the first train's cab camera and hides the train
        // switching buttons.
        Game.Run("click cab_cam");
        Assert.True(Game.Get<SimpleMouseRotator>("cab_cam_717").enabled);
        Assert.Null(GameObject.Find("nxtBtn"));
        Game.Run("click cabToAngar");
        Assert.Null(GameObject.Find("cab_cam_717"));
        Assert.Null(GameObject.Find("prevBtn"));
        Assert.NotNull(GameObject.Find("nxtBtn"));

        // Five next clicks select the last train, whose interior camera is a different one.
        Game.Run("click nxtBtn", "click nxtBtn", "click nxtBtn", "click nxtBtn", "click nxtBtn", "click salon_cam");
        Assert.True(Game.Get<SimpleMouseRotator>("indoor_cam_8p6").enabled);
        Game.Run("click salonToAngar");
        Assert.Null(GameObject.Find("indoor_cam_8p6"));
        Assert.Null(GameObject.Find("nxtBtn"));
        Assert.NotNull(GameObject.Find("prevBtn"));

        // Mouse look on the depot is on only while the viewport is held down.
        Game.Run("press scroll_viewPort");
        Assert.True(Game.Get<SimpleMouseRotator>("depo").enabled);
        Game.Run("release scroll_viewPort");
        Assert.False(Game.Get<SimpleMouseRotator>("depo").enabled);
    }

    [Fact]
    public void RoutesTwoToFourStayLockedUntilUnlockedAndStartPutsTheTrainOnTheLine()
    {
        Hangar();
        // Clicking a control that is not interactable reports it in the output instead of acting.
        string said = Game.Run("click selector_btn", "wait 1", "click route_2", "click start");
        Assert.Contains("route_2 is not interactable", said);
        Assert.Contains("start is not interactable", said);
        Game.Run("click back_to_trains", "wait 1");
        Assert.Null(GameObject.Find("route_panel"));
        Assert.NotNull(GameObject.Find("selector_btn"));
        Assert.Null(GameObject.Find("prevBtn"));

        // The game is started again, and the unlock is stored before the first frame so the hangar
        // reads it.
        Line.Hangar();
        PlayerPrefs.SetInt("secondLevelAprove", 1);
        Game.Run("wait 0.1", "click nxtBtn", "click selector_btn", "wait 1");
        // Only route 2 opens with this flag; route 3 keeps its lock.
        Assert.False(Game.Get<Image>("lock_2").enabled);
        Assert.True(Game.Get<Image>("lock_3").enabled);
        Game.Run("click route_2", "click start", "wait 4");
        Assert.Null(GameObject.Find("depo"));
        // One next click chose the second train, 81-760, so its model 762 and cab camera are the
        // ones on the line.
        Assert.Equal("start_position_head_car", GameObject.Find("762").transform.parent.name);
        Assert.NotNull(GameObject.Find("cab_cam_762"));
        Assert.NotNull(GameObject.Find("line_bg"));
        Assert.NotNull(GameObject.Find("camSetup"));
        Assert.Equal(2, Game.Get<Control_angar>("Control_angar").lineIndex);
    }

    [Fact]
    public void ExitMenuBackToggleMainMenuAndQuit()
    {
        Hangar();
        // Back closes the exit menu without leaving the hangar.
        Game.Run("click exit", "wait 0.1", "click backBtn");
        Assert.Null(GameObject.Find("exit_menu"));
        Game.Run("click exit", "wait 0.1", "click graphicToggle");
        Assert.Equal(1, PlayerPrefs.GetInt("simpleGraphics"));
        // Leaving goes through the Out scene for at least a frame, with the current train already
        // at 81-717. The menu follows within 0.1 s.
        Game.Run("click nxtBtn", "click backToMenuBtn", "wait 0.02");
        Assert.Equal("Out", Game.Scene);
        Assert.Equal("81-717", Control_angar.currentTrain);
        Game.Run("wait 0.1");
        Assert.Equal("menu", Game.Scene);

        Hangar();
        Game.Run("click exit", "wait 0.1", "click exitBtn");
        Assert.True(Application.quitRequested);
    }
}

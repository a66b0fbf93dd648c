/*
 * Play the game headlessly and check what the player would see and hear. Each test starts a route
 * through Line and sends typed commands through Game.Run, such as click, press, release, slide,
 * wait and show, which run in the order given. It then checks scene objects, UI state, lights,
 * materials and audio sources. The tests share PlayerPrefs and the recordings in
 * Application.persistentDataPath, so a test that depends on them sets or deletes them first.
 */
using System.IO;
using UnityEngine;
using UnityEngine.UI;
using UnityStandardAssets.Utility;
using Xunit;

public class CabTests
{
    /// <summary>
    /// The indicator colours are compared as Color32, so a float colour is rounded to bytes
    /// (clamp01 times 255) before comparing, and tiny float drift cannot fail the check.
    /// </summary>
    private static readonly Color32 on = new Color32(0, 255, 33, 255);
    private static readonly Color32 off = new Color32(139, 139, 139, 255);

    [Fact]
    public void DoorsOpenAndCloseAtAStopAndTheLightsSwitchWithTheirIndicators()
    {
        Line.Go(1);
        PlayerPrefs.SetInt("simpleGraphics", 1);
        Line.StartUp();
        Line.StopAt(679f);
        Line.Controller("T3");
        // show returns a text dump, searched here for animator states and playing sounds; while
        // the doors are open the controller is blocked and its heading says so.
        string shown = Game.Run("click doorsButton", "show");
        Assert.Contains("animator door03 drs_opn", shown);
        Assert.Contains("animator door08 drs_opn", shown);
        Assert.Contains("playing line_bg _717dooropen", shown);
        Assert.False(Game.Get<Button>("controllerUp").interactable);
        Assert.Equal("Blocked", Line.Text("controllerHeading"));
        Assert.Equal(on, (Color32)Game.Get<Text>("doorsButtonIndicator").color);
        // After 13 seconds the doors can be closed again; from then on the controller may move up
        // but not down.
        shown = Game.Run("wait 13", "click doorsButton", "show");
        Assert.Contains("animator door03 drs_cls", shown);
        Assert.True(Game.Get<Button>("controllerUp").interactable);
        Assert.False(Game.Get<Button>("controllerDown").interactable);
        Assert.Equal("Controller", Line.Text("controllerHeading"));

        Game.Run("click cabLightButton");
        Assert.True(GameObject.Find("81-717").transform.Find("cab_light").GetComponent<Light>().enabled);
        Assert.Equal(on, (Color32)Game.Get<Text>("cabLightButtonIndicator").color);
        Game.Run("click cabLightButton");
        Assert.False(GameObject.Find("81-717").transform.Find("cab_light").GetComponent<Light>().enabled);
        Assert.Equal(off, (Color32)Game.Get<Text>("cabLightButtonIndicator").color);

        // The Material is fetched once, before both clicks, so the same object is checked
        // afterwards: its shader and its _LightMap texture are changed in place.
        Material tunnelWall = Game.Get<Renderer>("tunnelStreight").materials[3];
        Game.Run("click headLightButton");
        Assert.True(GameObject.Find("81-717").transform.Find("head_light").GetComponent<Light>().enabled);
        Assert.NotNull(GameObject.Find("Plane (5)"));
        Assert.Equal("Legacy Shaders/Lightmapped/Diffuse", tunnelWall.shader.name);
        Assert.NotNull(tunnelWall.textures["_LightMap"]);
        Game.Run("click headLightButton");
        // Plane (5) exists only while the head light is on.
        Assert.Null(GameObject.Find("Plane (5)"));
        Assert.Null(tunnelWall.textures["_LightMap"]);
        Assert.Equal(off, (Color32)Game.Get<Text>("headLightButtonIndicator").color);
    }

    [Fact]
    public void CamerasSwitchTheSetupSliderMovesTheCabCameraWhichSwaysWithSpeed()
    {
        Line.Go(1);
        Line.StartUp();
        // The transform is kept even though Find gives null for cab_cam_717 while another camera
        // is active, so the later position checks still reach it.
        Transform cab = GameObject.Find("cab_cam_717").transform;
        Vector3 rest = cab.localPosition;
        Game.Run("click trainSalonCameraButton");
        Assert.Null(GameObject.Find("cab_cam_717"));
        Assert.NotNull(GameObject.Find("indoor_cam_717"));
        Assert.False(Game.Get<Button>("camSetup").interactable);
        Game.Run("click stationCameraButton");
        Assert.NotNull(GameObject.Find("stationCamera"));
        Assert.Null(GameObject.Find("controller_bg"));
        Game.Run("click trainCabCameraButton");
        Assert.NotNull(GameObject.Find("cab_cam_717"));
        Assert.Null(GameObject.Find("stationCamera"));
        Assert.NotNull(GameObject.Find("controller_bg"));
        Assert.Equal(new Color32(0, 149, 255, 255), (Color32)Game.Get<Text>("trainCabCameraButtonIndicator").color);
        // Going from the station camera to the salon camera must also remove stationCamera, not
        // only the switch back to the cab.
        Game.Run("click stationCameraButton", "click trainSalonCameraButton");
        Assert.Null(GameObject.Find("stationCamera"));
        Game.Run("click trainCabCameraButton");

        Game.Run("click camSetup", "slide sliderObj 0.3");
        Assert.Equal(1, Game.Get<camera_position>("camSetup").essent);
        Assert.True(Game.Get<Text>("setupButtonText").enabled);
        // A slider value of 0.3 moves the cab camera 0.3 along x from its rest position, checked
        // to 4 decimals.
        Assert.Equal(rest.x + 0.3f, cab.localPosition.x, 4);
        Game.Run("click camSetup");
        Assert.Null(GameObject.Find("sliderObj"));
        Assert.True(Game.Get<Image>("setupButtonImage").enabled);

        // Each wait of 0.1 lets frames run, so the rotator follows the press and release state.
        Game.Run("press cab_screen", "wait 0.1");
        Assert.True(cab.GetComponent<SimpleMouseRotator>().enabled);
        Game.Run("release cab_screen", "wait 0.1");
        Assert.False(cab.GetComponent<SimpleMouseRotator>().enabled);

        // Exact equality holds here because camera_effects adds 0.004 × effects_spd × sin(9t) to
        // y, and that term is zero while the train stands.
        Assert.Equal(rest.y, cab.localPosition.y);
        Line.Controller("X3");
        float sway = 0f;
        Game.Run("wait 10");
        for (int i = 0; i < 100; i++)
        {
            Game.Run("wait 0.02");
            // Sampling for 100 × 0.02 = 2 s covers several periods of sin(9t), which are about
            // 0.70 s long, so a peak near |sin| = 1 is caught; passing 0.002 then needs
            // effects_spd above 0.5.
            sway = System.Math.Max(sway, System.Math.Abs(cab.localPosition.y - rest.y));
        }
        Assert.True(sway > 0.002f);
    }

    [Fact]
    public void InformatorRecordsBothMessagesWithACountdownAndPlaysThemBack()
    {
        // File.Delete does not throw for a file that is missing, so this also works on the first
        // run.
        File.Delete(Path.Combine(Application.persistentDataPath, "a1.wav"));
        File.Delete(Path.Combine(Application.persistentDataPath, "a2.wav"));
        Line.Go(1);
        Game.Run("click informatorBtn", "wait 0.1");
        Assert.False(Game.Get<Button>("msgFirstBtn").interactable);
        Game.Run("click settingsBtn", "wait 0.1");
        Assert.Equal("Record 1", Line.Text("firstBtnText"));
        Game.Run("click msgFirstBtn", "wait 1");
        // One second into the first recording the countdown reads 04, so that recording lasts 5 s,
        // which the clip length confirms.
        Assert.Equal("Recording... 04", Line.Text("mainText"));
        Assert.False(Game.Get<Button>("msgSecondBtn").interactable);
        Game.Run("wait 4.1");
        Assert.Equal("Ready", Line.Text("mainText"));
        Assert.Equal(5, new WWW("file://" + Path.Combine(Application.persistentDataPath, "a1.wav")).GetAudioClip().length);
        Game.Run("click msgSecondBtn", "wait 0.1");
        Assert.Equal("Recording... 10", Line.Text("mainText"));
        Game.Run("wait 10");
        Assert.Equal(10, new WWW("file://" + Path.Combine(Application.persistentDataPath, "a2.wav")).GetAudioClip().length);

        // Clicking settingsBtn again leaves record mode, so the message buttons play back instead
        // of recording.
        Game.Run("click settingsBtn", "wait 0.1", "click msgFirstBtn", "wait 0.1");
        Assert.Equal("Message is playing back...", Line.Text("mainText"));
        Assert.Contains("playing screenControl a1", Game.Run("show"));
        // Waiting 5 s lets the 5-second first message finish before the second one is started.
        Game.Run("wait 5", "click msgSecondBtn", "wait 0.1");
        Assert.Contains("playing screenControl a2", Game.Run("show"));
    }

    [Fact]
    public void DestinationShowsTheRoutesEndAndTheTickerScrollsShowsTheClockAndComesBack()
    {
        Line.Go(5, "click nxtBtn");
        Assert.Equal("West Street (EXP)", GameObject.Find("GenText").GetComponent<TextMesh>().text);
        Line.StartUp();
        RectTransform ticker = Game.Get<RectTransform>("informatorText");
        Assert.Equal("Purple Line. Next station: Suburban district", Line.Text("informatorText"));
        Line.Until(() => Line.Text("informatorText") == Game.Get<time>("time").currentTime, 20);
        // The first field is the clock as hh:mm:ss; the second must read 00:10 to 00:59.
        Assert.Matches("^\\d\\d:\\d\\d:\\d\\d 00:[1-5]\\d$", GameObject.Find("time").GetComponent<TextMesh>().text);
        Line.Until(() => Line.Text("informatorText") == "Purple Line. Next station: Suburban district", 8);
        // Once the ticker text returns, its x position must be back at 640, checked to whole
        // units.
        Assert.Equal(640f, ticker.position.x, 0);
    }

    [Fact]
    public void HornPlaysWhilePressedAndFadesOutAfterRelease()
    {
        Line.Go(1);
        Line.StartUp();
        AudioSource horn = Game.Get<AudioSource>("hornBtnObj");
        // The volume starts at zero so the ramps can be read off. It rises to 0.6 in 0.2 s while
        // pressed, then falls to 0.3 after 0.1 s and reaches 0 after 0.2 s more, about 3 per
        // second each way.
        horn.volume = 0f;
        Game.Run("press hornBtnObj", "wait 0.2");
        Assert.True(horn.isPlaying);
        Assert.Equal(0.6f, horn.volume, 1);
        Game.Run("release hornBtnObj", "wait 0.1");
        Assert.Equal(0.3f, horn.volume, 1);
        Game.Run("wait 0.2");
        Assert.Equal(0f, horn.volume);
    }

    [Fact]
    public void LightAndSoundFollowTheWayTheMirrorRendersAndTheExpressMessageSlides()
    {
        Line.Hangar();
        PlayerPrefs.SetInt("reflections", 1);
        Line.To(5);
        Line.StartUp();
        Assert.Equal(new Color(0.704f, 0.704f, 0.3209412f), RenderSettings.ambientLight);
        Vector3 hangarLight = GameObject.Find("angar_light_effect").transform.position;
        Line.Controller("X3");
        // The RadarX thresholds 420, 650 and 740 are checkpoints along the route: darkness first,
        // then lit station ambience with its sound, then silence.
        Line.Until(() => Line.RadarX > 420, 120);
        Assert.NotEqual(hangarLight, GameObject.Find("angar_light_effect").transform.position);
        Assert.Equal(Color.black, RenderSettings.ambientLight);
        Line.Until(() => Line.RadarX > 650, 60);
        Assert.True(RenderSettings.ambientLight.r > 0.1f);
        AudioSource stationSound = Game.Get<AudioSource>("generalStationAudio");
        Assert.True(stationSound.isPlaying);
        Assert.True(stationSound.volume > 0.1f);
        // With reflections enabled, the mirror must have rendered at least once.
        Assert.True(Art.Renders > 0);
        Line.Until(() => Line.RadarX > 740, 30);
        Assert.Equal(0f, stationSound.volume);

        // route 5 passes its fourth station without stopping: the message slides in, then out
        Transform message = GameObject.Find("continue_message").transform;
        Line.Until(() => message.position.y < 400f, 600);
        Line.Until(() => message.position.y < 301f, 10);
        Line.Until(() => message.position.y > 499f, 12);
    }
}

public static class Art
{
    /// <summary>
    /// This reads the renders counter of c_map on the zerkalo component of metalicPlane; if that
    /// object is not found, Find gives null and the property throws.
    /// </summary>
    public static int Renders { get { return GameObject.Find("metalicPlane").GetComponent<zerkalo>().c_map.renders; } }
}

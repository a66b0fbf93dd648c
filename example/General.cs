// The host's scene "general": the hangar with its six trains, the route choice, and the line
// (depot exit, stations, straight and turn tunnels, the turnaround) with the cab's controls.
using UnityEngine;
using UnityEngine.UI;
using UnityStandardAssets.Utility;

public static partial class Scenes
{
    // the head car's name, its cab and interior cameras, its doors and its controller handle
    private static readonly string[][] trains =
    {
        new[] { "r143", "cab_cam_r143", "indoor_cam_r143", "left_doors", "right_doors", null },
        new[] { "81-717", "cab_cam_717", "indoor_cam_717", "door03", "door08", "handle" },
        new[] { "762", "cab_cam_762", "salon_cam_762", "Box01", "Box02", null },
        new[] { "722", "cab_cam_722", "salon_cam_722", "Plane05", "Plane11", "handle720" },
        new[] { "710", "cab_cam_ez", "indoor_cam_ez", "doors1", "doors2", "handle707" },
        new[] { "718", "cab_cam_8p6", "indoor_cam_8p6", "door2", "door1", "handle8p6" },
    };

    /// <summary>
    /// Wraps Obj and then sets the local position, so x, y and z are relative to parent, or to the
    /// world when parent is null. y and z default to 0, which lets most markers below be placed by
    /// their local x alone.
    /// </summary>
    private static GameObject At(string name, Transform parent, float x, float y = 0f, float z = 0f)
    {
        GameObject go = Obj(name, parent);
        go.transform.localPosition = new Vector3(x, y, z);
        return go;
    }

    /// <summary>
    /// Fills every material slot with a fresh material named after the object and its slot: the
    /// station, with 27 slots, gets station_material_0 to station_material_26. Bounds are sizeX
    /// long in x and 10 in y and z. Callers pass 200 for the station and 300 for each tunnel.
    /// </summary>
    private static Renderer Rend(GameObject go, int materials, float sizeX)
    {
        Renderer r = go.AddComponent<Renderer>();
        r.materials = new Material[materials];
        for (int i = 0; i < materials; i++)
            r.materials[i] = new Material { name = go.name + "_material_" + i };
        r.bounds = new Bounds { size = new Vector3(sizeX, 10f, 10f) };
        return r;
    }

    /// <summary>
    /// Loads count assets of type T through Art, with suffixes from _0 upward.
    /// Arts&lt;Sprite&gt;("raiting", 6) asks for raiting_0 to raiting_5, and a count of 0 returns
    /// an empty array.
    /// </summary>
    private static T[] Arts<T>(string name, int count) where T : Object, new()
    {
        T[] all = new T[count];
        for (int i = 0; i < count; i++)
            all[i] = Art<T>(name + "_" + i);
        return all;
    }

    /// <summary>
    /// Always makes eight children, name_0 to name_7, each passed through Off. The station gets one
    /// such set and every train head another, and all of them go to stop_ctrl_and_ppl.
    /// </summary>
    private static GameObject[] People(string name, Transform parent)
    {
        GameObject[] all = new GameObject[8];
        for (int i = 0; i < 8; i++)
            all[i] = Off(Obj(name + "_" + i, parent));
        return all;
    }

    // a line button: the Button on a Transform with its label (child 0) and indicator (child 1)
    private static Transform LineBtn(string name, Transform parent, string label, string labelText)
    {
        Button b = Btn(name, parent, label, labelText);
        // The indicator dot starts opaque grey, 139 in each channel.
        Txt(name + "Indicator", b.transform, "●").color = new Color32(139, 139, 139, 255);
        return b.transform;
    }

    /// <summary>
    /// Builds the scene in a single pass: world objects, then the canvas children in creation
    /// order, then each script, whose fields point at objects made earlier. The canvas comments
    /// number children by that creation order, so inserting a Ui call before another shifts every
    /// later index.
    /// </summary>
    private static void General()
    {
        // ---- world: hangar, trains, the train on the line ----
        Light directLight = Obj("directLight", null, typeof(Light)).GetComponent<Light>();
        // This second directional light stays disabled; only directLight is handed on, to
        // Control_angar and trainSystemsControl.
        Obj("Directional light_screen", null, typeof(Light)).GetComponent<Light>().enabled = false;
        Camera mainCamera = At("main_camera", null, 6.69f, -1.18f, 9.18f).AddComponent<Camera>();

        // The depot is the parent of all six display trains, and its mouse rotator starts
        // disabled.
        GameObject depo = Obj("depo", null, typeof(SimpleMouseRotator));
        depo.GetComponent<SimpleMouseRotator>().enabled = false;
        GameObject[] heads = new GameObject[6];
        GameObject[][] cameras = new GameObject[6][];
        GameObject[][] trainPeople = new GameObject[6][];
        // Each row of trains gives one head at local z = 20t and its car 20 m back in x at the
        // same z. For example, t = 3 places 722 at (0, 0, 60) and 722_car at (-20, 0, 60); the
        // last head sits at z = 100.
        for (int t = 0; t < 6; t++)
        {
            string[] parts = trains[t];
            GameObject head = heads[t] = At(parts[0], depo.transform, 0f, 0f, 20f * t);
            At(parts[0] + "_car", depo.transform, -20f, 0f, 20f * t);
            // Both lights of each head start disabled, as does the Plane (5) child made next.
            Obj("cab_light", head.transform, typeof(Light)).GetComponent<Light>().enabled = false;
            Obj("head_light", head.transform, typeof(Light)).GetComponent<Light>().enabled = false;
            Off(Obj("Plane (5)", head.transform));
            // Columns 3 and 4 name the head's two door objects, and each gets an Animator.
            Obj(parts[3], head.transform, typeof(Animator));
            Obj(parts[4], head.transform, typeof(Animator));
            // Only r143 and 762 have a null handle, so their heads get no handle object. trainCtrl
            // later finds the other four handles by these same names.
            if (parts[5] != null)
                Obj(parts[5], head.transform);
            cameras[t] = new GameObject[2];
            // c = 0 is the cab camera at local (8, 2, 0) and c = 1 the interior camera at (-2, 2,
            // 0), named from columns 1 and 2. Each gets a disabled SimpleMouseRotator, which
            // compl_camera_ctrl receives at the end, and only the cab camera gets camera_effects.
            for (int c = 0; c < 2; c++)
            {
                GameObject cam = cameras[t][c] = Off(At(parts[1 + c], head.transform, 8f - 10f * c, 2f, 0f));
                cam.AddComponent<Camera>();
                cam.AddComponent<SimpleMouseRotator>().enabled = false;
                if (c == 0)
                    cam.AddComponent<camera_effects>();
            }
            // Each head's passenger set is stored by row index, so the stop script receives the
            // six sets in table order.
            trainPeople[t] = People(parts[0] + "_people", head.transform);
        }
        // Both destination texts hang on heads[2], the 762 head, and go to informator760 and to
        // the translator.
        TextMesh genText = Obj("GenText", heads[2].transform, typeof(TextMesh)).GetComponent<TextMesh>();
        TextMesh secondText = Obj("secondText", heads[2].transform, typeof(TextMesh)).GetComponent<TextMesh>();

        // The train on the line starts at world (180, 0, 10). Its head car sits at the root's
        // local origin and the second car 20 m behind in x.
        GameObject train = At("start_position_head", null, 180f, 0f, 10f);
        At("start_position_head_car", train.transform, 0f);
        At("start_position_car", train.transform, -20f);
        // This one radar transform is given to time, light_effects, spd_ctrl_system,
        // stop_ctrl_and_ppl, signal_state, way_builder, light_and_sound_station and final_result,
        // so it is the shared reference point for all of them.
        Transform radar = At("trainFrontRadar", train.transform, 7.773f).transform;
        // the clock stands ahead of every radar position that goToLine sets, and beside the track's
        // line so that it stays ahead in x through the S-bend; time resets the trip time once the radar is past it
        GameObject clock = At("time", train.transform, 12f, 2f, 1f);
        clock.AddComponent<TextMesh>();
        time timeScript = clock.AddComponent<time>();
        timeScript.frontRadar = radar;

        // A light near the depot exit at world (192.99, 8, 10), about 13 m past the line train's
        // starting x of 180.
        At("angar_light_effect", null, 192.99f, 8f, 10f).AddComponent<Light>();
        light_effects lightEffects = Obj("light_effects", null).AddComponent<light_effects>();
        lightEffects.frontRadar = radar;

        // depot exit: the train drifts towards the line, then lines up at z = 15.61
        Transform[] exitPoints = new Transform[4];
        // Exit points stand at x = 200, 230, 260 and 290 on z = 10. The first three are yawed -3
        // degrees, the last one is straight, and the array goes to train_controller as wayPoints.
        for (int i = 0; i < 4; i++)
        {
            exitPoints[i] = At("wayPoints_" + i, null, 200f + 30f * i, 0f, 10f).transform;
            exitPoints[i].localRotation = Quaternion.Euler(0f, i == 3 ? 0f : -3f, 0f);
        }

        // the turnaround: first at the depot exit, then placed after the route's last station
        GameObject oborot = At("oborot", null, 250f, 0f, 15.61f);
        Transform oborotStart = At("oborotStart", oborot.transform, -100f).transform;
        Transform oborotEnd = At("oborotEnd", oborot.transform, 100f).transform;
        Transform oborotFLightOut = At("oborotFLightOut", oborot.transform, 0f).transform;
        Transform oborotSLightIn = At("oborotSLightIn", oborot.transform, 60f).transform;
        Transform oborotSLightOut = At("oborotSLightOut", oborot.transform, 90f).transform;
        Transform overPoint = At("overPoint", oborot.transform, 60f).transform;

        // the station: 200 m long, its markers, people, decorations, the signal and the mirror
        GameObject station = At("station", null, 600f, 0f, 15.61f);
        Renderer stationRend = Rend(station, 27, 200f);
        Transform st = station.transform;
        Transform startPositionStation = At("startPositionStation", st, -100f).transform;
        Transform stationStart = At("stationStart", st, -100f).transform;
        Transform stationEnd = At("stationEnd", st, 100f).transform;
        GameObject startStationMarker = At("startStationMarker", st, -100f);
        GameObject stopMarker = At("stopMarker", st, 90f);
        Transform inPoint = At("inPoint", st, -100f).transform;
        Transform outPoint = At("outPoint", st, 100f).transform;
        TextMesh stationNameText = Obj("stationNameText", st, typeof(TextMesh)).GetComponent<TextMesh>();
        GameObject[] piplStation = People("pipl_station", st);
        Transform[] standingPpl = new Transform[5];
        // Five standing spots 40 m apart, at x = -80, -40, 0, 40 and 80, placed 5 m to the side in
        // z.
        for (int i = 0; i < 5; i++)
            standingPpl[i] = At("standingPpl_" + i, st, -80f + 40f * i, 0f, 5f).transform;
        GameObject colonna = Obj("colonna", st);
        GameObject headerLite = Obj("header_lite", st);
        GameObject headerFull = Obj("header_full", st);
        GameObject wall = Obj("wall", st);
        GameObject adsLite = Obj("ads_lite", st);
        // Each decoration gets a one-slot renderer 10 wide. way_builder later receives the objects
        // themselves along with the column and header materials.
        foreach (GameObject decoration in new[] { colonna, headerLite, headerFull, wall, adsLite })
            Rend(decoration, 1, 10f);
        // The station camera starts off, 20 m before the end at (80, 3, 5), and
        // trainSystemsControl holds it.
        GameObject stationCamera = Off(At("stationCamera", st, 80f, 3f, 5f));
        stationCamera.AddComponent<Camera>();
        // The signal stands at local x = 94, 4 m past the stop marker. Green starts on and red
        // starts off.
        GameObject signal = At("sign_control", st, 94f, -2.83f, -8.07f);
        Obj("signal_body", signal.transform);
        Obj("greenLight", signal.transform, typeof(Light));
        Obj("redLight", signal.transform, typeof(Light)).GetComponent<Light>().enabled = false;
        GameObject metalicPlane = Obj("metalicPlane", st);
        // The mirror script gets its own child camera and the c_map cubemap, while Control_angar
        // receives the plane itself.
        zerkalo mirror = metalicPlane.AddComponent<zerkalo>();
        mirror.main_camera = Obj("mirror_camera", metalicPlane.transform, typeof(Camera)).GetComponent<Camera>();
        mirror.c_map = Art<Cubemap>("c_map");

        // the straight tunnel, 300 m
        GameObject tunnelStr = At("tunnelStreight", null, -3000f, 0f, 8.04f);
        Rend(tunnelStr, 6, 300f);
        Transform ts = tunnelStr.transform;
        Transform startPositionStrTunnel = At("startPositionStrTunnel", ts, -100f).transform;
        Transform tunnelStrStart = At("tunnelStrStart", ts, 150f).transform;
        Transform strFirstIn = At("tunnelStrFirstLightIn", ts, -140f).transform;
        Transform strFirstOut = At("tunnelStrFirstLightOut", ts, -90f).transform;
        Transform strSecondIn = At("tunnelStrSecondLightIn", ts, 90f).transform;
        Transform strSecondOut = At("tunnelStrSecondLightOut", ts, 140f).transform;

        // the turn tunnel, 300 m: an S-bend whose exit is 524.89 m lower in z, where way_builder
        // puts the next station; a right quarter turn of radius 50, a straight run, a left quarter turn
        GameObject tunnelTurn = At("tunnelWithTurn", null, -6000f, 0f, -254.41f);
        Rend(tunnelTurn, 10, 300f);
        Transform tt = tunnelTurn.transform;
        Transform startPositionTunnelTurn = At("startPositionTunnelTurn", tt, 100f).transform;
        Transform turnStartLimit = At("tunnelTurnStartLimit", tt, -150f).transform;
        Transform turnEndLimit = At("tunnelTurnEndLimit", tt, 60f).transform;
        Transform turnLightIn = At("tunnelTurnLightIn", tt, -140f).transform;
        Transform turnLightOut = At("tunnelTurnLightOut", tt, 140f).transform;
        // Entry and exit z are local to the tunnel and bound the S-bend. The straight run between
        // the two quarter turns lies on x = -50.
        const float entryZ = 270.02f, exitZ = -254.87f, radius = 50f;
        Transform[] right = new Transform[41];
        for (int i = 0; i < 41; i++)
        {
            // For i from 0 to 8 the angle grows in eighths of a quarter turn, and min clamps it at
            // 90 degrees from i = 8 on. i = 0 gives (-100, 270.02) facing 0 degrees, i = 4 about
            // (-64.64, 255.38) at 45 degrees, and i = 8 gives (-50, 220.02) at 90 degrees.
            float a = System.Math.Min(i / 8f, 1f) * System.MathF.PI / 2f;
            // From i = 9 to 40 every point is (-50, 0, 0), still facing 90 degrees.
            float x = i <= 8 ? -100f + radius * System.MathF.Sin(a) : -50f;
            float z = i <= 8 ? entryZ - radius * (1f - System.MathF.Cos(a)) : 0f;
            right[i] = At("wayPointsTurnRight_" + i, tt, x, 0f, z).transform;
            right[i].localRotation = Quaternion.Euler(0f, a * 180f / System.MathF.PI, 0f);
        }
        Transform[] left = new Transform[11];
        for (int i = 0; i < 10; i++)
        {
            // Ten points in ninths of a quarter turn, with the heading going back from 90 to 0
            // degrees: i = 0 gives (-50, -204.87) and i = 9 gives (0, -254.87), the exit z.
            float a = i / 9f * System.MathF.PI / 2f;
            float z = exitZ + radius - radius * System.MathF.Sin(a);
            left[i] = At("wayPointsTurnLeft_" + i, tt, -50f + radius * (1f - System.MathF.Cos(a)), 0f, z).transform;
            left[i].localRotation = Quaternion.Euler(0f, 90f - a * 180f / System.MathF.PI, 0f);
        }
        // The last point is 10 m further along x at the exit z, so the path leaves the bend
        // straight. No rotation is set for it.
        left[10] = At("wayPointsTurnLeft_10", tt, 10f, 0f, exitZ).transform;

        // ---- the scripts' container in the world ----
        GameObject container = Obj("script_container", null);
        Audio(container, "bpsn");
        way_builder builder = container.AddComponent<way_builder>();
        light_and_sound_station lightSound = container.AddComponent<light_and_sound_station>();
        // light_and_sound_station starts disabled. way_builder and trainSystemsControl both hold
        // it, and its markers are set near the end.
        lightSound.enabled = false;
        lightSound.generalStationAudio = Audio(Obj("generalStationAudio", st), "station_sound");

        // Three separate sources on the train keep the unit, engine and run sounds apart; only the
        // run source is given a clip name here.
        train_controller trainCtrl = train.AddComponent<train_controller>();
        trainCtrl.audioUnit = Audio(train);
        trainCtrl.engineSound = Audio(train);
        trainCtrl.runSound = Audio(train, "run");
        trainCtrl.startMove = Clip("startMove");
        trainCtrl.engine717 = Clip("engine717");
        trainCtrl.motorStart = Clip("motorStart");
        // The handles are found by the names in column 5 of the trains table, under heads 1, 3, 4
        // and 5, so renaming a handle there breaks these lookups.
        trainCtrl.handle = heads[1].transform.Find("handle");
        trainCtrl.handle720 = heads[3].transform.Find("handle720");
        trainCtrl.handle707 = heads[4].transform.Find("handle707");
        trainCtrl.handle8p6 = heads[5].transform.Find("handle8p6");
        trainCtrl.wayPoints = exitPoints;
        trainCtrl.wayPointsTurnRight = right;
        trainCtrl.wayPointsTurnLeft = left;
        trainCtrl.w_build = builder;

        // ---- the canvas: hangar UI (children 0..8), line UI (9), panels (10..21), 22, 23 ----
        GameObject canvasObj = Ui("Control_angar", null, typeof(Canvas));
        Transform canvas = canvasObj.transform;
        AudioSource clickSource = Audio(canvasObj, "angar_music");
        Control_angar ctrl = canvasObj.AddComponent<Control_angar>();
        general_translator tr = Obj("general_translator", null).AddComponent<general_translator>();
        trains_rotator rot = Obj("trains_rotator", null).AddComponent<trains_rotator>();
        ctrl.trains_select = rot;
        ctrl.clickBtnSound = Clip("clickBtnSound");
        ctrl.directLight = directLight;
        ctrl.lSounsScript = lightSound;
        ctrl.metalicPlane = metalicPlane;
        ctrl.mainCamera = mainCamera.gameObject;
        ctrl.angar = depo;
        ctrl.fourStars = Art<Sprite>("fourStars");
        ctrl.fourStarsMore = Art<Sprite>("fourStarsMore");
        ctrl.cabSprite717 = Art<Sprite>("cabSprite717");
        ctrl.indoorSprite717 = Art<Sprite>("indoorSprite717");
        ctrl.cabSprite143 = Art<Sprite>("cabSprite143");
        ctrl.indoorSprite143 = Art<Sprite>("indoorSprite143");
        // The row order of the trains table decides these pairs: row 2 (762) fills the 760 fields,
        // row 3 (722) the 720, row 4 (710) the 707 and row 5 (718) the 8p6. compl_camera_ctrl
        // below uses the same mapping.
        ctrl.cabCam143 = cameras[0][0]; ctrl.salonCam143 = cameras[0][1];
        ctrl.cabCam717 = cameras[1][0]; ctrl.salonCam717 = cameras[1][1];
        ctrl.cabCam760 = cameras[2][0]; ctrl.salonCam760 = cameras[2][1];
        ctrl.cabCam720 = cameras[3][0]; ctrl.salonCam720 = cameras[3][1];
        ctrl.cabCam707 = cameras[4][0]; ctrl.salonCam707 = cameras[4][1];
        ctrl.cabCam8p6 = cameras[5][0]; ctrl.salonCam8p6 = cameras[5][1];

        // 0: the drag area that turns the depot camera
        GameObject scroll = Ui("scroll_viewPort", canvas, typeof(Image));
        scroll.AddComponent<scroll_port>();
        ctrl.scroll_viewPort = scroll;
        // 1: the hangar's exit button
        ctrl.exit = Btn("exit", canvas, "exit_text", "X");
        // 2: train switching
        Transform trainSwitch = Ui("train_switch", canvas).transform;
        GameObject nxt = Ui("nxtBtn", trainSwitch, typeof(Image), typeof(Button));
        // next_btn_text must remain the second Txt under nxt, as prev_btn_text must under prev,
        // because rot reads child 1 of each.
        tr.nextButtonFirst = Txt("nextButtonFirst", nxt.transform, "маршрут");
        Txt("next_btn_text", nxt.transform, "81-760");
        // The previous button starts off with an empty text, while the next button shows 81-760.
        GameObject prev = Off(Ui("prevBtn", trainSwitch, typeof(Image), typeof(Button)));
        Txt("prev_label", prev.transform, "<-");
        Txt("prev_btn_text", prev.transform, "");
        ctrl.nxtBtn = nxt; ctrl.prevBtn = prev;
        ctrl.nxtBtnImage = nxt.GetComponent<Image>(); ctrl.prevBtnImage = prev.GetComponent<Image>();
        ctrl.raitingImg = Img("raitingImg", trainSwitch);
        ctrl.selector_btn = Btn("selector_btn", trainSwitch, "selectorButton", "Выбрать");
        // The translator gets the Text found under the selector button, not the button itself.
        tr.selectorButton = ctrl.selector_btn.GetComponentInChild();
        // 3, 4: the cab-view and interior-view buttons
        ctrl.cab_cam = Btn("cab_cam", Ui("cab_cam_panel", canvas).transform, "cabCamTextAngar", "Кабина");
        ctrl.salon_cam = Btn("salon_cam", Ui("salon_cam_panel", canvas).transform, "salonCamTextAngar", "Салон");
        // Each label Text is shared between Control_angar and the translator.
        ctrl.camCabBtnText = tr.cabCamTextAngar = ctrl.cab_cam.GetComponentInChild();
        ctrl.camIndorBtnText = tr.salonCamTextAngar = ctrl.salon_cam.GetComponentInChild();
        // 5, 6: the cab view and interior view, each with its back button
        ctrl.cabToAngar = Btn("cabToAngar", Off(Ui("cab_view", canvas)).transform, "backButtonAngarA", "назад");
        ctrl.salonToAngar = Btn("salonToAngar", Off(Ui("salon_view", canvas)).transform, "backButtonAngarB", "назад");
        tr.backButtonAngarA = ctrl.cabToAngar.GetComponentInChild();
        tr.backButtonAngarB = ctrl.salonToAngar.GetComponentInChild();
        // 7: the route panel
        Image routePanel = Img("route_panel", canvas, 0f);
        Off(routePanel.gameObject);
        Transform routesList = Ui("routes_list", Ui("routes_view", Off(Ui("routes", routePanel.transform)).transform).transform).transform;
        Img("routes_header", routesList);
        Text[][] routeTexts = new Text[5][];
        for (int i = 0; i < 5; i++)
        {
            Button route = Btn("route_" + (i + 1), routesList);
            // Route buttons have a fully transparent image, so only their three texts show: name,
            // level and station count, in that order.
            route.GetComponent<Image>().color = new Color(1, 1, 1, 0);
            routeTexts[i] = new[] { Txt("route_" + (i + 1) + "_name", route.transform), Txt("route_" + (i + 1) + "_level", route.transform), Txt("route_" + (i + 1) + "_stations", route.transform) };
            // Routes 2, 3 and 4 get a lock image and cannot be pressed, so only routes 1 and 5
            // stay interactable.
            if (i >= 1 && i <= 3)
            {
                Img("lock_" + (i + 1), route.transform);
                route.interactable = false;
            }
        }
        // Each row of routeTexts goes to the translator's fields for one route, in name, level,
        // stations order.
        tr.firstLineName = routeTexts[0][0]; tr.firstLineLevel = routeTexts[0][1]; tr.firstLineStations = routeTexts[0][2];
        tr.secondLineName = routeTexts[1][0]; tr.SecondLineLever = routeTexts[1][1]; tr.secondLineStations = routeTexts[1][2];
        tr.ThirdLine = routeTexts[2][0]; tr.thirdLineLevel = routeTexts[2][1]; tr.thirdLineStations = routeTexts[2][2];
        tr.fourLine = routeTexts[3][0]; tr.fourLineLevel = routeTexts[3][1]; tr.fourLineStations = routeTexts[3][2];
        tr.fLineName = routeTexts[4][0]; tr.fLineLevel = routeTexts[4][1]; tr.fLineStations = routeTexts[4][2];
        // The back and start buttons sit together in route_buttons, which starts off.
        Transform routeButtons = Off(Ui("route_buttons", routePanel.transform)).transform;
        tr.backButtonAngarC = Btn("back_to_trains", routeButtons, "backButtonAngarC", "назад").GetComponentInChild();
        Button start = Btn("start", routeButtons, "goToLineTxt", "Старт!");
        start.interactable = false;
        tr.goToLineTxt = start.GetComponentInChild();
        // 8: the hangar's train information and the route header
        Transform info = Ui("hangar_info", canvas).transform;
        Transform trainInfo = Ui("train_info", info).transform;
        // Name and speed texts are shared: Control_angar and trains_rotator hold the same two Text
        // objects.
        ctrl.trainName = rot.name_train = Txt("name_train", trainInfo, "81-717(M)/L20");
        ctrl.spd_val = rot.max_spd = Txt("max_spd", trainInfo, "90 km/h");
        tr.maxSpdAngar = Txt("maxSpdAngar", trainInfo, "Макс. скорость:");
        tr.carsTotal = Txt("carsTotal", trainInfo, "Вагонов:");
        tr.controllerTxtAngar = Txt("controllerTxtAngar", trainInfo, "Контроллер:");
        tr.controllerPosTxt = Txt("controllerPosTxt", trainInfo, "позиций");
        tr.selectedTrainAngar = Txt("selectedTrainAngar", trainInfo, "Выбранный поезд");
        Img("hangar_logo", info);
        Img("hangar_frame", info);
        tr.selectRouteTxt = Txt("selectRouteTxt", Off(Ui("route_header", info)).transform, "Выбор маршрута");

        // 9: the line UI
        GameObject lineBg = Off(Ui("line_bg", canvas, typeof(Image)));
        Transform line = lineBg.transform;
        Audio(lineBg);
        // 10: the exit menu
        GameObject exitMenuObj = Off(Ui("exit_menu", canvas, typeof(Image)));
        ctrl.exit_menu = exitMenuObj;
        // 11: the fade to the line
        ctrl.goToLineBgObj = Off(Img("goToLineBgObj", canvas, 0f).gameObject);
        // 12, 13: the two message objects
        GameObject msgInfo = Off(Img("messageWithInfoObject", canvas, 0f).gameObject);
        Txt("infoText", msgInfo.transform);
        Txt("infoMessageText", msgInfo.transform);
        GameObject msgPic = Off(Img("messageWithPictureObject", canvas, 0f).gameObject);
        Txt("picMessageText", msgPic.transform);
        Img("messagePicImage", msgPic.transform, 0f);
        // 14: the stop window
        GameObject stopWindow = Off(Ui("stopProgressWindow", canvas, typeof(Scrollbar)));
        Image stopHandle = Img("Handle", stopWindow.transform);
        stopHandle.color = Color.red;
        tr.stopPosText = Txt("stopPosText", stopWindow.transform, "Контроль положения остановки");
        Text spOnControl = Txt("sp_text_on_control", stopWindow.transform, "0 km/h");
        // 15: the result window
        GameObject resultWindow = Off(Img("resultWindow", canvas, 0f).gameObject);
        // 16: the informator screen, 17: its button
        GameObject screenControl = Off(Ui("screenControl", canvas, typeof(Image)));
        // The informator screen and its button start off, and informator_control lives on the
        // button.
        GameObject informatorBtn = Off(Ui("informatorBtn", canvas, typeof(Image), typeof(Button)));
        ctrl.informatorBtn = informatorBtn;
        // 18: the camera setup button, 19: its slider
        GameObject camSetup = Off(Ui("camSetup", canvas, typeof(Image), typeof(Button)));
        ctrl.camSetup = camSetup;
        // The camera slider runs from -0.5 to 0.5, and camera_position and trainSystemsControl
        // both hold its object.
        GameObject sliderObj = Off(Ui("sliderObj", canvas, typeof(Slider)));
        Slider camSlider = sliderObj.GetComponent<Slider>();
        camSlider.minValue = -0.5f;
        camSlider.maxValue = 0.5f;
        // 20: the controller, 21: the horn
        GameObject controllerBg = Off(Ui("controller_bg", canvas, typeof(Image)));
        GameObject hornObj = Off(Ui("hornBtnObj", canvas, typeof(Image), typeof(Button)));
        // 22: the cab screen that turns the camera rotator while held
        GameObject cabScreen = Off(Ui("cab_screen", canvas, typeof(Image)));
        // 23: the ticker and the next-signal panel
        Transform lineInfo = Off(Ui("line_info", canvas)).transform;

        // ---- trains_rotator and light_effects ----
        rot.next_btn = nxt; rot.prev_btn = prev;
        rot.select_btn = ctrl.selector_btn;
        rot.raiting_img = ctrl.raitingImg;
        rot.cab_image = ctrl.cab_cam.GetComponent<Image>();
        rot.indoor_img = ctrl.salon_cam.GetComponent<Image>();
        // Index 1 skips the first label of each button.
        rot.next_btn_text = nxt.transform.GetChild(1).GetComponent<Text>();
        rot.prev_btn_text = prev.transform.GetChild(1).GetComponent<Text>();
        rot.main_camera = mainCamera.transform;
        // Six sprites per set, one for each row of the trains table, named with suffixes _0 to _5.
        rot.cab_button_textures = Arts<Sprite>("cab_button_textures", 6);
        rot.indoor_button_textures = Arts<Sprite>("indoor_button_textures", 6);
        rot.raiting = Arts<Sprite>("raiting", 6);
        rot.mainAudio = clickSource;
        rot.checkSound = Clip("checkSound");

        // ---- the line UI's controls ----
        Button startButton = Btn("start_button", line, "allStartBtn", "ГЛАВНЫЙ ВЫКЛЮЧАТЕЛЬ");
        tr.allStartBtn = startButton.GetComponentInChild();
        // The doors, cab light and head light buttons start non-interactable and off, while the
        // three camera buttons stay on.
        Transform doorsButton = LineBtn("doorsButton", line, "doorsText", "Двери");
        Transform cabLightButton = LineBtn("cabLightButton", line, "cabLightText", "Свет кабины");
        Transform headLightButton = LineBtn("headLightButton", line, "headLightText", "Фары");
        foreach (Transform b in new[] { doorsButton, cabLightButton, headLightButton })
        {
            b.GetComponent<Button>().interactable = false;
            Off(b.gameObject);
        }
        Transform cabCamButton = LineBtn("trainCabCameraButton", line, "cabCamText", "Кабина");
        Transform salonCamButton = LineBtn("trainSalonCameraButton", line, "salonCamText", "Салон");
        Transform stationCamButton = LineBtn("stationCameraButton", line, "stationCamText", "Станция");
        tr.doorsText = doorsButton.GetComponentInChild();
        tr.cabLightText = cabLightButton.GetComponentInChild();
        tr.headLightText = headLightButton.GetComponentInChild();
        tr.cabCamText = cabCamButton.GetComponentInChild();
        tr.salonCamText = salonCamButton.GetComponentInChild();
        tr.stationCamText = stationCamButton.GetComponentInChild();

        // The compressor panel starts off. Its progress bar is 90 by 10 and is held by
        // train_prepare as progressBar and by trainSystemsControl as pressIndicator.
        GameObject compressorBg = Off(Ui("compressorBg", line, typeof(Image)));
        tr.compressorText = Txt("compressorText", compressorBg.transform, "Компрессор");
        tr.pressureLittle = Txt("pressureLittle", compressorBg.transform, "Давл.:");
        Text stateCompressor = tr.stateCompressor = Txt("stateCompressor", compressorBg.transform, "Компр.: ожидание");
        RectTransform progressBar = Img("progressBar", compressorBg.transform).GetComponent<RectTransform>();
        progressBar.sizeDelta = new Vector2(90f, 10f);
        GameObject sysBg = Off(Ui("sysInformatorBg", line, typeof(Image)));
        tr.systemText = Txt("systemText", sysBg.transform, "Система");
        tr.csText = Txt("csText", sysBg.transform, "РЦ");
        tr.batteryText = Txt("batteryText", sysBg.transform, "АКБ");
        // Both indicators start red, and the cs image is also spd_ctrl_system's cs_img.
        Image akb = Img("akb_img", sysBg.transform);
        akb.color = Color.red;
        Image cs = Img("cs_image", sysBg.transform);
        cs.color = Color.red;

        GameObject speedPanel = Ui("speed_panel", line);
        tr.lineSpd = Txt("lineSpd", speedPanel.transform, "Скорость:");
        // spdValue is one Text shared by spd_calculator, spd_ctrl_system and stop_ctrl_and_ppl.
        Text spdValue = Txt("spdValueText", speedPanel.transform, "0 km/h");
        tr.lineMaxSpd = Txt("lineMaxSpd", speedPanel.transform, "Макс. скорость:");
        Text maxSpdText = Txt("maxSpdText", speedPanel.transform, "90 km/h");
        GameObject scorePanel = Ui("score_panel", line);
        tr.scoreTxt = Txt("scoreTxt", scorePanel.transform, "Счет:");
        // scoreText is shared by spd_ctrl_system and final_result, and passengerCount goes to
        // stop_ctrl_and_ppl.
        Text scoreText = Txt("scoreText", scorePanel.transform, "0");
        tr.passengersTxt = Txt("passengersTxt", scorePanel.transform, "Пассажиры:");
        Text passengerCount = Txt("passangerCountText", scorePanel.transform, "0");
        ctrl.exitLine = Btn("exitLine", line, "exitLine_text", "X");

        Button controllerUp = Btn("controllerUp", controllerBg.transform, "controllerUp_text", "X");
        Button controllerDown = Btn("controllerDown", controllerBg.transform, "controllerDown_text", "T");
        // Up is labelled X and down T. Both start non-interactable, and the position text starts
        // at N.
        controllerUp.interactable = controllerDown.interactable = false;
        Text controllerText = Txt("controllerText", controllerBg.transform, "N");
        // The heading Text goes to the translator, train_prepare, trainSystemsControl and
        // final_result.
        Text controllerHeading = tr.controllerText = Txt("controllerHeading", controllerBg.transform, "Контроллер");
        tr.hornButton = Txt("hornButton", hornObj.transform, "Сигнал");
        horn_control horn = hornObj.AddComponent<horn_control>();
        horn.audioSrs = Audio(hornObj, "horn");

        Text setupButtonText = tr.cameraSetText = Txt("setupButtonText", camSetup.transform, "<- Положение камеры ->");
        // The camera setup label starts disabled and is shared by the translator, camera_position
        // and trainSystemsControl.
        setupButtonText.enabled = false;
        Image setupButtonImage = Img("setupButtonImage", camSetup.transform);
        camera_position camPos = camSetup.AddComponent<camera_position>();
        camPos.sliderObj = sliderObj;
        camPos.setupButtonText = setupButtonText;
        camPos.setupButtonImage = setupButtonImage;

        // ---- message_creator, train_prepare, trainSystemsControl ----
        message_creator messages = Obj("message_creator", line).AddComponent<message_creator>();
        messages.messageWithInfoObject = msgInfo;
        messages.messageWithPictureObject = msgPic;

        train_prepare prepare = Obj("train_prepare", line).AddComponent<train_prepare>();
        prepare.start_buttonObj = startButton.gameObject;
        prepare.start_button = startButton;
        prepare.doorsBtn = doorsButton.gameObject;
        prepare.doors_button = doorsButton.GetComponent<Button>();
        prepare.LightBtn = cabLightButton.gameObject;
        prepare.cab_light_button = cabLightButton.GetComponent<Button>();
        prepare.HeadLbtn = headLightButton.gameObject;
        prepare.head_light_button = headLightButton.GetComponent<Button>();
        prepare.controllerBg = controllerBg;
        prepare.controlPress = compressorBg;
        prepare.controlSys = sysBg;
        prepare.hornBtnObj = hornObj;
        prepare.hornBtn = hornObj.GetComponent<Button>();
        // controller_t is the down button labelled T and controller_x the up button labelled X;
        // final_result uses the same pairing.
        prepare.controller_t = controllerDown;
        prepare.controller_x = controllerUp;
        prepare.controllerText = controllerHeading;
        prepare.compressorText = stateCompressor;
        // train_prepare gets a new source of its own for generalAudio and reuses the container's
        // bpsn source as trainAudio.
        prepare.generalAudio = Audio(prepare.gameObject);
        prepare.trainAudio = container.GetComponent<AudioSource>();
        prepare.compressor_au = Clip("compressor_au");
        prepare.bpsn_au = Clip("bpsn");
        prepare.check_au = Clip("check_au");
        prepare.beep_au = Clip("beep_au");
        prepare.akb_img = akb;
        prepare.cs_image = cs;
        prepare.progressBar = progressBar;
        prepare.msg_sender = messages;
        prepare.tr_ctrl = trainCtrl;
        prepare.w_build = builder;

        trainSystemsControl systems = Obj("trainSystemsControl", null).AddComponent<trainSystemsControl>();
        // trainSystemsControl starts disabled. The same instance is
        // Control_angar.trainControlScript and train_prepare.trs_control.
        systems.enabled = false;
        ctrl.trainControlScript = prepare.trs_control = systems;
        systems.doorsButton = doorsButton;
        systems.cabLightButton = cabLightButton;
        systems.headLightButton = headLightButton;
        systems.trainCabCameraButton = cabCamButton;
        systems.trainSalonCameraButton = salonCamButton;
        systems.stationCameraButton = stationCamButton;
        systems.controllerUp = controllerUp;
        systems.controllerDown = controllerDown;
        // setupCam and camSetup are two fields for the one Button on camSetup.
        systems.setupCam = systems.camSetup = camSetup.GetComponent<Button>();
        systems.controllerText = controllerText;
        systems.controllerHeading = controllerHeading;
        systems.setupButtonText = setupButtonText;
        systems.setupButtonImage = setupButtonImage;
        systems.controller_bg = controllerBg;
        systems.sliderObj = sliderObj;
        systems.hornBtnObj = hornObj;
        systems.cam_pos_script = camPos;
        systems.light_st_script = lightSound;
        systems.controllerChangeAudio = Clip("controllerChangeAudio");
        systems.controller717Audio = Clip("controller717Audio");
        systems.anyChangeAudio = Clip("anyChangeAudio");
        systems.camerasChangeAudio = Clip("camerasChangeAudio");
        systems.r143DoorsClosed = Clip("r143DoorsClosed");
        systems.r143DoorsOpen = Clip("r143DoorsOpen");
        systems._717dooropen = Clip("_717dooropen");
        systems._717doorsclose = Clip("_717doorsclose");
        systems.pressIndicator = progressBar;
        systems.directLight = directLight;
        systems.stationCamera = stationCamera;
        systems.compressorBg = compressorBg;
        systems.sysInformatorBg = sysBg;
        systems.tr_ctrl = trainCtrl;
        systems.tunnelStr = tunnelStr;
        systems.tunnelTurn = tunnelTurn;
        systems.wallTexture = Art<Texture>("wallTexture");
        systems.lightMap = Art<Texture>("lightMap");

        // ---- speed, limits, stops, signals ----
        spd_calculator spdCalc = Obj("spd_calculator", line).AddComponent<spd_calculator>();
        spdCalc.spdValueText = spdValue;
        // Cab speed TextMeshes hang on heads 1, 2 and 3 (81-717, 762 and 722); the other three
        // heads have none.
        spdCalc.cabText = Obj("cabText", heads[1].transform, typeof(TextMesh)).GetComponent<TextMesh>();
        spdCalc.cabTextSecond = Obj("cabTextSecond", heads[2].transform, typeof(TextMesh)).GetComponent<TextMesh>();
        spdCalc.cabTextThird = Obj("cabTextThird", heads[3].transform, typeof(TextMesh)).GetComponent<TextMesh>();
        spdCalc.trainBody = train.transform;
        spdCalc.trs_control = trainCtrl;

        spd_ctrl_system limits = Obj("spd_ctrl_system", line).AddComponent<spd_ctrl_system>();
        // spd_ctrl_system receives the start and end markers of the turnaround, the station and
        // the turn tunnel, but only the start of the straight tunnel.
        limits.oborotStart = oborotStart; limits.oborotEnd = oborotEnd;
        limits.stationStart = stationStart; limits.stationEnd = stationEnd;
        limits.frontRadar = radar;
        limits.tunnelTurnStartLimit = turnStartLimit; limits.tunnelTurnEndLimit = turnEndLimit;
        limits.tunnelStrStart = tunnelStrStart;
        limits.audioUnit = Audio(limits.gameObject);
        limits.msg_create = messages;
        limits.maxSpdText = maxSpdText;
        limits.spd_text = spdValue;
        limits.scoreText = scoreText;
        limits.spd_script = spdCalc;
        limits.beep = Clip("beep");
        limits.cs_img = cs;

        // stop_ctrl_and_ppl gets the doors and station camera Buttons, both station markers, and
        // the speed and score panels as toHide1 and toHide2.
        stop_ctrl_and_ppl stops = Obj("stop_ctrl_and_ppl", line).AddComponent<stop_ctrl_and_ppl>();
        stops.doorsClsButton = doorsButton.GetComponent<Button>();
        stops.st_cameraBtn = stationCamButton.GetComponent<Button>();
        stops.msg_create = messages;
        stops.stopMarker = stopMarker;
        stops.trainFrontRadar = radar.gameObject;
        stops.startStationMarker = startStationMarker;
        stops.stopProgressWindow = stopWindow;
        stops.toHide1 = speedPanel; stops.toHide2 = scorePanel;
        stops.ctrl_angarScript = ctrl;
        stops.ctrl_spd_fines = limits;
        stops.tr_ctrl_script = trainCtrl;
        stops.sp_calc = spdCalc;
        stops.way_build = builder;
        stops.handle = stopHandle;
        stops.sp_text_on_control = spOnControl;
        stops.sp_text_main = spdValue;
        stops.audioUnit = Audio(stops.gameObject);
        stops.canMoveFromStation = Clip("canMoveFromStation");
        stops.passangerCountText = passengerCount;
        stops.pipl_station = piplStation;
        // Passenger sets follow the row order of the trains table, as the camera fields do.
        stops.pipl_train_r143 = trainPeople[0];
        stops.pipl_trin_717 = trainPeople[1];
        stops.pipl_train_760 = trainPeople[2];
        stops.pipl_train_720 = trainPeople[3];
        stops.pipl_train_707 = trainPeople[4];
        stops.pipl_train_8p6 = trainPeople[5];

        sign_control sign = signal.AddComponent<sign_control>();
        sign.forFines = limits;
        sign.messageCreatorScript = messages;
        // signal_state gets the signal transform, the radar and sign_control, and its text and
        // image live under line_info.
        signal_state signalState = Obj("signal_state", lineInfo).AddComponent<signal_state>();
        tr.sign_InfTxt = Txt("sign_InfTxt", lineInfo, "Состояние след. сигнала");
        signalState.mainText = Txt("signal_text", lineInfo);
        signalState.mainImage = Img("signal_image", lineInfo);
        signalState.ControlScript = sign;
        signalState.signal_ = signal.transform;
        signalState.frontRadar = radar;

        // ---- the route, the ticker, the destination, the express message ----
        Text ticker = Txt("informatorText", lineInfo, "Не работает");
        // The ticker text is 600 by 30 and starts at x = 640. information_bar gets it together
        // with the canvas and the clock's time script.
        ticker.GetComponent<RectTransform>().sizeDelta = new Vector2(600f, 30f);
        ticker.transform.localPosition = new Vector3(640f, 0f, 0f);
        tr.informatorText = ticker;
        information_bar bar = ticker.gameObject.AddComponent<information_bar>();
        bar.textForm = ticker;
        bar.canva = canvasObj.GetComponent<Canvas>();
        bar.timeScript = timeScript;

        RectTransform express = Img("continue_message", lineInfo).GetComponent<RectTransform>();
        // The express message and marker1 both start at y = 500, and marker2 at y = 300.
        express.localPosition = new Vector3(0f, 500f, 0f);
        tr.expressRouteTxt = Txt("expressRouteTxt", express, "Экспресс. Проезжайте станцию без остановки.");
        continue_message expressMsg = express.gameObject.AddComponent<continue_message>();
        expressMsg.marker1 = Ui("marker1", lineInfo).GetComponent<RectTransform>();
        expressMsg.marker1.localPosition = new Vector3(0f, 500f, 0f);
        expressMsg.marker2 = Ui("marker2", lineInfo).GetComponent<RectTransform>();
        expressMsg.marker2.localPosition = new Vector3(0f, 300f, 0f);

        informator760 destination = Obj("informator760", lineInfo).AddComponent<informator760>();
        destination.GenText = genText;
        destination.secondText = secondText;
        destination.ctrl_angar = ctrl;
        tr.informator = genText;
        tr.s_informator = secondText;

        // way_builder gets the three segment transforms, their start positions, the station
        // renderer and the decoration objects.
        builder.trainFrontRadar = radar;
        builder.standingPpl = standingPpl;
        builder.oborot = oborot.transform;
        builder.tunnelStreight = ts;
        builder.tunnelWithTurn = tt;
        builder.station = st;
        builder.light_oborot = lightSound;
        builder.startPositionStrTunnel = startPositionStrTunnel;
        builder.startPositionTunnelTurn = startPositionTunnelTurn;
        builder.startPositionStation = startPositionStation;
        builder.stationRend = stationRend;
        // The texture sets are wallTexture_0 to _10, platformTexture_0 to _3 and headerTexture_0
        // to _1. These names are separate from the single wallTexture given to
        // trainSystemsControl.
        builder.wallTexture = Arts<Texture>("wallTexture", 11);
        builder.platformTexture = Arts<Texture>("platformTexture", 4);
        builder.headerTexture = Arts<Texture>("headerTexture", 2);
        builder.stop_pos = stops;
        builder.stationNameText = stationNameText;
        builder.inf_text = bar;
        builder.ctrl_angar = ctrl;
        builder.msg_create = expressMsg;
        builder.colonna = colonna; builder.header_lite = headerLite; builder.header_full = headerFull;
        builder.wall = wall; builder.ads_lite = adsLite;
        builder.columnMaterial = Art<Material>("columnMaterial");
        builder.headerMaterial = Art<Material>("headerMaterial");

        // Light and sound markers: station in and out at -100 and 100, the turnaround's light
        // points and the two tunnels' light pairs, all taken from the objects made above.
        lightSound.inPoint = inPoint; lightSound.outPoint = outPoint;
        lightSound.oborotFLightOut = oborotFLightOut;
        lightSound.oborotSLightIn = oborotSLightIn;
        lightSound.oborotSLightOut = oborotSLightOut;
        lightSound.tunnelTurnLightIn = turnLightIn; lightSound.tunnelTurnLightOut = turnLightOut;
        lightSound.tunnelStrFirstLightIn = strFirstIn; lightSound.tunnelStrFirstLightOut = strFirstOut;
        lightSound.tunnelStrSecondLightIn = strSecondIn; lightSound.tunnelStrSecondLightOut = strSecondOut;
        lightSound.frontTrainRadar = radar;
        lightSound.trCtrlScript = trainCtrl;

        // ---- the result window ----
        final_result result = Obj("final_result", line).AddComponent<final_result>();
        // final_result starts disabled and is reachable through way_builder.final_script.
        // overPoint is the turnaround marker at local 60.
        result.enabled = false;
        builder.final_script = result;
        result.overPoint = overPoint; result.oborot = oborot.transform; result.trainFrontRadar = radar;
        Transform rw = resultWindow.transform;
        result.allFines = Txt("allFines", rw);
        result.allPassanger = Txt("allPassanger", rw);
        result.perCentText = Txt("perCentText", rw);
        result.ballText = Txt("ballText", rw);
        result.lineName = Txt("lineName", rw);
        result.message = Txt("message", rw);
        result.resultScore = Txt("resultScore", rw);
        tr.resultPerCent = Txt("resultPerCent", rw, "Результат в процентах");
        tr.resultPoints5 = Txt("resultPoints5", rw, "Оценка по 5-балльной шкале");
        result.toMenu = Btn("toMenu", rw, "exitFromResult", "В главное меню");
        tr.exitFromResult = result.toMenu.GetComponentInChild();
        result.controllerVal = controllerText;
        result.controllerUpText = controllerHeading;
        result.resultScoreMain = scoreText;
        result.controlleX = controllerUp;
        result.controllerT = controllerDown;
        result.resultWindow = resultWindow;
        result.settingsButton = camSetup;
        result.ctrl_angar = ctrl;
        result.msg_create = messages;
        result.fines_control = limits;
        result.sp_calc = spdCalc;
        // The result script also holds the compressor and system panels, and the result window's
        // own Image as background.
        result.compressor = compressorBg;
        result.system = sysBg;
        result.background = resultWindow.GetComponent<Image>();

        // ---- the exit menu ----
        exit_menu exitMenu = exitMenuObj.AddComponent<exit_menu>();
        tr.ExitTextWindow = Txt("ExitTextWindow", exitMenuObj.transform, "Выйти?");
        // The three exit menu buttons and the quality toggle each pass their child Text to the
        // translator.
        exitMenu.exitBtn = Btn("exitBtn", exitMenuObj.transform, "exitFull", "Выход");
        exitMenu.backToMenuBtn = Btn("backToMenuBtn", exitMenuObj.transform, "exitToMenu", "В главное меню");
        exitMenu.backBtn = Btn("backBtn", exitMenuObj.transform, "exitCancel", "Назад");
        tr.exitFull = exitMenu.exitBtn.GetComponentInChild();
        tr.exitToMenu = exitMenu.backToMenuBtn.GetComponentInChild();
        tr.exitCancel = exitMenu.backBtn.GetComponentInChild();
        exitMenu.graphicToggle = Tgl("graphicToggle", exitMenuObj.transform, "checkBoxQual", "Упрощенное освещение (требуется перезапуск)");
        tr.checkBoxQual = exitMenu.graphicToggle.GetComponentInChild();
        tr.messageQual = Txt("messageQual", exitMenuObj.transform, "Примечание");
        exitMenu.audioUnit = clickSource;
        // The exit menu uses the canvas's angar_music source with the clickBtnSound clip.
        exitMenu.checkSound = Clip("clickBtnSound");
        exitMenu.tr_ctrl = trainCtrl;

        // ---- the informator ----
        informator_control informator = informatorBtn.AddComponent<informator_control>();
        informator.mainButton = informatorBtn.GetComponent<Button>();
        tr.informatorBtnText = Txt("informatorBtnText", informatorBtn.transform, "Информатор");
        informator.screenControl = screenControl;
        informator.mainText = Txt("mainText", screenControl.transform, "Ожидание");
        // The informator's button labels are shared with the translator, and its screen panel gets
        // an audio source of its own.
        informator.msgFirstBtn = Btn("msgFirstBtn", screenControl.transform, "firstBtnText", "Сообщ. 1 \n(5 sec)");
        informator.msgSecondBtn = Btn("msgSecondBtn", screenControl.transform, "secondBtnText", "Сообщ. 2 \n(10 sec)");
        informator.settingsBtn = Btn("settingsBtn", screenControl.transform, "settingsBtnText", "Настройка");
        informator.firstBtnText = tr.firstMsgBtnText = informator.msgFirstBtn.GetComponentInChild();
        informator.secondBtnText = tr.secondMsgBtnText = informator.msgSecondBtn.GetComponentInChild();
        informator.settingsBtnText = tr.settingInfBtnText = informator.settingsBtn.GetComponentInChild();
        informator.generalAudio = Audio(screenControl);

        // ---- the cab screen: holding it turns the camera rotator on ----
        cabScreen.AddComponent<compl_camera_engine>();
        compl_camera_ctrl camCtrl = cabScreen.AddComponent<compl_camera_ctrl>();
        camCtrl.trs_script = systems;
        camCtrl.cabCam143 = cameras[0][0].GetComponent<SimpleMouseRotator>(); camCtrl.salonCam143 = cameras[0][1].GetComponent<SimpleMouseRotator>();
        camCtrl.cabCam717 = cameras[1][0].GetComponent<SimpleMouseRotator>(); camCtrl.salonCam717 = cameras[1][1].GetComponent<SimpleMouseRotator>();
        camCtrl.cabCam760 = cameras[2][0].GetComponent<SimpleMouseRotator>(); camCtrl.salonCam760 = cameras[2][1].GetComponent<SimpleMouseRotator>();
        camCtrl.cabCam720 = cameras[3][0].GetComponent<SimpleMouseRotator>(); camCtrl.salonCam720 = cameras[3][1].GetComponent<SimpleMouseRotator>();
        camCtrl.cabCam707 = cameras[4][0].GetComponent<SimpleMouseRotator>(); camCtrl.salonCam707 = cameras[4][1].GetComponent<SimpleMouseRotator>();
        camCtrl.cabCam8p6 = cameras[5][0].GetComponent<SimpleMouseRotator>(); camCtrl.salonCam8p6 = cameras[5][1].GetComponent<SimpleMouseRotator>();
    }
}

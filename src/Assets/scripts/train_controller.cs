/*
 * Drives the player's train. A controller position string, checked each frame, sets an
 * acceleration term. Update integrates that term into a clamped speed, which moves the object
 * along its local right axis, sets engine and running sound pitch and volume, and feeds the cab
 * camera effect. The same speed steers the train through waypoint sections: a straight run along
 * x, a realignment toward the station, and, when w_build.lastTunnel is "tunnelTurn", a right turn
 * followed by a left turn. These sections share currentPoint, the rotation and distance snapshot
 * taken by the calculateDist methods, and alignProgress, and each section resets them for the
 * next.
 */
using UnityEngine;
using UnityEngine.UI;

public class train_controller : MonoBehaviour
{
    public Transform handle;
    public Transform handle720;
    public Transform handle707;
    public Transform handle8p6;
    /// <summary>
    /// Update uses wayPointsTurnLeft[0], [9] and [10] as the left turn's entry, end and exit
    /// markers, and steps through the entries in between by z using currentPoint.
    /// </summary>
    public Transform[] wayPointsTurnLeft = new Transform[8];
    /// <summary>
    /// wayPointsTurnRight[0] and [8] bound the right-turn leg (x above [0], z above [8]). Entry [9]
    /// is the position and rotation the train is eased onto after that leg.
    /// </summary>
    public Transform[] wayPointsTurnRight = new Transform[41];
    /// <summary>
    /// Straight-section waypoints ordered by increasing x. [0] and [3] bound the section, and each
    /// waypoint's rotation is the heading the train turns toward while approaching it.
    /// </summary>
    public Transform[] wayPoints = new Transform[4];
    /// <summary>
    /// Static, so any script can set the lever position; Update applies a change on the next frame
    /// by comparing it with memPosition. Recognised values are T3, T2, T1, N, X1, X2 and X3; any
    /// other value leaves starterValue as it was.
    /// </summary>
    public static string controllerPosition = "N";
    /// <summary>
    /// Last applied controller position. It starts null, so the first Update always runs the switch
    /// for whatever controllerPosition holds ("N" by default).
    /// </summary>
    private string memPosition;
    public AudioSource audioUnit;
    public AudioSource engineSound;
    public AudioSource runSound;
    public AudioClip startMove;
    public AudioClip engine717;
    public AudioClip motorStart;
    private float startTime;
    private float journeyLength;
    /// <summary>
    /// Index of the waypoint being approached, shared by the straight, right-turn and left-turn
    /// paths. Each path resets it to 0 when it finishes.
    /// </summary>
    private int currentPoint;
    private int localPoint;
    public bool canSearchCam;
    private float starterValue;
    private float turnFraction;
    private float fracJourney;
    public float calculatedSpd;
    /// <summary>
    /// Current speed in world units per second along transform.right. Update keeps it between 0 and
    /// 15.
    /// </summary>
    public float expFloat;
    private float soundLevel;
    /// <summary>
    /// Progress from 0 to 1 of an easing toward a target line. It is used both by the station
    /// realignment and by the end of the right turn.
    /// </summary>
    private float alignProgress;
    public way_builder w_build;
    private bool onceCorrect;
    bool canCalculate = true;
    /// <summary>
    /// While true, Update moves the train by expFloat every frame.
    /// </summary>
    bool manualControl = true;
    /// <summary>
    /// Set once the engine clip has been assigned and started, so that step happens a single time.
    /// </summary>
    bool audio_ctrl;

    void Start()
    {

    }

    private float s1;
    private float s2;
    private float s3;
    private float s4;

    private Quaternion currentTrainRotation;
    private float currentTrainPosition;

    /// <summary>
    /// Snapshot for one straight-section leg. It records the start rotation and x, plus the x
    /// distance to the next waypoint, which becomes currentPoint once the caller increments it.
    /// Update divides the distance covered by this length to get the turn fraction.
    /// </summary>
    void calculateDist()
    {
        if (canCalculate)
        {
            startTime = Time.time;
            currentTrainRotation = gameObject.transform.rotation;
            currentTrainPosition = gameObject.transform.position.x;
            journeyLength = wayPoints[currentPoint + 1].position.x - currentTrainPosition;
            memPosition = controllerPosition;
        }
    }

    /// <summary>
    /// Same snapshot as calculateDist for the right-turn leg, measured along x against
    /// wayPointsTurnRight. It leaves memPosition unchanged.
    /// </summary>
    void calculateDistTurnRight()
    {
        if (canCalculate)
        {
            startTime = Time.time;
            currentTrainRotation = gameObject.transform.rotation;
            currentTrainPosition = gameObject.transform.position.x;
            journeyLength = wayPointsTurnRight[currentPoint + 1].position.x - currentTrainPosition;
        }
    }
    /// <summary>
    /// Left-turn variant, measured on z because the train moves toward decreasing z here.
    /// journeyLength comes out negative, and Update's ratio still works because fracJourney has the
    /// same sign.
    /// </summary>
    void calculateDistTurnLeft()
    {
        if (canCalculate)
        {
            startTime = Time.time;
            currentTrainRotation = gameObject.transform.rotation;
            currentTrainPosition = gameObject.transform.position.z;
            journeyLength = wayPointsTurnLeft[currentPoint + 1].position.z - currentTrainPosition;
        }
    }
    /// <summary>
    /// Progress from 0 to 1 of easing onto wayPointsTurnLeft[10] after the left turn. It is kept
    /// separate from alignProgress and cleared together with it once the train is 30 units past
    /// that waypoint.
    /// </summary>
    private float exitAlignProgress;

    /// <summary>
    /// Each frame runs in this order: apply the lever position, integrate speed, update sound,
    /// move, set the camera effect, then correct rotation and lateral position for whichever
    /// section the new position falls in.
    /// </summary>
    void Update()
    {
        // Reacts only to a change, so starterValue and the lever pose are written once per lever
        // move rather than every frame.
        if (memPosition != controllerPosition)
        {
            memPosition = controllerPosition;
            // Each case sets starterValue, the acceleration input: negative for T positions,
            // positive for X, and a small negative at N. It also poses the lever model for the
            // train named in Control_angar.currentTrain: 81-717 and 81-707 by rotation, 81-720 and
            // 81-717.6 by local position.
            switch (memPosition)
            {
                case "T3":
                    starterValue = -4f;
                    if (Control_angar.currentTrain == "81-720")
                        handle720.localPosition = new Vector3(-9.463f, -0.085f, handle720.localPosition.z);
                    if (Control_angar.currentTrain == "81-707")
                        handle707.localRotation = Quaternion.Euler(-180, 59.4f, -14.691f);
                    if (Control_angar.currentTrain == "81-717.6")
                        handle8p6.localPosition = new Vector3(-9.554f, handle8p6.localPosition.y, handle8p6.localPosition.z);
                    break;

                case "T2":
                    starterValue = -2.5f;
                    if (Control_angar.currentTrain == "81-720")
                        handle720.localPosition = new Vector3(-9.484f, -0.079f, handle720.localPosition.z);
                    if (Control_angar.currentTrain == "81-707")
                        handle707.localRotation = Quaternion.Euler(-180, 49, -14.691f);
                    if (Control_angar.currentTrain == "81-717.6")
                        handle8p6.localPosition = new Vector3(-9.581f, handle8p6.localPosition.y, handle8p6.localPosition.z);
                    break;

                case "T1":
                    starterValue = -1.5f;
                    if (Control_angar.currentTrain == "81-720")
                        handle720.localPosition = new Vector3(-9.503f, -0.072f, handle720.localPosition.z);
                    if (Control_angar.currentTrain == "81-707")
                        handle707.localRotation = Quaternion.Euler(-180, 41.4f, -14.691f);
                    if (Control_angar.currentTrain == "81-717.6")
                        handle8p6.localPosition = new Vector3(-9.6f, handle8p6.localPosition.y, handle8p6.localPosition.z);
                    break;

                case "N":
                    starterValue = -0.2f;
                    // The 81-717 lever is posed only in N and the X cases; the T cases leave its
                    // rotation as it was.
                    if (Control_angar.currentTrain == "81-717")
                        handle.localRotation = Quaternion.Euler(0, 0, 0);
                    if (Control_angar.currentTrain == "81-720")
                        handle720.localPosition = new Vector3(-9.529257f, -0.0629f, handle720.localPosition.z);
                    if (Control_angar.currentTrain == "81-707")
                        handle707.localRotation = Quaternion.Euler(-180, 32.3f, -14.691f);
                    if (Control_angar.currentTrain == "81-717.6")
                        handle8p6.localPosition = new Vector3(-9.6273f, handle8p6.localPosition.y, handle8p6.localPosition.z);
                    break;

                case "X1":
                    starterValue = 0.5f;
                    if (Control_angar.currentTrain == "81-717")
                        handle.localRotation = Quaternion.Euler(0, 0, 12.5f);
                    if (Control_angar.currentTrain == "81-720")
                        handle720.localPosition = new Vector3(-9.554f, -0.054f, handle720.localPosition.z);
                    if (Control_angar.currentTrain == "81-707")
                        handle707.localRotation = Quaternion.Euler(-180, 21.2f, -14.691f);
                    if (Control_angar.currentTrain == "81-717.6")
                        handle8p6.localPosition = new Vector3(-9.654f, handle8p6.localPosition.y, handle8p6.localPosition.z);
                    break;

                case "X2":
                    starterValue = 1.5f;
                    if (Control_angar.currentTrain == "81-717")
                        handle.localRotation = Quaternion.Euler(0, 0, 22.79f);
                    if (Control_angar.currentTrain == "81-720")
                        handle720.localPosition = new Vector3(-9.581f, -0.044f, handle720.localPosition.z);
                    if (Control_angar.currentTrain == "81-707")
                        handle707.localRotation = Quaternion.Euler(-180, 16.6f, -14.691f);
                    if (Control_angar.currentTrain == "81-717.6")
                        handle8p6.localPosition = new Vector3(-9.676f, handle8p6.localPosition.y, handle8p6.localPosition.z);
                    break;

                case "X3":
                    starterValue = 2f;
                    if (Control_angar.currentTrain == "81-717")
                        handle.localRotation = Quaternion.Euler(0, 0, 39.2f);
                    if (Control_angar.currentTrain == "81-720")
                        handle720.localPosition = new Vector3(-9.605f, -0.035f, handle720.localPosition.z);
                    if (Control_angar.currentTrain == "81-707")
                        handle707.localRotation = Quaternion.Euler(-180, 6.5f, -14.691f);
                    if (Control_angar.currentTrain == "81-717.6")
                        handle8p6.localPosition = new Vector3(-9.7f, handle8p6.localPosition.y, handle8p6.localPosition.z);
                    break;
            }
        }
        // Checked before the speed update. With speed at 0 and the lever at X1, the next
        // integration adds 0.1 per second times the frame time, so speed leaves 0 and the start
        // sound plays once per start from standstill. motorStart is added only for 81-760 and
        // R143.
        if ((expFloat <= 0) && (memPosition == "X1"))
        {
            audioUnit.PlayOneShot(startMove);
            if ((Control_angar.currentTrain == "81-760") || (Control_angar.currentTrain == "R143"))
                audioUnit.PlayOneShot(motorStart);
        }

        // Speed changes by 0.2 × starterValue per second. At X3 (2) it rises 0.4 per second and
        // takes 37.5 s to go from 0 to the cap of 15. At T3 (-4) it falls 0.8 per second and takes
        // 18.75 s to go from 15 to 0. At N (-0.2) it coasts down 0.04 per second.
        expFloat = expFloat + (0.2f * starterValue) * Time.deltaTime;
        if (expFloat >= 15)
            expFloat = 15;
        if (expFloat <= 0)
            expFloat = 0;

        // Trains outside this list get pitch and volume straight from speed. The listed ones play
        // engine717 and fade the engine in or out with the lever.
        if ((Control_angar.currentTrain != "81-717") && (Control_angar.currentTrain != "81-760") &&
            (Control_angar.currentTrain != "81-720") && (Control_angar.currentTrain != "81-707") &&
            (Control_angar.currentTrain != "81-717.6"))
        {
            soundLevel = expFloat / 10;
            engineSound.pitch = soundLevel;
            // Run sound pitch follows speed only from soundLevel 0.7 (speed 7) upward, so below
            // that it keeps its last pitch. Volume tracks speed/10 and stops at 1 from speed 10.
            if (soundLevel >= 0.7f)
                runSound.pitch = soundLevel;

            runSound.volume = soundLevel;
            if (runSound.volume >= 1)
                runSound.volume = 1;
        }
        else
        {
            if (!audio_ctrl)
            {
                engineSound.clip = engine717;
                engineSound.Play();
                audio_ctrl = true;
            }

            // Outside N the engine fades in at 1 volume unit per second, about one second from
            // silent. In N it fades out at the same rate while pitch keeps its last value.
            if (memPosition != "N")
            {
                if (engineSound.volume < 1)
                {
                    engineSound.volume += 1 * Time.deltaTime;
                }

                soundLevel = expFloat / 10;
                engineSound.pitch = soundLevel;
                if (soundLevel >= 0.7f)
                    runSound.pitch = soundLevel;

                runSound.volume = soundLevel;
                if (runSound.volume >= 1)
                    runSound.volume = 1;
            }
            else
            {
                if (engineSound.volume > 0)
                {
                    engineSound.volume -= 1 * Time.deltaTime;
                }
            }
        }

        if (manualControl)
        {
            // Moves expFloat units per second along the train's own right axis, so the rotation
            // set by the waypoint code below steers the motion.
            transform.position += transform.right * expFloat * Time.deltaTime;

        }
        // canSearchCam turns on when train_prepare's start button is clicked. The cab camera
        // object is found by name every frame, and its effect speed is a third of train speed,
        // e.g. 5 at the top speed of 15.
        if (canSearchCam)
        {
            if (Control_angar.currentTrain == "81-717")
                GameObject.Find("cab_cam_717").GetComponent<camera_effects>().effects_spd = expFloat / 3;
            if (Control_angar.currentTrain == "R143")
                GameObject.Find("cab_cam_r143").GetComponent<camera_effects>().effects_spd = expFloat / 3;
            if (Control_angar.currentTrain == "81-760")
                GameObject.Find("cab_cam_762").GetComponent<camera_effects>().effects_spd = expFloat / 3;
            if (Control_angar.currentTrain == "81-720")
                GameObject.Find("cab_cam_722").GetComponent<camera_effects>().effects_spd = expFloat / 3;
            if (Control_angar.currentTrain == "81-707")
                GameObject.Find("cab_cam_ez").GetComponent<camera_effects>().effects_spd = expFloat / 3;
            if (Control_angar.currentTrain == "81-717.6")
                GameObject.Find("cab_cam_8p6").GetComponent<camera_effects>().effects_spd = expFloat / 3;


        }
        // Straight section, active only while x lies between wayPoints[0] and wayPoints[3].
        if (transform.position.x >= wayPoints[0].position.x)
        {
            if (transform.position.x <= wayPoints[3].position.x)
            {


                // On passing the current waypoint, snapshot the leg to the next waypoint, then
                // advance.
                if (transform.position.x >= wayPoints[currentPoint].position.x)
                {
                    calculateDist();
                    currentPoint++;
                }

                // fracJourney is the distance covered on this leg, so the slerp fraction runs from
                // 0 to 1. Example: a snapshot at x 10 with the next waypoint at x 30 gives
                // journeyLength 20; at x 25 the remainder is 5, fracJourney is 15, and the
                // rotation is 75% of the way to that waypoint's heading.
                fracJourney = journeyLength - (wayPoints[currentPoint].position.x - gameObject.transform.position.x);
                transform.rotation = Quaternion.Slerp(currentTrainRotation, wayPoints[currentPoint].rotation, fracJourney / journeyLength);
            }
        }
        // Between wayPoints[3] and w_build.startPositionStation, ease z onto 15.61 once, then
        // square the train up.
        if (transform.position.x >= wayPoints[3].position.x)
        {
            if (transform.position.x <= w_build.startPositionStation.position.x)
            {
                if (!onceCorrect)
                {
                    // The rate scales with speed: at speed 10, alignProgress gains 1 per second,
                    // so the realignment ends in about a second. Each Lerp starts from the already
                    // moved z, so z closes in faster than the fraction alone suggests.
                    alignProgress += (0.1f * expFloat) * Time.deltaTime;
                    transform.position = new Vector3(transform.position.x, transform.position.y, Mathf.Lerp(transform.position.z, 15.61f, alignProgress));
                    // On completion, snap exactly onto z 15.61 with zero rotation and reset
                    // currentPoint for the next waypoint section. onceCorrect stops this block
                    // from repeating.
                    if (alignProgress >= 1)
                    {
                        transform.rotation = Quaternion.Euler(0, 0, 0);
                        transform.position = new Vector3(transform.position.x, 
                                                         transform.position.y, 15.61f);
                        currentPoint = 0;
                        onceCorrect = true;
                        alignProgress = 0;
                    }
                }
                manualControl = true;
            }
        }
        // Right turn: stepped by x while the train is past wayPointsTurnRight[0] and still above
        // wayPointsTurnRight[8] in z.
        if (w_build.lastTunnel == "tunnelTurn")
        {
            if (transform.position.x > wayPointsTurnRight[0].position.x)
            {
                if (transform.position.z > wayPointsTurnRight[8].position.z)
                {
                    // Same leg snapshot and advance as the straight section, using
                    // wayPointsTurnRight.
                    if (transform.position.x > wayPointsTurnRight[currentPoint].position.x)
                    {
                        calculateDistTurnRight();
                        currentPoint++;
                    }

                    fracJourney = journeyLength - (wayPointsTurnRight[currentPoint].position.x - gameObject.transform.position.x);
                    Debug.LogWarning(fracJourney + " fj");
                    Debug.LogWarning(currentPoint);
                    turnFraction = (fracJourney / journeyLength);
                    transform.rotation = Quaternion.Slerp(currentTrainRotation, wayPointsTurnRight[currentPoint].rotation, turnFraction);
                }
            }
            // Once below wayPointsTurnRight[8] in z but not yet below wayPointsTurnLeft[0], ease x
            // and heading onto wayPointsTurnRight[9]. The rate is a fifth of the station rate, so
            // at speed 10 this takes about 5 s.
            if (transform.position.z <= wayPointsTurnRight[8].position.z)
            {
                if (transform.position.z >= wayPointsTurnLeft[0].position.z)
                {
                    if (alignProgress < 1f)
                    {
                        alignProgress += (0.02f * expFloat) * Time.deltaTime;
                        transform.position = new Vector3(Mathf.Lerp(transform.position.x, wayPointsTurnRight[9].position.x, alignProgress),
                                                         transform.position.y, transform.position.z);
                        transform.rotation = Quaternion.Slerp(transform.rotation, wayPointsTurnRight[9].rotation, alignProgress);
                    }
                    // Resets currentPoint so the left-turn stepping starts from
                    // wayPointsTurnLeft[0]. alignProgress stays at 1 until the exit reset, which
                    // stops this easing from rerunning.
                    if (alignProgress >= 1)
                        currentPoint = 0;
                }
            }
        }
        // Left turn: stepped by decreasing z from wayPointsTurnLeft[0] until x reaches
        // wayPointsTurnLeft[9].
        if (w_build.lastTunnel == "tunnelTurn")
        {
            if (transform.position.z < wayPointsTurnLeft[0].position.z)
            {
                if (transform.position.x < wayPointsTurnLeft[9].position.x)
                {
                    if (transform.position.z < wayPointsTurnLeft[currentPoint].position.z)
                    {
                        calculateDistTurnLeft();
                        currentPoint++;
                    }

                    // Both terms are negative when z decreases. Example: a snapshot at z 0 with
                    // the next waypoint at z -20 gives journeyLength -20; at z -5 the remainder is
                    // -15, fracJourney is -5, and the fraction is -5 / -20 = 0.25.
                    fracJourney = journeyLength - (wayPointsTurnLeft[currentPoint].position.z - gameObject.transform.position.z);
                    Debug.LogWarning(fracJourney + " fj");
                    Debug.LogWarning(currentPoint);
                    turnFraction = (fracJourney / journeyLength);
                    transform.rotation = Quaternion.Slerp(currentTrainRotation, wayPointsTurnLeft[currentPoint].rotation, turnFraction);
                }
            }
            // Exit: from wayPointsTurnLeft[9] up to 20 units past wayPointsTurnLeft[10], ease z
            // and heading onto [10].
            if (transform.position.x >= wayPointsTurnLeft[9].position.x)
            {
                if ((transform.position.x <= (wayPointsTurnLeft[10].position.x + 20f)) && (exitAlignProgress < 1f))
                {
                    exitAlignProgress += (0.02f * expFloat) * Time.deltaTime;
                    transform.position = new Vector3(transform.position.x, transform.position.y,
                                                     Mathf.Lerp(transform.position.z, wayPointsTurnLeft[10].position.z, exitAlignProgress));
                    transform.rotation = Quaternion.Slerp(transform.rotation, wayPointsTurnLeft[10].rotation, exitAlignProgress);
                }
            }
            // Beyond 30 units past the exit waypoint, clear both progress values and currentPoint
            // so the next section starts fresh.
            if (transform.position.x >= (wayPointsTurnLeft[10].position.x + 30f))
            {
                currentPoint = 0;
                alignProgress = 0;
                exitAlignProgress = 0;
            }
        }
    }
}

/*
 * Fades the scene's ambient light and the station sound according to where the train is. Every
 * frame it compares frontTrainRadar's x with the x of marker transforms, and ramps
 * RenderSettings.ambientLight through straight tunnels (dark to white), a turning tunnel and a
 * turnaround area (dark to warm). Near the station it raises a grey ambient level and the station
 * audio between inPoint and outPoint, fades both after outPoint, and stops the audio 35 units past
 * it. Each ramp rate is multiplied by trCtrlScript.expFloat and Time.deltaTime. canRendering gates
 * writes to the ambient light, canOborotAffect switches the turnaround block on or off, and
 * canSetMainColor reapplies the last mainColor at the end of the frame. Blocks run in order, so a
 * later matching block overwrites the ambient light set earlier in the same frame.
 */
using UnityEngine;

public class light_and_sound_station : MonoBehaviour
{
    public Transform inPoint;
    public Transform outPoint;

    public Transform oborotFLightOut;
    public Transform oborotSLightIn;
    public Transform oborotSLightOut;

    public Transform tunnelTurnLightIn;
    public Transform tunnelTurnLightOut;

    public Transform tunnelStrFirstLightIn;
    public Transform tunnelStrSecondLightIn;

    public Transform tunnelStrFirstLightOut;
    public Transform tunnelStrSecondLightOut;

    public Transform frontTrainRadar;

    public AudioSource generalStationAudio;
    public train_controller trCtrlScript;

    public bool canSetMainColor;
    public bool canRendering = true;
    public bool canOborotAffect = true;
    /// <summary>
    /// True only while the train is between inPoint and 45 units past outPoint.
    /// </summary>
    bool canInitLight = false;

    Color fullColor;
    Color mainColor;
    /// <summary>
    /// The warm colour lights the turning tunnel and the turnaround area; white is used for the
    /// straight tunnels.
    /// </summary>
    Color darkColor, warmLightColor, whiteLightColor;

    /// <summary>
    /// These are blend factors for the straight tunnels and the turning tunnel: each rises in a lit
    /// section and falls outside it.
    /// </summary>
    float strLightLevel;
    float turnLightLevel;

    /// <summary>
    /// calculateColor is the grey level of the station ambient light, and calculateVolum is the
    /// station audio volume; both ramp inside the station zone.
    /// </summary>
    float calculateColor;
    float calculateVolum;

    /// <summary>
    /// This blends from warm towards dark in the turnaround area, and is also written as
    /// ambientIntensity when canSetMainColor is set.
    /// </summary>
    float colorShine;

    // Use this for initialization
    void Start()
    {
        // Plain white, compared with the current ambient light to tell when the station lighting
        // no longer needs to rise.
        fullColor = new Color(1, 1, 1);

        colorShine = 0;

        darkColor = new Color(0, 0, 0);
        warmLightColor = new Color(0.704f, 0.704f, 0.3209412f);
        whiteLightColor = new Color(1, 1, 1);
    }

    // Update is called once per frame
    void Update()
    {
        //----------------Tunnels-----------------

        //tunnels straight

        if (frontTrainRadar.position.x >= tunnelStrFirstLightIn.position.x)
        {
            // With expFloat 1 the factor rises 0.3 per second, reaching white after about 3.3
            // seconds. The "<= 1" check can let it step slightly past 1, but Color.Lerp clamps the
            // factor, so the colour stops at white.
            if (frontTrainRadar.position.x <= tunnelStrFirstLightOut.position.x)
            {
                if (strLightLevel <= 1)
                {
                    strLightLevel += 0.3f * trCtrlScript.expFloat * Time.deltaTime;
                    mainColor = Color.Lerp(darkColor, whiteLightColor, strLightLevel);

                    if(canRendering)
                    {
                        RenderSettings.ambientLight = mainColor;
                    }
                }
            }
        }

        if (frontTrainRadar.position.x >= tunnelStrFirstLightOut.position.x)
        {
            if (frontTrainRadar.position.x <= tunnelStrSecondLightIn.position.x)
            {
                if (strLightLevel >= 0)
                {
                    strLightLevel -= 0.3f * trCtrlScript.expFloat * Time.deltaTime;
                    mainColor = Color.Lerp(darkColor, whiteLightColor, strLightLevel);

                    if (canRendering)
                    {
                        RenderSettings.ambientLight = mainColor;
                    }
                }
            }
        }

        if (frontTrainRadar.position.x >= tunnelStrSecondLightIn.position.x)
        {
            if (frontTrainRadar.position.x <= tunnelStrSecondLightOut.position.x)
            {
                if (strLightLevel <= 1)
                {
                    strLightLevel += 0.3f * trCtrlScript.expFloat * Time.deltaTime;
                    mainColor = Color.Lerp(darkColor, whiteLightColor, strLightLevel);

                    if (canRendering)
                    {
                        RenderSettings.ambientLight = mainColor;
                    }
                }
            }
        }

        if (frontTrainRadar.position.x >= tunnelStrSecondLightOut.position.x)
        {
            if (strLightLevel >= 0)
            {
                // After the last straight marker the fade has no upper x limit and is faster (0.5
                // per second), so the light keeps dimming until the factor drops below 0.
                strLightLevel -= 0.5f * trCtrlScript.expFloat * Time.deltaTime;
                mainColor = Color.Lerp(darkColor, whiteLightColor, strLightLevel);

                if (canRendering)
                {
                    RenderSettings.ambientLight = mainColor;
                }
            }
        }

        // tunnels oborot

        if (frontTrainRadar.position.x >= tunnelTurnLightIn.position.x)
        {
            if (frontTrainRadar.position.x <= tunnelTurnLightOut.position.x)
            {
                // The turning tunnel uses its own factor and the warm colour, so it does not
                // interfere with the straight-tunnel level.
                if (turnLightLevel <= 1)
                {
                    turnLightLevel += 0.3f * trCtrlScript.expFloat * Time.deltaTime;
                    mainColor = Color.Lerp(darkColor, warmLightColor, turnLightLevel);

                    if (canRendering)
                    {
                        RenderSettings.ambientLight = mainColor;
                    }
                }
            }
        }

        if (frontTrainRadar.position.x >= tunnelTurnLightOut.position.x)
        {
            if (turnLightLevel >= 0)
            {
                turnLightLevel -= 0.3f * trCtrlScript.expFloat * Time.deltaTime;
                mainColor = Color.Lerp(darkColor, warmLightColor, turnLightLevel);

                if (canRendering)
                {
                    RenderSettings.ambientLight = mainColor;
                }
            }
        }

        //Oborot

        if (canOborotAffect)
        {
            // Before the first turnaround marker the ambient light is held at the warm colour
            // every frame.
            if (frontTrainRadar.position.x <= oborotFLightOut.position.x)
            {
                mainColor = warmLightColor;

                if (canRendering)
                {
                    RenderSettings.ambientLight = mainColor;
                }
            }

            if (frontTrainRadar.position.x >= oborotFLightOut.position.x)
            {
                if (frontTrainRadar.position.x <= oborotSLightIn.position.x)
                {
                    if (colorShine <= 1)
                    {
                        // At 0.1 per second with expFloat 1, the fade from warm to dark takes
                        // about 10 seconds.
                        colorShine += 0.1f * trCtrlScript.expFloat * Time.deltaTime;
                        mainColor = Color.Lerp(warmLightColor, darkColor, colorShine);

                        if (canRendering)
                        {
                            RenderSettings.ambientLight = mainColor;
                        }
                    }
                }
            }

            if (frontTrainRadar.position.x >= oborotSLightIn.position.x)
            {
                if (frontTrainRadar.position.x <= oborotSLightOut.position.x)
                {
                    if (colorShine >= 0)
                    {
                        // Between the second pair of markers the factor falls twice as fast,
                        // bringing the warm light back.
                        colorShine -= 0.2f * trCtrlScript.expFloat * Time.deltaTime;
                        mainColor = Color.Lerp(warmLightColor, darkColor, colorShine);

                        if (canRendering)
                        {
                            RenderSettings.ambientLight = mainColor;
                        }
                    }
                }
            }

            if (frontTrainRadar.position.x >= oborotSLightOut.position.x)
            {
                if (colorShine <= 1)
                {
                    // Past the last turnaround marker it darkens again at 0.2 per second.
                    colorShine += 0.2f * trCtrlScript.expFloat * Time.deltaTime;
                    mainColor = Color.Lerp(warmLightColor, darkColor, colorShine);

                    if (canRendering)
                    {
                        RenderSettings.ambientLight = mainColor;
                    }
                }
            }
        }

        //station

        if (frontTrainRadar.position.x >= inPoint.position.x && frontTrainRadar.position.x <= outPoint.position.x + 45)
        {
            // The zone reaches 45 units past outPoint, so the fade-out (up to +35) and the
            // stop-and-reset step below both happen while it is active; entering the zone also
            // stops the end-of-frame colour reapply.
            canInitLight = true;
            canSetMainColor = false;
        }

        else
        {
            canInitLight = false;
        }

        if (canInitLight)
        {
            if (!generalStationAudio.isPlaying)
            {
                generalStationAudio.Play();
            }

            canSetMainColor = false;

            if(frontTrainRadar.position.x >= inPoint.position.x)
            {
                if(frontTrainRadar.position.x <= outPoint.position.x)
                {
                    // With expFloat 1 the grey rises 0.05 per second, so reaching full white takes
                    // about 20 seconds.
                    if (RenderSettings.ambientLight != fullColor)
                    {
                        if (calculateColor <= 1)
                        {
                            calculateColor += 0.05f * trCtrlScript.expFloat * Time.deltaTime;
                        }

                        if (canRendering)
                        {
                            RenderSettings.ambientLight = new Color(calculateColor, calculateColor, calculateColor);
                        }
                    }

                    // The volume climbs at the same rate and levels off around 0.7.
                    if (generalStationAudio.volume <= 0.7f)
                    {
                        if (calculateVolum <= 0.7f)
                        {
                            calculateVolum += 0.05f * trCtrlScript.expFloat * Time.deltaTime;
                        }

                        generalStationAudio.volume = calculateVolum;
                    }
                }
            }

            if (frontTrainRadar.position.x >= outPoint.position.x)
            {
                if (frontTrainRadar.position.x <= outPoint.position.x + 35)
                {
                    // Between outPoint and 35 units past it, light and volume fall at the same
                    // 0.05 rate they rose.
                    if (calculateColor >= 0f)
                    {
                        calculateColor -= 0.05f * trCtrlScript.expFloat * Time.deltaTime;
                    }

                    if (canRendering)
                    {
                        RenderSettings.ambientLight = new Color(calculateColor, calculateColor, calculateColor);
                    }

                    if (calculateVolum >= 0f)
                    {
                        calculateVolum -= 0.05f * trCtrlScript.expFloat * Time.deltaTime;
                    }

                    generalStationAudio.volume = calculateVolum;
                }
            }

            // Past +35 the audio stops and both levels reset to 0, so the next pass through the
            // station starts from darkness and silence.
            if(frontTrainRadar.position.x >= outPoint.position.x + 35)
            {
                generalStationAudio.volume = 0;
                generalStationAudio.Stop();

                if (canRendering)
                {
                    mainColor = new Color(0, 0, 0);
                }

                calculateColor = 0;
                calculateVolum = 0;
            }
        }

        // This class only ever sets the flag to false, inside the station zone. When it is true,
        // the last mainColor is reapplied and colorShine is used as the ambient intensity.
        if (canSetMainColor)
        {
            RenderSettings.ambientLight = mainColor;
            RenderSettings.ambientIntensity = colorShine;
        }
    }
}

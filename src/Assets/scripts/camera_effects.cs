using UnityEngine;

public class camera_effects : MonoBehaviour
{
    // the cab camera sways about its starting local position, more as the train goes faster
    public float effects_spd;
    private float startY;
    private float swayTime;

    void Start()
    {
        startY = transform.localPosition.y;
    }

    void Update()
    {
        swayTime += Time.deltaTime;
        float sway = 0.004f * effects_spd * Mathf.Sin(swayTime * 9f);
        transform.localPosition = new Vector3(transform.localPosition.x, startY + sway, transform.localPosition.z);
    }
}

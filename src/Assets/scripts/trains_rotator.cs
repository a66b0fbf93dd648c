/*
 * Drives the hangar selection screen. Six trains share index positions across the camera arrays,
 * sprite arrays and text arrays, and current_index picks one. The next and previous buttons step
 * the index and hide themselves at the ends (5 and 0). change_all then refreshes the images, texts
 * and neighbour labels and writes the train's short name to Control_angar.currentTrain. Update
 * eases the camera toward the selected viewpoint.
 */
using UnityEngine;
using UnityEngine.UI;

public class trains_rotator : MonoBehaviour
{
    public GameObject next_btn;
    public GameObject prev_btn;
    public Button select_btn;
    public Image raiting_img;
    public Image cab_image;
    public Image indoor_img;
    public Text max_spd;
    public Text name_train;
    public Text next_btn_text;
    public Text prev_btn_text;
    public Transform main_camera;
    /// <summary>
    /// Camera viewpoints per train, filled in Start; the index matches names and names_simple.
    /// </summary>
    Vector3[] camera_pos = new Vector3[6];
    Quaternion[] camera_rot = new Quaternion[6];
    public int current_index;
    public Sprite[] cab_button_textures = new Sprite[6];
    public Sprite[] indoor_button_textures = new Sprite[6];
    public Sprite[] raiting = new Sprite[6];
    string[] spds = new string[6] { "90 km/h", "90 km/h","89 km/h","100 km/h","90 km/h", "90 km/h"};
    Vector3 target_position;
    string[] names = new string[6] { "81-717(M)/L20", "81-760(M)/S95", "R143(M)", "81-720(M)/S80", "81-707(M)/L1", "81-717.6(M)/S5"};
    /// <summary>
    /// Short names written to Control_angar.currentTrain; train_controller compares against these
    /// exact strings.
    /// </summary>
    string[] names_simple = new string[6] { "81-717", "81-760", "R143","81-720","81-707","81-717.6"};
    public AudioSource mainAudio;
    public AudioClip checkSound;

    void Start()
    {
        camera_pos[0] = new Vector3(6.69f, -1.18f, 9.18f);
        camera_rot[0] = Quaternion.Euler(0, -53.014f, 0);

        camera_pos[1] = new Vector3(1.79f, -1.18f, 2.68f);
        camera_rot[1] = Quaternion.Euler(0, -53.014f, 0);

        camera_pos[2] = new Vector3(3.68f, -1.18f, -3.49f);
        camera_rot[2] = Quaternion.Euler(0, -121.34f, 0);

        camera_pos[3] = new Vector3(10.68f, -1.18f, -10.03f);
        camera_rot[3] = Quaternion.Euler(0, -121.34f, 0);

        camera_pos[4] = new Vector3(9.22f, -1.18f, -4.08f);
        camera_rot[4] = Quaternion.Euler(0, 118.79f, 0);

        camera_pos[5] = new Vector3(8.5f, -1.18f, 4.3f);
        camera_rot[5] = Quaternion.Euler(0, 61.33f, 0);


        next_btn.GetComponent<Button>().onClick.AddListener(next_button_click);
        prev_btn.GetComponent<Button>().onClick.AddListener(prev_button_click);

    }

    void next_button_click()
    {
        mainAudio.PlayOneShot(checkSound);
        current_index++;
        // The next button hides at the last index, 5. Moving forward always leaves a previous
        // train, so prev is shown.
        if (current_index == 5)
        {
            next_btn.SetActive(false);
        }
        if (current_index != 0)
        {
            prev_btn.SetActive(true);
        }
        change_all();
    }
    void prev_button_click()
    {
        mainAudio.PlayOneShot(checkSound);
        current_index--;
        if (current_index == 0)
        {
            prev_btn.SetActive(false);
        }
        if (current_index != 5)
        {
            next_btn.SetActive(true);
        }
        change_all();
    }
    void change_all()
    {
        target_position = camera_pos[current_index];
        raiting_img.sprite = raiting[current_index];
        cab_image.sprite = cab_button_textures[current_index];
        indoor_img.sprite = indoor_button_textures[current_index];
        max_spd.text = spds[current_index];
        name_train.text = names[current_index];
        // Labels name the neighbouring trains. The end checks keep current_index ±1 inside the
        // arrays.
        if (current_index != 5)
        {
            next_btn_text.text = names_simple[current_index + 1];
        }
        if (current_index != 0)
        {
            prev_btn_text.text = names_simple[current_index - 1];
        }
        Control_angar.currentTrain = names_simple[current_index];
    }

    void Update()
    {
        if (main_camera.transform.position != camera_pos[current_index])
        {
            // Moves 10% of the remaining distance each frame, so the step shrinks and depends on
            // frame rate. Unity's Vector3 inequality is approximate, so the easing stops once the
            // camera is close enough.
            main_camera.transform.position = Vector3.Lerp(main_camera.transform.position, camera_pos[current_index], 0.1f);
            main_camera.transform.rotation = Quaternion.Lerp(main_camera.transform.rotation, camera_rot[current_index], 0.1f);
        }
    }
}

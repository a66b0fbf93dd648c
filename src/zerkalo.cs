/*
 * Re-renders c_map from main_camera each frame when reflections is 1.
 */
using UnityEngine;
public class zerkalo : MonoBehaviour {

	public Camera main_camera;
	public Cubemap c_map;

	void Update () {
		if (PlayerPrefs.GetInt ("reflections") == 1) {
			main_camera.RenderToCubemap (c_map);
		}
	}
}

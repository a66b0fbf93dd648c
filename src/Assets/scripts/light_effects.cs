/*
 * Steps lightEffect through nine preset positions as frontRadar moves along x. Once the radar
 * passes the last point, it parks the light back at the first point and stops until repointLight
 * resets the counter. Points 0 to 5 keep the light's starting y and z, while points 6 to 8 are
 * fixed.
 */
using UnityEngine;

public class light_effects : MonoBehaviour {

	public Transform frontRadar;

	public Transform lightEffect;

	private int count = 0;
	private bool canAproveEffects = true;
	private Vector3[] lightPoints = new Vector3[9];
	private Quaternion[] rotationPoints = new Quaternion[2];

	// Use this for initialization
	void Start () {
		lightEffect = GameObject.Find ("angar_light_effect").transform;
		lightPoints [0] = new Vector3 (192.99f, lightEffect.position.y, lightEffect.position.z);
		lightPoints [1] = new Vector3 (202.16f, lightEffect.position.y, lightEffect.position.z);
		lightPoints [2] = new Vector3 (211.14f, lightEffect.position.y, lightEffect.position.z);
		lightPoints [3] = new Vector3 (220.16f, lightEffect.position.y, lightEffect.position.z);
		lightPoints [4] = new Vector3 (229.25f, lightEffect.position.y, lightEffect.position.z);
		lightPoints [5] = new Vector3 (238.33f, lightEffect.position.y, lightEffect.position.z);
		lightPoints [6] = new Vector3 (398.37f, 16.36f, 13.85f);
		lightPoints [7] = new Vector3 (418.53f, 16.36f, 13.85f);
		lightPoints [8] = new Vector3 (430.86f, 16.36f, 13.85f);

		rotationPoints [0] = Quaternion.Euler (0f, 0f, 0f);
		rotationPoints [1] = Quaternion.Euler (0f, 0f, 0f);
	}

	public void repointLight () {
		canAproveEffects = true;
		count = 0;
	}
			
	// Update is called once per frame
	void Update () {
		// At most one step per frame. With the radar at x 205, count goes 0 to 1 (light to
		// 202.16), next frame to 2 (211.14), then waits until x reaches 211.14. Reaching point 8's
		// x resets the light and stops.
		if (canAproveEffects) {
			if (count == 6) {
				lightEffect.rotation = rotationPoints [1];
			}

			if (frontRadar.position.x >= lightPoints [8].x) {
				lightEffect.position = lightPoints [0];
				lightEffect.rotation = rotationPoints [0];
				canAproveEffects = false;
			}

			else if (frontRadar.position.x >= lightPoints [count].x && count != 8) {
				count = count + 1;
				lightEffect.position = lightPoints [count];
			}
		}
	}
}

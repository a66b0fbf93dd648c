/*
 * Turns the object about its Y axis after it passes wayPointStart, spreading a total of about 90
 * degrees over the |x|+|z| length of the path to wayPointEnd.
 */
using UnityEngine;
using UnityEngine.SceneManagement;

public class rotation : MonoBehaviour {

	public Transform wayPointStart;
	public Transform wayPointEnd;
	private Vector3 wayLength;
	private float resultLength;
	private float factRotation;
	private float trainWay;

	private float currentTrainPos;
	private float lastPosX;

	int calcPos;

	void Start () 
	{
		lastPosX = transform.position.x;
	}

	void goOneDgr()
	{
		transform.Rotate
			(
			0,
			factRotation,
			0
			);
		currentTrainPos = Mathf.Abs (transform.position.x) + Mathf.Abs (transform.position.z);
	}

	void calculatePoints()
	{
		wayLength = wayPointEnd.position - wayPointStart.position;
		resultLength = Mathf.Abs (wayLength.x) + Mathf.Abs (wayLength.z);
		// Degrees per unit of path. For example, a span of 30 in x and 15 in z gives 90/45 = 2
		// degrees per step.
		factRotation = Mathf.Abs (90 / resultLength);
	}

	void Update () 
	{
		// The product is zero or negative only when the object's x has reached or crossed
		// wayPointStart's x since the last frame, which restarts the measurement.
		if ((wayPointStart.position.x - transform.position.x) * (wayPointStart.position.x - lastPosX) <= 0)
		{
			calculatePoints();
			currentTrainPos = Mathf.Abs (transform.position.x) + Mathf.Abs (transform.position.z);
		}

		// This is the change in |x|+|z| since the baseline, truncated to an int. When it equals 1,
		// the object turns one step and goOneDgr resets the baseline.
		calcPos = (int)(Mathf.Abs(transform.position.x) + Mathf.Abs(transform.position.z) - currentTrainPos);

		if (calcPos == 1)
		{
			goOneDgr();
		}
		lastPosX = transform.position.x;
	}
}

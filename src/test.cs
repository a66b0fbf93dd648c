using UnityEngine;

public class test : MonoBehaviour {

	public Transform sunrise, sunset;
	private float startTime;
	public float journeyTime = 1.0F;
	
	void Start() {
		// Keep a note of the time the movement started.
		startTime = Time.time;
	}


	// Update is called once per frame
	void Update () {
			// Relative to the exact midpoint, the two offsets would point in opposite directions.
			// Shifting the centre on Z gives Slerp a defined arc.
			Vector3 sunPos = (sunrise.position + sunset.position) * 0.5F;
			Debug.Log(sunPos);
			sunPos -= new Vector3(0.0F, 0.0F, 1.0F); // X and Y stay at the midpoint, Z is moved back by 1.
			Debug.Log(sunPos);
			Vector3 relSunrisePos = sunrise.position - sunPos; 
			
			Debug.Log(relSunrisePos);
			
			Vector3 relSunsetPos = sunset.position - sunPos; 
			
			Debug.Log(relSunsetPos);
			
			// Slerp clamps fracJourney to 0..1, so the object stays at sunset after journeyTime
			// seconds. With journeyTime 1, it is halfway along the arc at 0.5 s.
			float fracJourney = (Time.time - startTime) / journeyTime;
			transform.position = Vector3.Slerp(relSunrisePos, relSunsetPos, fracJourney);
			transform.position += sunPos;

	}
}

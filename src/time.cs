/*
 * Writes to this object's TextMesh the system clock as hh:mm:ss, followed by an mm:ss counter,
 * refreshed once per whole second of Time.time; the counter holds at zero while frontRadar is at
 * or past this object's x.
 */
using UnityEngine;

public class time : MonoBehaviour {

	public int minutes, seconds, timeCapture;
	private TextMesh timeText;

	public Transform frontRadar;

	public string currentTime;
	private string h, m, s, _m, _s;

	// Use this for initialization
	void Start () {
		timeText = transform.GetComponent<TextMesh>();
		timeCapture = (int)Time.time;
	}
	
	// Update is called once per frame
	void Update () {

        if (frontRadar.position.x >= transform.position.x)
        {
            seconds = 0;
            minutes = 0;
        }

		// Counts at most one second per frame: if Time.time jumps from 4.9 to 7.2, timeCapture
		// becomes 7 and seconds rises by one.
		if (timeCapture < (int)Time.time)
		{
			timeCapture = (int)Time.time;
			seconds += 1;
			if (seconds == 60)
			{
				seconds = 0;
				minutes += 1;
			}
			if (minutes == 60)
			{
				// Minutes wrap at 60, so the counter shows at most 59:59.
				minutes = 0;
			}
			if (minutes < 10)
			{
				_m = "0" + minutes.ToString();
			}
			else
			{
				_m = minutes.ToString();
			}

			if (seconds < 10)
			{
				_s = "0" + seconds.ToString();
			}
			else
			{
				_s = seconds.ToString();
			}

			System.DateTime now = System.DateTime.Now;
			if (now.Hour < 10)
			{
				h = "0" + now.Hour.ToString();
			}
			else
			{
				h = now.Hour.ToString();
			}

			if (now.Minute < 10)
			{
				m = "0" + now.Minute.ToString();
			}
			else
			{
				m = now.Minute.ToString();
			}

			if (now.Second < 10)
			{
				s = "0" + now.Second.ToString();
			}
			else
			{
				s = now.Second.ToString();
			}

			currentTime = h + ':' + m + ':' + s;
			timeText.text = currentTime;
			timeText.text += " " + _m + ':' + _s;
		}
	}
}

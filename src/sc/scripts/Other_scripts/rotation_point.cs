using UnityEngine;
using UnityEngine.SceneManagement;

public class rotation_point : MonoBehaviour {

	public Transform firstCar;
	public Transform secondCar;
	private Quaternion rotationVal;

	void Start () 
	{
		rotationVal = Quaternion.Euler(transform.rotation.x, transform.rotation.y, transform.rotation.z);
	}
	
	void Update () 
	{
		if (transform.position.x == firstCar.position.x)
		{
			firstCar.rotation = rotationVal;
		}

		if (transform.position.x == secondCar.position.x)
		{
			secondCar.rotation = rotationVal;
		}
	}
}

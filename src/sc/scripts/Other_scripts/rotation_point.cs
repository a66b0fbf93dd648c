/*
 * Restores each of two cars to this object's starting rotation at the moment that car's x reaches
 * or crosses this object's x.
 */
using UnityEngine;
using UnityEngine.SceneManagement;

public class rotation_point : MonoBehaviour {

	public Transform firstCar;
	public Transform secondCar;
	private Quaternion rotationVal;
	private float firstCarLastX, secondCarLastX;

	void Start () 
	{
		rotationVal = transform.rotation;
		firstCarLastX = firstCar.position.x;
		secondCarLastX = secondCar.position.x;
	}
	
	void Update () 
	{
		// The product is zero or negative only when the car's x this frame and last frame lie on
		// different sides of this object's x, or on it.
		if ((transform.position.x - firstCar.position.x) * (transform.position.x - firstCarLastX) <= 0)
		{
			firstCar.rotation = rotationVal;
		}

		if ((transform.position.x - secondCar.position.x) * (transform.position.x - secondCarLastX) <= 0)
		{
			secondCar.rotation = rotationVal;
		}
		// The last positions update after both tests, so the next frame compares against this
		// frame.
		firstCarLastX = firstCar.position.x;
		secondCarLastX = secondCar.position.x;
	}
}

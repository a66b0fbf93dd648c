/*
 * Component with an empty Start and Update; attaching it has no effect.
 */
using UnityEngine;
using UnityEngine.SceneManagement;

public class out_translation : MonoBehaviour {

	void Start () 
	{

	}
	
	void Update () 
	{

	}
}

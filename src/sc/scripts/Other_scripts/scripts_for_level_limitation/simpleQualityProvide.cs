/*
 * Holds five materials and two textures set in the inspector. Start is empty, so the component
 * changes nothing by itself.
 */
using UnityEngine;

public class simpleQualityProvide : MonoBehaviour {

	public Material first;
	public Material second;
	public Material third;
	public Material four;
	public Material last;

	public Texture wallTexture;
	public Texture lightMap;

	void Start () 
	{

	}
}

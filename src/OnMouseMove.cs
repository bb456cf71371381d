/*
 * Spins the object named "ButterSuger" about its vertical axis every frame while the mouse is held
 * and both GameManager rotation flags are on.
 */
using UnityEngine;

public class OnMouseMove : MonoBehaviour
{	
	
	string shapeName;
	
	public GameObject emptyBowllayer;
	
	public float multiplier = 100;
	
	void Start()
	{	
	   shapeName=string.Empty;
	}	
	
	
	void Update()
	{
	  if(GameManager.Instance.rotationActive==true && Input.GetMouseButton(0) && GameManager.Instance.rotationCookiesActive ==true)
	  {	
		if(shapeName=="RCircle")
		{
			GameObject.Find("ButterSuger").transform.Rotate(Vector3.up * multiplier);
		}
		if(shapeName=="circle")
		{
			GameObject.Find("ButterSuger").transform.Rotate(Vector3.down * multiplier);
		}
		// This turn adds to the two above. "RCircle" gives 2 × multiplier up per frame (200
		// degrees at the default), and "circle" cancels out to zero.
		if(shapeName != "none")
		{
		GameObject.Find("ButterSuger").transform.Rotate(Vector3.up * multiplier);
		}
	  }	
	}
}

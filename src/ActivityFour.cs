/*
 * Switches to the cake-cutting view. CameraChangeToCakeBowl swaps MainCamera for PanCake, sets its
 * CakeCuting animator flag after 2 s and calls ActivityFive.KnifInPan 3 s later. ActivityFive
 * calls CakeCamPan after the fourth cut.
 */
using UnityEngine;
using System.Collections;

public class ActivityFour : MonoBehaviour {

	public GameObject MainCamera;
	public GameObject PanCake;

	void Start () {
	}
	
	// Update is called once per frame
	void Update () {
	
	}
	public void CameraChangeToCakeBowl()
	{
		MainCamera.SetActive (false);
		PanCake.SetActive (true);
		StartCoroutine ("CamAnim");
	}
	IEnumerator CamAnim()
	{
		yield return new WaitForSeconds (2f);
		PanCake.GetComponent<Animator> ().SetBool ("CakeCuting", true);
		yield return new WaitForSeconds (3f);
		GetComponent<ActivityFive> ().KnifInPan ();
	}
	public void CakeCamPan()
	{
		PanCake.GetComponent<Animator> ().SetBool ("PanCam", true);
	}
}

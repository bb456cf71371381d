using UnityEngine;
using System.Collections;

/// <summary>
/// Step two of the cheesecake: the hot plate's view, the pan dragged onto the plate and heated.
/// The hot plate camera stays on for step three, which works on the pan in this same view.
/// </summary>
public class ActivityTwo : MonoBehaviour {

	public GameObject MainCamera;
	public GameObject HotPlateCamera;
	public GameObject PanHint,UIButtonsPanel;
	public ParticleSystem HotPlateFire;
	public GameObject sequanceHandle;

	void Start () {
		HotPlateCamera.SetActive (false);
		PanHint.SetActive (false);
	}

	public void CameraChangeToHotplate()
	{
		MainCamera.SetActive (false);
		HotPlateCamera.SetActive (true);
		GameObject.Find ("PaneWithBase").AddComponent<DragCakes> ();
		PanHint.SetActive (true);
	}
	/// <summary>
	/// Called by DragCakes in the drag frame that reaches the plate zone (x -3.34..-0.44, y 1..3).
	/// </summary>
	public void PanInHotPlate()
	{
		GameObject.Find ("PaneWithBase").transform.position = new Vector3 (-1.89f, 2f, 0f);
		PanHint.SetActive (false);
		HotPlateFire.Play ();
		SoundManager.PlaySfx ("HotPlate");
		StartCoroutine (PanHeating ());
	}
	IEnumerator PanHeating()
	{
		yield return new WaitForSeconds (3f);
		UIButtonsPanel.SetActive (true);
		sequanceHandle.GetComponent<SequanceHandler> ().ThirdButton ();
	}
}

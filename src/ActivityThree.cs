using UnityEngine;
using System.Collections;

/// <summary>
/// Step three of the cheesecake, in the hot plate's view kept on by ActivityTwo: four ingredients
/// poured into the bowl, the cream whipped by MixerMixing, the bowl poured into the pan.
/// </summary>
public class ActivityThree : MonoBehaviour {

	public GameObject MixerHint,UIButtonsPanel;
	public GameObject ChessFill;
	public GameObject sequanceHandle;

	string[] ingredients = { "SugarBox2", "cornstarch Box", "Salt", "SourCream" };
	int poured;
	Vector3 fillScale;

	void Start () {
		poured = 0;
		GameManagerCake.Instance.mixerStart = false;
		MixerHint.SetActive (false);
		// The filling waits at zero scale in the pan and grows to its level scale when poured.
		fillScale = ChessFill.transform.localScale;
		ChessFill.transform.localScale = Vector3.zero;
	}

	public void ThirdActivityStarter()
	{
		UIButtonsPanel.SetActive (false);
		SoundManager.PlaySfx ("Button");
		for (int i = 0; i < ingredients.Length; i++) {
			GameObject item = GameObject.Find (ingredients [i]);
			item.AddComponent<DragCakes> ();
			Pulse (item);
		}
	}
	/// <summary>
	/// The hint DragCakes stops on press with iTween.Stop(gameObject, "ScaleTo").
	/// </summary>
	void Pulse(GameObject item)
	{
		Vector3 s = item.transform.localScale * 1.15f;
		iTween.ScaleTo (item, iTween.Hash ("x", s.x, "y", s.y, "z", s.z, "easetype", iTween.EaseType.linear, "time", 0.5f, "looptype", iTween.LoopType.pingPong));
	}
	/// <summary>
	/// Called by DragCakes for each ingredient dropped over the bowl; DragCakes then sets it at
	/// (-2, 2.5, 0), where it tilts, pours and is hidden.
	/// </summary>
	public void DragToTheBowL(GameObject item)
	{
		iTween.RotateTo (item, iTween.Hash ("z", -100f, "easetype", iTween.EaseType.linear, "time", 0.5f));
		SoundManager.PlaySfx ("Pour");
		StartCoroutine (Poured (item));
	}
	IEnumerator Poured(GameObject item)
	{
		yield return new WaitForSeconds (1.5f);
		item.SetActive (false);
		poured++;
		if (poured == ingredients.Length) {
			GameManagerCake.Instance.mixerStart = true;
			MixerHint.SetActive (true);
		}
	}
	/// <summary>
	/// Called once by MixerMixing when the whipping is done. The bowl is set outside its drop zone
	/// (x -2.34..-0.44, y 1..3) before it becomes draggable.
	/// </summary>
	public void MixerStop()
	{
		GameManagerCake.Instance.mixerStart = false;
		SoundManager.StopSfx ();
		MixerHint.SetActive (false);
		GameObject bowl = GameObject.Find ("ChessBowl");
		bowl.transform.position = new Vector3 (2.5f, 2f, bowl.transform.position.z);
		bowl.AddComponent<DragCakes> ();
		Pulse (bowl);
	}
	public void ChessPutInPan()
	{
		GameObject bowl = GameObject.Find ("ChessBowl");
		iTween.RotateTo (bowl, iTween.Hash ("z", 100f, "easetype", iTween.EaseType.linear, "time", 0.5f));
		SoundManager.PlaySfx ("Pour");
		iTween.ScaleTo (ChessFill, iTween.Hash ("x", fillScale.x, "y", fillScale.y, "z", fillScale.z, "delay", 0.5f, "easetype", iTween.EaseType.linear, "time", 2f));
		StartCoroutine (PanFilled (bowl));
	}
	/// <summary>
	/// Back to the main camera, so ActivityFour's switch from it to the cake's view leaves one
	/// camera on.
	/// </summary>
	IEnumerator PanFilled(GameObject bowl)
	{
		yield return new WaitForSeconds (2.5f);
		bowl.SetActive (false);
		GetComponent<ActivityTwo> ().HotPlateCamera.SetActive (false);
		GetComponent<ActivityTwo> ().MainCamera.SetActive (true);
		UIButtonsPanel.SetActive (true);
		sequanceHandle.GetComponent<SequanceHandler> ().FourthButton ();
	}
}

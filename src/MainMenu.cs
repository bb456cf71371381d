using UnityEngine;
public class MainMenu : MonoBehaviour {

	// Use this for initialization
	void Start ()
	{
	}
	
	// Update is called once per frame
	void  Update ()	{
	}
	
	/// <summary>
	/// Loads the scene after the current one in build order.
	/// </summary>
	public void PlayBtn()
	{
		
		GameObject.Find("PlaySound").GetComponent<AudioSource>().Play();
		
		Application.LoadLevel(Application.loadedLevel + 1);
		
	}
}

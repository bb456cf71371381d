using UnityEngine;

/// <summary>
/// Survives scene loads so the object keeps playing across levels.
/// </summary>
public class SoundController : MonoBehaviour {

	// Use this for initialization
	void Start () {
		DontDestroyOnLoad(this.gameObject);
	}
	
	// Update is called once per frame
	void Update () {
	
	}
}

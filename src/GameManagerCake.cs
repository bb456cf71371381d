using UnityEngine;

/// <summary>
/// The cheesecake level's shared state, a script on a level-1 object: unlike GameManager it is
/// made anew with each load of the level, so every game starts with its flags false.
/// </summary>
public class GameManagerCake : MonoBehaviour {

	public static GameManagerCake Instance;
	public bool activityOne;
	public bool activityFive;
	public bool mixerStart;

	void Awake ()
	{
		Instance = this;
	}
}

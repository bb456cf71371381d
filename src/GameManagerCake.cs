using UnityEngine;

/// <summary>
/// The cheesecake level's shared state. A plain class like GameManager, so it lives for the whole
/// run; it is created on first access to Instance.
/// </summary>
public class GameManagerCake {

	private static GameManagerCake instance;
	public bool activityOne;
	public bool activityFive;
	public bool mixerStart;

	public static GameManagerCake Instance
	{
		get
		{
			if (instance == null)
				instance = new GameManagerCake ();
			return instance;
		}
	}
	private GameManagerCake () { }
}

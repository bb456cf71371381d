/*
 * Runs the main menu: it starts the background music and sets the play animation's flag after a
 * delay. Pressing Play shows the selection screen and starts a rocking loop between two menu
 * items. Choosing a maker starts an async scene load, and Update polls that load each frame to
 * fill the loading bar. Escape quits the app.
 */
using UnityEngine;
using System.Collections;
using UnityEngine.UI;

public class MainMenuGranny : MonoBehaviour {
	public GameObject SelectionScreen;
	public GameObject LoadingScreen;
	private AsyncOperation asyncOperation;
	public Animator PlayAnimator;
	public Animator SelectionAnim;
	private bool doneLoadingScene;
	public Image FillBar;
	public string MoreURL = string.Empty;
	private bool itemOne = false;
	private bool itemTwo = false;

	/// <summary>
	/// Tweens Cookies to -10 or +10 degrees on z, switching direction through itemOne (the first
	/// call goes to -10), and hands off to RotateSecond when the tween ends, so the two methods
	/// rock both items in turn with no end.
	/// </summary>
	void RotateOne (){
		
		if (itemOne == true) {
			iTween.RotateTo(GameObject.Find ("Cookies"), iTween.Hash("z" , 10 ,"time" , 1 , "looptype", iTween.LoopType.none, "easetype", iTween.EaseType.easeOutElastic  , "oncomplete" , "RotateSecond", "oncompletetarget" , this.gameObject));
			itemOne = false;
		} else {
			itemOne = true;
			iTween.RotateTo(GameObject.Find ("Cookies"), iTween.Hash("z" , -10 ,"time" , 1 , "looptype", iTween.LoopType.none, "easetype", iTween.EaseType.easeOutElastic  , "oncomplete" , "RotateSecond", "oncompletetarget" , this.gameObject));

		}
	}
	/// <summary>
	/// Does the same for ChessCake using itemTwo, and chains back to RotateOne when its tween
	/// finishes.
	/// </summary>
	void RotateSecond (){

		if (itemTwo  == true) {
			iTween.RotateTo(GameObject.Find ("ChessCake"), iTween.Hash("z" , 10 ,"time" , 1 , "looptype", iTween.LoopType.none, "easetype", iTween.EaseType.easeOutElastic  , "oncomplete" , "RotateOne", "oncompletetarget" , this.gameObject));
			itemTwo = false;
		} else {
			itemTwo = true;
			iTween.RotateTo(GameObject.Find ("ChessCake"), iTween.Hash("z" , -10 ,"time" , 1 , "looptype", iTween.LoopType.none, "easetype", iTween.EaseType.easeOutElastic  , "oncomplete" , "RotateOne", "oncompletetarget" , this.gameObject));

		}


	}
	// Use this for initialization
	void Start () {
		SoundManager.PlayMusic ("Bg");
		StartCoroutine (PlayAnimation ());
		doneLoadingScene = false;
	}
	/// <summary>
	/// Waits three seconds after Start before setting the Play flag on the animator.
	/// </summary>
	IEnumerator PlayAnimation () {
		yield return new WaitForSeconds (3);
		PlayAnimator.SetBool ("Play", true);
	}
	//-------------------Button Selection--------------------

	public void PlayBtn () {
		SelectionScreen.SetActive (true);
		SelectionAnim.SetBool ("Select", true);
		RotateOne ();
	}
	public void MoreBtn () {
		Application.OpenURL (MoreURL);
	}
	public void CookiesMaker () {
		StartCoroutine(LoadLevel ("CookiesMaker"));
	}
	public void ChessCakeMaker () {
		StartCoroutine(LoadLevel ("grannyOptamized"));
	}
	IEnumerator LoadLevel(string levelName){
		LoadingScreen.SetActive (true);
		// Stored so Update can poll the load; Update skips polling while this is null.
		asyncOperation=Application.LoadLevelAsync(levelName);
		yield return asyncOperation;	
	}
	void Update () {
		if(asyncOperation!=null&&!doneLoadingScene)
		{
			Debug.Log("Scene Load Progress: "+(asyncOperation.progress*100));
			FillBar.fillAmount = asyncOperation.progress;
			// Once the load is done, the flag stops further polling and the bar is forced full,
			// whatever progress was last reported.
			if(asyncOperation.isDone)
			{
				doneLoadingScene=true;
				FillBar.fillAmount=1;
			}
		}
		// Checked every frame, during loading as well.
		if (Input.GetKey (KeyCode.Escape)) {
			Application.Quit ();
		}
	}
		
}

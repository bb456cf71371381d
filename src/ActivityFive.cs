/*
 * Runs the final pancake stage. Once KnifInPan sets GameManagerCake.Instance.activityFive, Update
 * reads a mouse swipe every frame. Four horizontal swipes cut the cake; Update then tweens the
 * knife away, calls ActivityFour.CakeCamPan and waits for one upward swipe that moves panUpper off
 * and shows the topping buttons. Topping choices show one item at a time. MoveNext plays the final
 * camera, shows an ad and staggers in the end buttons. Swipe and Update pass the stage between
 * them through CakeSwipe, PanSwipe and PanCakeCut, and ActivityFour must be on the same
 * GameObject.
 */
using UnityEngine;
using UnityEngine.Advertisements;
using System.Collections;

public class ActivityFive : MonoBehaviour {

	public GameObject[] ToppingItems;
	public GameObject ButtonsUI;
	public GameObject Knif;
	public GameObject panUpper,Arrow,UpArrow;
	public GameObject NextButton,CamAnimation;
	public GameObject[] FinalButtons;

	private Vector2 firstPressPos;
	private Vector2 secondPressPos;
	private Vector2 currentSwip;

	/// <summary>
	/// Counts cake cuts. Update acts when it reaches 4, then sets it to 5 so the knife tweens and
	/// camera change start in one frame only.
	/// </summary>
	private int PanCakeCut;
	/// <summary>
	/// CakeSwipe allows horizontal cut swipes from KnifInPan until the fourth cut. PanSwipe allows
	/// the single up swipe that follows.
	/// </summary>
	private bool CakeSwipe;
	private bool PanSwipe;
	public string RateUrl;

	void Start () {
		PanCakeCut=0;
		Knif.SetActive(false);
		Arrow.SetActive (false);
		UpArrow.SetActive (false);
		CakeSwipe = false;
		PanSwipe = false;
		for(int i=0;i<ToppingItems.Length;i++)
		{
			ToppingItems[i].SetActive(false);
		}
		ButtonsUI.SetActive (false);
		NextButton.SetActive (false);
		for (int i = 0; i < FinalButtons.Length; i++) {
			FinalButtons[i].SetActive(false);
		}

		if (UnityEngine.Advertisements.Advertisement.isSupported) 
		{ // If the Ads SDK is available in this platform...
			
			UnityEngine.Advertisements.Advertisement.Initialize ("YOUR_UNITY_ADS_GAME_ID", false); 
			// ...Initialize the Ads SDK.
		}

	}
	
	// Update is called once per frame
	void Update () {
		if (GameManagerCake.Instance.activityFive) 
		{
			Swipe ();
		}
		// This disables further cutting and arms the up swipe in the same frame the fourth cut is
		// seen.
		if (PanCakeCut == 4) 
		{
			iTween.MoveTo (Knif, iTween.Hash ("y", 2.4f ,"easetype",iTween.EaseType.spring,"time",1f,"islocal",true));
			// The 1 s delay starts this move after the first 1 s lift has finished.
			iTween.MoveTo (Knif, iTween.Hash ("x", 2.06f,"y",1.88f,"z",-0.35f,"easetype",iTween.EaseType.spring,"delay",1f,"time",1f,"islocal",true));
			iTween.RotateAdd(Knif, iTween.Hash("z",270f,"y",0f,"easetype",iTween.EaseType.linear,"delay",.6f,"time",1f,"oncomplete","","oncompletetarget",this.gameObject));
			Arrow.SetActive(false);
			CakeSwipe = false;
			PanSwipe = true;
			UpArrow.SetActive (true);
			GetComponent<ActivityFour> ().CakeCamPan ();
			PanCakeCut = 5;
		}
	}
	/// <summary>
	/// ActivityFour's CamAnim calls this 5 s after the cutting camera starts. The flag it sets is
	/// what makes Update poll Swipe.
	/// </summary>
	public void KnifInPan()
	{
		Knif.SetActive(true);
		Arrow.SetActive (true);
		CakeSwipe = true;
		GameManagerCake.Instance.activityFive = true;
	}
	/// <summary>
	/// items is 1-based: 2 shows ToppingItems[1] and hides all others, while 0 or a value above the
	/// array length hides every item. NextButton appears after any call.
	/// </summary>
	public void ToppingItemsCall(int items)
	{
		for(int i=0;i<ToppingItems.Length;i++)
		{
			if(i+1==items)
			{
				ToppingItems[i].SetActive(true);
			}
			else
			{
				ToppingItems[i].SetActive(false);
			}
		}
		SoundManager.PlaySfx ("Toping");
		NextButton.SetActive (true);
	}
	public void MoveNext()
	{
		ButtonsUI.SetActive (false);
		CamAnimation.GetComponent<Animator> ().SetBool ("FinalCam", true);
		StartCoroutine ("ShowButtons");
	}
	/// <summary>
	/// Needs at least three FinalButtons. They appear 5 s, 6 s and 7 s after the ad call.
	/// </summary>
	IEnumerator ShowButtons()
	{
		Advertisement.Show ();
		yield return new WaitForSeconds (5f);

		FinalButtons [0].SetActive (true);
		yield return new WaitForSeconds (1f);
		FinalButtons [1].SetActive (true);
		yield return new WaitForSeconds (1f);
		FinalButtons [2].SetActive (true);
	}
	public void HomeBtn()
	{
		// Loads scene index 0, while Replay loads index 1.
		Application.LoadLevel (0);
	}
	public void Replay()
	{
		Application.LoadLevel (1);
	}
	public void Rate()
	{
		Application.OpenURL (RateUrl);
	}
	public void ClearTopping()
	{
		for(int i=0;i<ToppingItems.Length;i++)
		{
			ToppingItems[i].SetActive(false);
		}
		SoundManager.PlaySfx ("Toping");
	}
    public void Swipe()
    {

        if (Input.GetMouseButtonDown(0))
        {
            firstPressPos = new Vector2(Input.mousePosition.x, Input.mousePosition.y);
        }
        if (Input.GetMouseButtonUp(0))
        {
            secondPressPos = new Vector2(Input.mousePosition.x, Input.mousePosition.y);
			// Only the drag direction between press and release matters, so the difference is
			// normalized to unit length.
			currentSwip = new Vector2 (secondPressPos.x - firstPressPos.x, secondPressPos.y - firstPressPos.y);
			// A release at the press point gives a zero vector, which Normalize leaves at zero and
			// which matches no direction below.
			currentSwip.Normalize();
			// swipe upwards
			if(currentSwip.y > 0 && currentSwip.x > -0.5f && currentSwip.x < 0.5f) { //Up swipe
                Debug.Log("up swipe");
                if (PanSwipe == true)
                {
                    iTween.MoveTo(panUpper, iTween.Hash("z", 3.7f, "easetype", iTween.EaseType.spring, "time", 1f, "islocal", true));
                    iTween.MoveTo(panUpper, iTween.Hash("x", 14f, "y", 0f, "z", -1.13f, "easetype", iTween.EaseType.spring, "delay", 0.8f, "time", 1f, "islocal", true));
                    PanSwipe = false;
                    StartCoroutine(UiButtonShow());
                    SoundManager.PlaySfx("swipe");
                    UpArrow.SetActive(false);
                }
            }
			if(currentSwip.y < 0 && currentSwip.x > -0.5f && currentSwip.x < 0.5f) { // down swipe
				Debug.Log("down swipe");
			}
			// Left and right swipes act the same: each flips the knife 180° about y and counts one
			// cut.
			if(currentSwip.x < 0 && currentSwip.y > -0.5f && currentSwip.y < 0.5f) { //left cake swipe
				Debug.Log("left swipe");
                if (CakeSwipe == true)
                {
                    iTween.RotateAdd(Knif, iTween.Hash("y", -180f, "delay", 0.6f, "easetype", iTween.EaseType.linear, "time", 0.3f, "oncomplete", "", "oncompletetarget", this.gameObject));
                    PanCakeCut++;
                    SoundManager.PlaySfx("swipe");
                }
            }
			if(currentSwip.x > 0 && currentSwip.y > -0.5f && currentSwip.y < 0.5f) { // right cake swipe
                Debug.Log("right swipe");
                if (CakeSwipe == true)
                {
                    iTween.RotateAdd(Knif, iTween.Hash("y", -180, "delay", 0.6f, "easetype", iTween.EaseType.linear, "time", 0.3f, "oncomplete", "", "oncompletetarget", this.gameObject));
                    PanCakeCut++;
                    SoundManager.PlaySfx("swipe");
                }
            }
		}
    }
	/// <summary>
	/// Shows the topping buttons 1 s after the panUpper tweens begin.
	/// </summary>
	IEnumerator UiButtonShow()
	{
		yield return new WaitForSeconds (1f);
		ButtonsUI.SetActive (true);

	}
}

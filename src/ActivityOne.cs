/*
 * Drives the first cooking step with taps, tilt and tweens. A tap on CapBlend moves the cap, the
 * bowl is tilted by accelerometer until it pours, a tap on OnBlend runs the blender, and the jug
 * is tilted to pour into the pan before ActivityTwoOn offers the second step. Progress is held in
 * boolean flags that Update checks every frame and in iTween oncomplete callbacks that name
 * methods on this GameObject, so renaming those methods breaks the chain. Many objects are found
 * by name with GameObject.Find, so they must keep those names and be active when looked up.
 */
using UnityEngine;
using System.Collections;

public class ActivityOne : MonoBehaviour {

	public GameObject MainCamera;
	public GameObject Camera1;
	public GameObject CookiesBlender;
	public GameObject CookiesBowl;
	public GameObject RotationArrow;
	public GameObject RotationMobile;
	public GameObject hintBlendPan;
	public GameObject HandHintBlender,UIButtonsPanel,BlendCaphint,CookiesBowlhint;

	public GameObject[] Hint;
	public UnityEngine.UI.Text myText;
	Camera cam;
	public GameObject sequanceHandle;

	Quaternion localRotation;
	bool b_blend1 = false;
	bool b_BlenderCookiesMix = false;
	bool b_BlendOn=false;

	bool gyroScope=false;
	bool gyroScopeJug=false;

	float initialOrientationX;
	float initialOrientationY;
	float initialOrientationZ;

	void Start () {
		CookiesBlender.SetActive(false);
		b_blend1 = false;
		b_BlendOn = false;
		b_BlenderCookiesMix = false;
		gyroScope = false;
		gyroScopeJug = false;
		RotationArrow.SetActive (false);
		BlendCaphint.SetActive (false);
		CookiesBowlhint.SetActive (false);
		RotationMobile.SetActive (false);
		hintBlendPan.SetActive (false);
		HandHintBlender.SetActive (false);
		UIButtonsPanel.SetActive (true);


		SoundManager.PlayMusic ("Bg");
		sequanceHandle.GetComponent<SequanceHandler> ().FirstButton ();
		for (int i = 0; i < Hint.Length; i++) {
			Hint [i].SetActive (false);
		}
	}

	/// <summary>
	/// Sets activityOne, which Update requires before it handles any tap raycast.
	/// </summary>
	public void FirstActivityStarter()
	{
		GameManagerCake.Instance.activityOne = true;
		StartCoroutine (CameraSwithForBlender ());
		UIButtonsPanel.SetActive (false);
		SoundManager.PlaySfx ("Button");
		BlendCaphint.SetActive (true);
	}

	void Update ()
	{
		if (Input.GetKey (KeyCode.Escape)) {
			// Escape loads the scene one index below the current one.
			Application.LoadLevel (Application.loadedLevel-1);	
		}

		if (GameManagerCake.Instance.activityOne == true)
		{
			if (Input.GetMouseButtonDown (0))
			{
				Ray ray = Camera.main.ScreenPointToRay (Input.mousePosition);
				RaycastHit hit;
				// Hits are told apart by object name. Taps that hit nothing within 100 units are
				// ignored.
				if (Physics.Raycast (ray, out hit, 100)) {

					if (hit.transform.name == "CookiesBowl") {

					}
					else if (hit.transform.name == "CapBlend")
					{
						// b_blend1 means only the first CapBlend tap is handled here.
						if(b_blend1==false)
						{
							iTween.MoveTo (hit.transform.gameObject, iTween.Hash ("x", 146f, "y", -176.7f, "easetype", iTween.EaseType.spring, "time", 0.3f, "islocal", true,"oncomplete","SwitchCamera","oncompletetarget",this.gameObject));
							SoundManager.PlaySfx ("BlenderCap");
							BlendCaphint.SetActive (false);
							CookiesBowlhint.SetActive(true);
							b_blend1=true;
						}
					}
					else if(hit.transform.name=="OnBlend" && b_BlendOn==true)
					{
						// This is reached only after CapBlendPlace has set b_BlendOn, and clearing
						// it below lets blending start only once. The 2 s scale and shake tweens
						// match the 2 s wait in BlendOff.
						iTween.MoveTo (hit.transform.gameObject, iTween.Hash ("z", 64f, "easetype", iTween.EaseType.spring, "time", 0.3f, "islocal", true));
						iTween.ScaleTo(GameObject.Find("InsideBlenderMix"),iTween.Hash("x",1.64f,"y",1.64f,"z",1.64f,"easetype",iTween.EaseType.linear,"time",2,"islocal",true));
						iTween.ShakeScale(GameObject.Find("blender"),iTween.Hash("x",.001f,"y",.001f,"z",.001f,"easetype",iTween.EaseType.punch,"time",2,"islocal",true));
						StartCoroutine ("BlendOff");
						SoundManager.PlaySfx("Button");
						SoundManager.PlaySfx ("Grinder");
						HandHintBlender.SetActive(false);
						Hint[0].SetActive(false);
						b_BlenderCookiesMix=true;
						b_BlendOn=false;
					}
				}
			}
		}
		if(b_BlenderCookiesMix)
		{
				// Mathf.Lerp clamps its factor to 0..1, and Time.time counts from game start, so
				// after the first second of play the spin is 5000 degrees per second.
				GameObject.Find ("CookieMix").transform.Rotate(0,Mathf.Lerp(1000,5000,Time.time)*Time.deltaTime,0);
		}
		if(gyroScope==true)
		{
			// Each frame turns the bowl by -1000 × acceleration.x, clamped to -7..0 degrees. A
			// tilt of 0.005 turns it -5°, and a tilt the other way turns it not at all. Euler z
			// wraps to 0..360, so turning down from 0 passes 359 and reaches the 260–270 window,
			// and steps of at most 7° cannot skip over that 10° window.
			CookiesBowl.transform.Rotate (0, 0, Mathf.Clamp (10f*(Input.acceleration.x)*-100f, -7f, 0),Space.Self);
			if(CookiesBowl.transform.eulerAngles.z>=260f)
			{
				if(CookiesBowl.transform.eulerAngles.z<=270f)
				{
					Debug.Log("Yes it is.");
					StartCoroutine(CameraSwithForBlender());
					iTween.RotateTo (CookiesBowl, iTween.Hash ("z", -95f,"delay",1,"easetype",iTween.EaseType.linear,"time",1f,"oncomplete","CookieBowlBack","oncompletetarget",this.gameObject));
					gyroScope=false;
				}
			}
		}
		if(gyroScopeJug==true)
		{
			// This uses the same scheme as the bowl with the sign reversed, turning at most 1° per
			// frame.
			GameObject.Find("BlenderBody").transform.Rotate (0, 0, -Mathf.Clamp (10f*(Input.acceleration.x)*(100f), 0, 1),Space.Self);
			if(GameObject.Find("BlenderBody").transform.eulerAngles.z>=260f)
			{
				if(GameObject.Find("BlenderBody").transform.eulerAngles.z<=270f)
				{
					Debug.Log("Yes it is jug.");
					iTween.RotateTo (GameObject.Find("BlenderBody"), iTween.Hash ("z", -100f,"delay",1,"easetype",iTween.EaseType.linear,"time",.5f,"oncomplete","PanWithParticale","oncompletetarget",this.gameObject));
					gyroScopeJug = false;
				}
			}
		}
			
	}
		
	public void CookiesHint()
	{
		CookiesBowlhint.SetActive(false);
		Hint [0].SetActive (true);
	}
	public void BlenderHint()
	{
		Hint[0].SetActive(false);
		Hint[1].SetActive(true);
	}

	/// <summary>
	/// The 2 s wait lines up with the 2 s blending tweens started by the OnBlend tap.
	/// </summary>
	IEnumerator BlendOff()
	{
		yield return new WaitForSeconds (2f);
		SoundManager.StopSfx();
		GameObject.Find ("CookieMix").SetActive (false);
		BlenderOff ();
		Hint[0].SetActive(true);
	}
	void BlenderOff()
	{
		b_BlenderCookiesMix = false;
		iTween.MoveTo (GameObject.Find("OnBlend"), iTween.Hash ("z", 73f, "easetype", iTween.EaseType.spring, "time", 0.3f,"islocal",true));
		iTween.MoveTo (GameObject.Find("OffBlend"), iTween.Hash ("z", 64f, "easetype", iTween.EaseType.spring, "time", 0.2f,"islocal",true));
		iTween.MoveTo (GameObject.Find("OffBlend"), iTween.Hash ("delay",0.2f,"z", 73f,"easetype",iTween.EaseType.spring,"time",0.2f,"islocal",true));
		iTween.MoveTo (GameObject.Find("CapBlend"), iTween.Hash ("x", 146f, "y", -176.7f, "easetype", iTween.EaseType.spring, "time", 0.3f, "islocal", true,"oncomplete","SwitchCamera","oncompletetarget",this.gameObject));
		GameObject.Find ("BlenderBody").AddComponent<DragCakes> ();
		// Reparenting InsideBlenderMix makes it move and tilt with BlenderBody when the jug is
		// poured.
		GameObject.Find ("InsideBlenderMix").transform.SetParent(GameObject.Find("BlenderBody").transform);
	}

	IEnumerator CameraSwithForBlender()
	{
		yield return new WaitForSeconds (1f);
		MainCamera.SetActive (false);
		Camera1.SetActive (true);
	}
	public void SwitchCamera()
	{
		Camera1.SetActive (false);
		MainCamera.SetActive (true);
	}

	public void CookiesMoveAndRotate()
	{
		gyroScope=true;
		CookiesBowl.transform.position=new Vector3 (3.493666f, 3.79f, 0f);
		RotationArrow.SetActive (true);
		RotationMobile.SetActive (true);
		Hint[0].SetActive(false);
	}
		
	void CookieBowlBack()
	{
		// Walks from index 18 down to 0, so moving a child out does not shift the indices still to
		// visit. The bowl needs at least 19 children.
		for(int i=18;i>=0;i--)
		{
			CookiesBowl.transform.GetChild(i).SetParent(GameObject.Find("CookieMix").transform);
		}
		iTween.MoveTo (CookiesBowl, iTween.Hash ("x",-21.35f , "y",4f , "delay",1, "easetype", iTween.EaseType.easeInExpo, "time", 0.2f));
		GameObject.Find ("CapBlend").AddComponent<DragCakes> ();
		RotationArrow.SetActive (false);
		RotationMobile.SetActive (false);
	}
	public void CapBlendPlace()
	{
		b_BlendOn=true;
		iTween.MoveTo(GameObject.Find("CapBlend"),iTween.Hash("x",0,"y",0,"z",0,"easetype",iTween.EaseType.easeInExpo,"time",0.3f,"islocal",true));
		HandHintBlender.SetActive (true);
	}
	public void BlendDropInPan()
	{
		GameObject.Find ("BlenderBody").transform.localPosition=new Vector3 (316.4f,187.8f,0f);
		gyroScopeJug=true;
		hintBlendPan.SetActive(true);
	}
	void PanWithParticale()
	{
		hintBlendPan.SetActive(false);
		Hint[1].SetActive(false);
		GameObject.Find ("BlendCookiesPan").GetComponent<ParticleSystem> ().Play ();
		iTween.ScaleTo(GameObject.Find("PanBaseCookies"),iTween.Hash("X",1.13f,"y",0.023f,"z",1.13f,"delay",1,"easetype",iTween.EaseType.linear,"time",2));
		// When the mix has shrunk to zero, BlendBack returns the jug, and the end of its rotation
		// calls ActivityTwoOn.
		iTween.ScaleTo(GameObject.Find("InsideBlenderMix"),iTween.Hash("X",0f,"y",0f,"z",0f,"delay",1,"easetype",iTween.EaseType.linear,"time",2,"oncomplete","BlendBack","oncompletetarget",this.gameObject));
	}
	void BlendBack()
	{
		iTween.RotateTo (GameObject.Find("BlenderBody"), iTween.Hash ("z", 0f,"delay",.2f,"easetype",iTween.EaseType.linear,"time",0.3f,"oncomplete","ActivityTwoOn","oncompletetarget",this.gameObject));
		iTween.MoveTo (GameObject.Find("BlenderBody"), iTween.Hash ("x",-54.90002f , "y",147f , "z",0f , "easetype", iTween.EaseType.easeInExpo, "time", 0.5f,"islocal",true));
		iTween.MoveTo (GameObject.Find("CapBlend"), iTween.Hash ("x",0 , "y",0 , "z",0 , "easetype", iTween.EaseType.easeInExpo, "time", 0.3f,"islocal",true));
	}
	void ActivityTwoOn()
	{
		UIButtonsPanel.SetActive (true);
		sequanceHandle.GetComponent<SequanceHandler> ().SecondButton ();
		AdsHandler.Instance.ShowAdmobInterstitial ();
	}
	public void SecondActivityStarter()
	{
		// ActivityTwo must be on this same GameObject.
		GetComponent<ActivityTwo> ().CameraChangeToHotplate();
		UIButtonsPanel.SetActive (false);
		SoundManager.PlaySfx("Button");
	}
}

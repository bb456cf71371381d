/*
 * Runs the egg, vanilla and soda stage, then starts the spatula mixing stage. vanilaEgg starts the
 * VanilaEgg coroutine, which brings the egg in and turns on gesture handling. Update then counts
 * mouse releases whose GameManager gesture name is "diamond" or "arrow". The first three knock the
 * egg against the bowl, and the next one cracks it. The crack starts a chain of iTween oncomplete
 * callbacks (EggBreakTime, BreakEggBack, VanilaParticle) that ends in the pouring coroutine. That
 * coroutine hands control to the mixing stage. When GameManager.eggGustureCount reaches 15, Update
 * ends mixing and BacktoCam moves the step bar to its third step.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;

public class EggVanila : MonoBehaviour {
	
	public GameObject DailougeBox;
	public Sprite[] textSprits;
	
	public GameObject Maincamera;
	public GameObject OrthoGraphic;
	
	[SerializeField]
	private GameObject Egg;  
	
	[SerializeField]
	private GameObject RawwEgg;  
	
	[SerializeField]
	private GameObject Spectula;  
	
	[SerializeField]
	private GameObject Valinla;
	
	[SerializeField]
	private GameObject Soda;
	
	[SerializeField]
	private GameObject allItems;
	
	[SerializeField]
	private GameObject buttonPanel;
		
	[SerializeField]
	private GameObject gassturePanel;
	
	[SerializeField]
	private UnityEngine.UI.Image arrowImage;
	
	private GestureCapturePoints gs;
	
	[SerializeField]
	private Animation EggRawAnim;
	[SerializeField]
	private Animation EggLAnim;
	[SerializeField]
	private Animation EggRAnim;
	
	[SerializeField]
	private ParticleSystem vanilaPart;
	
	public GameObject sqActive;
  
    /// <summary>
    /// True from the end of VanilaEgg until the egg cracks. Update acts on a gesture only while
    /// both this and processTwoEggArrow are set, and both are cleared on the crack, so gestures
    /// after that are ignored.
    /// </summary>
    bool egghit ;	
	
	/// <summary>
	/// Resets the shared GameManager hit state, so the stage starts at zero hits with gesture
	/// handling off. The raw egg stays hidden until the crack.
	/// </summary>
	void Start () {
		egghit = false ;
	
		GameManager.Instance.processTwoEggArrow=false;
		GameManager.Instance.eggHitcount=0;
		arrowImage.enabled=false;
		RawwEgg.SetActive(false);
	
	}
	
	void Update () {
	
		if(GameManager.Instance.processTwoEggArrow==true && egghit== true)	
		{	
		   if(Input.GetMouseButtonUp (0) && GameManager.Instance.gestureShapName != string.Empty)
		   {	
				// Counts 0, 1 and 2 give three knocks, and after the third the count is 3. The
				// next diamond or arrow release then takes the crack branch. At counts up to 2,
				// any other shape does nothing and is not counted.
				if(GameManager.Instance.eggHitcount<=2)
				{	
				if((GameManager.Instance.gestureShapName == "diamond") || (GameManager.Instance.gestureShapName=="arrow"))
				{
					EggHitBowl();
					GameObject.Find("Egghit").GetComponent<AudioSource>().Play();
					GameManager.Instance.eggHitcount++;
				}	
				}	
				else if((GameManager.Instance.gestureShapName == "diamond") || (GameManager.Instance.gestureShapName=="arrow"))
				{
					arrowImage.enabled=false;
				    gassturePanel.SetActive(false);
				    GameObject.Find("Egghit").GetComponent<AudioSource>().Play();
					iTween.MoveTo(Egg,iTween.Hash("x",0.466f,"y",1.674f,"z",-0.158f,"easetype","spring","time",0.3f));
					iTween.MoveTo(Egg,iTween.Hash("x",0.844f,"y",1.957f,"z",-0.158f,"easetype","spring","time",0.2f,"delay",0.3));
					
					// iTween calls EggBreakTime by name on this object when this last move ends.
					// Renaming that method breaks the chain to the raw egg, the vanilla and the
					// soda.
					iTween.MoveTo (Egg,iTween.Hash("x",0.011f,"y",1.774f,"z",0.010f,"easetype","linear","time",0.3f,"delay",0.4,"oncomplete","EggBreakTime","oncompletetarget",gameObject));
					
					egghit=false;
					
					RawwEgg.SetActive(true);
					GameManager.Instance.processTwoEggArrow=false;
				}				
		   }    
		}
		// processtwo is set at the end of VanilaBottleBack. Clearing it at once stops later frames
		// from entering here and starting BacktoCam a second time.
		if(GameManager.Instance.processtwo==true && GameManager.Instance.eggGustureCount>=15)
		{
		    GameManager.Instance.processtwo = false;
			// Removes the Drag component that VanilaBottleBack added, so the spatula can no longer
			// be dragged.
			Destroy(Spectula.GetComponent<Drag>());
			if(GameObject.Find("MixingSouce").GetComponent<AudioSource>().isPlaying==true)
			{	
			  GameObject.Find("MixingSouce").GetComponent<AudioSource>().Stop();
			}
			
			// The coroutine is started by its string name, so renaming BacktoCam breaks this call
			// without any compile error.
			StartCoroutine("BacktoCam");
		 }
	}
	
	/// <summary>
	/// At 0.5 s it swaps back to the main camera and plays the sound. At 1 s it turns the camera,
	/// shows the buttons, hides the spatula and advances the step bar.
	/// </summary>
	IEnumerator BacktoCam()
	{
		yield return new WaitForSeconds(0.5f);
		
		OrthoGraphic.SetActive(false);
		Maincamera.SetActive(true);
	 
		GameObject.Find("Welldone").GetComponent<AudioSource>().Play();
		
		yield return new WaitForSeconds(0.5f);
		
		Maincamera.GetComponent<Animator>().SetBool("Ratate0",true);
		
		buttonPanel.SetActive(true);
	
		Spectula.SetActive(false);
		
		sqActive.GetComponent<SequanceHandler>().ThirdButton();
	} 
	/// <summary>
	/// Repeats Update's count guard, so a call at a count above 2 moves nothing. The 0.3 s delay
	/// makes the second tween start after the first, which lasts 0.3 s.
	/// </summary>
	void EggHitBowl()
	{
		if(GameManager.Instance.eggHitcount<=2)
		{
			iTween.MoveTo(Egg,iTween.Hash("x",0.466f,"y",1.674f,"z",-0.158f,"easetype","spring","time",0.3f));
			iTween.MoveTo(Egg,iTween.Hash("x",0.844f,"y",1.957f,"z",-0.158f,"easetype","spring","time",0.2f,"delay",0.3));
		}	
	}		
	
	public void vanilaEgg()
	{
		buttonPanel.SetActive(false);
		StartCoroutine(VanilaEgg());
	
	}
	
	
	/// <summary>
	/// The entry tween waits 1 s more and lasts 1 s. On completion it calls appearArrow by name.
	/// Gesture handling is enabled as soon as the tween is queued.
	/// </summary>
	IEnumerator VanilaEgg()
	{
		yield return new WaitForSeconds(1f);
		
		allItems.SetActive(false);
		Maincamera.GetComponent<Animator>().SetBool("Egg1",true);
		// Sprite index 0 is used here, and indices 1, 2 and 3 in VanilaBottleBack, so textSprits
		// needs at least four entries.
		DailougeBox.GetComponent<DailougeClass>().ShowDailouge(textSprits[0],"DailougScaleIn");
		
		GameObject.Find("Sound5").GetComponent<AudioSource>().PlayDelayed(1f);
		
		Egg.SetActive(true);
		 
		iTween.MoveTo(Egg,iTween.Hash("x",0.844f,"y",1.957f,"z",-0.158f,"easetype","linear","delay",1f,"time",1f,"oncomplete","appearArrow","oncompletetarget",gameObject));
		egghit=true;
		GameManager.Instance.processTwoEggArrow=true;
	}
	void appearArrow()
	{
	   arrowImage.enabled=true;
	}	
	/// <summary>
	/// Reached through iTween oncomplete. It plays the shell and raw egg animations, then moves the
	/// object named "RawEgg" with BreakEggBack as its completion.
	/// </summary>
	void EggBreakTime()
	{
		EggLAnim.Play();
		EggRAnim.Play();
		EggRawAnim.Play();
		
		GameObject.Find("EggCrack").GetComponent<AudioSource>().Play();
		iTween.MoveTo(GameObject.Find("RawEgg"),iTween.Hash("x",0.056f,"y",1.478f,"z",-0.226f,"easetype","linear","delay",0.5f,"time",1f,"oncomplete","BreakEggBack","oncompletetarget",gameObject));
	}
	void BreakEggBack()
	{
		// After 1 s the shell slides far along negative x. Its completion then starts the pouring
		// through VanilaParticle.
		iTween.MoveTo(Egg,iTween.Hash("x",-10.056f,"y",1.478f,"z",-0.226f,"easetype","linear","delay",1f,"time",0.5f,"oncomplete","VanilaParticle","oncompletetarget",gameObject));
	
	}
	
	void VanilaParticle()
	{
		StartCoroutine(VanilaBottleBack());
	}	
	
	/// <summary>
	/// The waits add up to 17 s. The vanilla bottle moves in and uncaps, tilts to 75 degrees, pours
	/// for 2 s, then rights itself and leaves toward x -10.634. The soda then moves in, tilts to
	/// 100 degrees, sprays and leaves toward x 10.6. Last, the camera turns and mixing begins.
	/// </summary>
	IEnumerator VanilaBottleBack()
	{
		
		DailougeBox.GetComponent<DailougeClass>().ShowDailouge(textSprits[1],"DailougScaleIn");
		
		GameObject.Find("Sound6").GetComponent<AudioSource>().PlayDelayed(1f);
		
		yield return new WaitForSeconds(1f);
		
		iTween.MoveTo(Valinla,iTween.Hash("x",0.634f,"y",1.813f,"z",-0.074f,"easetype","linear","delay",1.5f,"time",0.5f));
		
		yield return new WaitForSeconds(1f);
		
		Valinla.GetComponentInChildren<Animator>().SetBool("VanilaCap",true);
		
		yield return new WaitForSeconds(2f);
		
		iTween.RotateTo(Valinla,iTween.Hash("z",75f,"easetype",iTween.EaseType.linear,"time",1f));
		yield return new WaitForSeconds(2f);
		
		vanilaPart.Play();
		GameObject.Find("VanilaLiqued").GetComponent<AudioSource>().Play();
		
	    yield return new WaitForSeconds(2f);
		
		iTween.RotateTo(Valinla,iTween.Hash("z",0f,"easetype",iTween.EaseType.linear,"time",0.5f));
		
		iTween.MoveTo(Valinla,iTween.Hash("x",-10.634f,"y",1.813f,"z",-0.074f,"easetype","linear","delay",0.5f,"time",0.5f));
	
		yield return new WaitForSeconds(2f);
	
		DailougeBox.GetComponent<DailougeClass>().ShowDailouge(textSprits[2],"DailougScaleIn");
		
		GameObject.Find("Sound7").GetComponent<AudioSource>().PlayDelayed(1f);
		
		yield return new WaitForSeconds(1f);
		
		iTween.MoveTo(Soda,iTween.Hash("x",0.670f,"y",2.180f,"z",-0.152f,"easetype","linear","time",0.5f));
		
		yield return new WaitForSeconds(1f);
		
		iTween.RotateTo(Soda,iTween.Hash("z",100f,"easetype",iTween.EaseType.linear,"time",0.5f));
		GameObject.Find("SodaParticle").GetComponent<ParticleSystem>().Play();
		
		yield return new WaitForSeconds(1f);
		
		iTween.RotateTo(Soda,iTween.Hash("z",0f,"easetype",iTween.EaseType.linear,"time",0.5f));
		iTween.MoveTo(Soda,iTween.Hash("x",10.6f,"y",1.813f,"z",-0.074f,"easetype","linear","delay",0.5f,"time",1f));
		yield return new WaitForSeconds(2f);
		
		Maincamera.GetComponent<Animator>().SetBool("Egg90Deg",true);
		
		yield return new WaitForSeconds(1f);
	
		// Hands over to mixing. The spatula is shown and made draggable, and the orthographic
		// camera replaces the main one. Setting processtwo lets Update watch eggGustureCount.
		Spectula.SetActive(true);
		Maincamera.SetActive(false);
	
		OrthoGraphic.SetActive(true);
		
		GameManager.Instance.processtwo = true;
		
		GameManager.Instance.gestureCount = 0;
		
		Spectula.AddComponent<Drag>();
		
		DailougeBox.GetComponent<DailougeClass>().ShowDailouge(textSprits[3],"DailougScaleIn");
		
		GameObject.Find("Sound8").GetComponent<AudioSource>().PlayDelayed(1f);
	}
}

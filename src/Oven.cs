/*
 * Runs the oven stage in two phases. OvensBtn switches to the orthographic camera, and ArrowSwitch
 * enables the tap phase 4 s later. In that phase Update raycasts taps to open the oven, and a
 * Plate tap slides the tray in and closes the door through OvenDoorClose. ArrowHandSwitch then
 * starts the hold phase, where pressing the knob winds it up until RotateBack starts baking.
 * BakeCookies swaps in the baked tray, returns to the main camera and moves the step bar to its
 * fifth step.
 */
using UnityEngine;
using System.Collections;

public class Oven : MonoBehaviour {
	
	public GameObject DailougeBox;
	public Sprite[] textSprits;
	
	public GameObject OvenMechine;
	public Animator OvenMechineAnim;
	
	public GameObject AllAssets;
	
	public GameObject Maincamera;
	
	public GameObject OrthoGraphic;
	
	public GameObject ButtonPanel;
	
	public GameObject GestureRe;
	
	public GameObject Tray;
	public GameObject BakeTray;
	
	public GameObject OvenBtnRotate;
	
	public ParticleSystem FireLight;
	
	public GameObject rawEgg;
	public GameObject bigBowl;
	
	public UnityEngine.UI.Image ovenArrow;
	public UnityEngine.UI.Image TrayArrow;
	
	public UnityEngine.UI.Image ButtonPressHint;
	
	public GameObject sqActive;
	
	/// <summary>
	/// buttonCount counts frames on which the held press is over the knob. rotationValue is the
	/// knob angle added so far, in 15 degree steps.
	/// </summary>
	int buttonCount;
 	int rotationValue;
	/// <summary>
	/// buttonActive covers the tap phase. ArrowSwitch sets it and a Plate tap clears it.
	/// rotationActive covers the hold phase. ArrowHandSwitch sets it and it is cleared when the
	/// knob reaches its end.
	/// </summary>
	bool buttonActive;
	bool rotationActive;
	
	void Start () {
	 	
		buttonActive = false;
		rotationActive = false;
		buttonCount = 0;
		rotationValue = 0;
		BakeTray.SetActive(false);
		ovenArrow.enabled=false;
		TrayArrow.enabled=false;
		ButtonPressHint.enabled=false;
	}
	
	
	void Update () {
		// GetMouseButtonDown fires once per tap. The ray comes from the orthographic camera
		// because the main camera is off in this stage, and it reaches 100 units.
		if (buttonActive == true && Input.GetMouseButtonDown(0))
		{
			
			Ray ray;
			
			ray = OrthoGraphic.GetComponent<Camera>().ScreenPointToRay(Input.mousePosition);
			
			RaycastHit hit;
			
			if(Physics.Raycast(ray,out hit, 100))
			{	
			  if(hit.transform.tag == "Oven")
			  {	
				  OvenMechineAnim.SetBool("OvenAnim",true);
				   
				  iTween.MoveTo(Tray,iTween.Hash("x",3.13f,"y",2.6f,"z",-2.28f,"easetype",iTween.EaseType.easeOutSine,"delay",1f,"time",0.5f));
				 
				  ovenArrow.enabled=false;
				  
				  TrayArrow.enabled=true;
				  TrayArrow.GetComponent<Animator>().enabled=true;
				  GameObject.Find("Oven1").GetComponent<AudioSource>().Play();
				  
			  }  
			  else if(hit.transform.tag=="Plate")
			  {
			    if(buttonActive==true)
				{
				 // The tray slides in over 1 s, then iTween calls OvenDoorClose by name.
				 iTween.MoveTo(Tray,iTween.Hash("x",3.26f,"y",1.56f,"z",0.0f,"easetype",iTween.EaseType.easeOutSine,"time",1f,"oncomplete","OvenDoorClose","oncompletetarget",gameObject));
				}
			    buttonActive =	false;
				
				TrayArrow.enabled=false;
			  }
			}
		}
		// GetMouseButton is true on every held frame, so the count keeps rising while the press
		// stays over the knob.
		if(rotationActive == true && Input.GetMouseButton(0))
		{
		   
		    Ray ray;
		   
			ray = OrthoGraphic.GetComponent<Camera>().ScreenPointToRay(Input.mousePosition);
		   
			RaycastHit hit;
		   
			if(Physics.Raycast(ray,out hit,100))
			{
			     if(hit.transform.tag=="OvenBtn")
				 {	
				     buttonCount ++;
					 // Every fifth frame adds 15. Steps 1 to 10 reach 150 and each turns the knob
					 // 15 degrees. Step 11 (frame 55) reaches 165 and ends the hold phase.
					 if(buttonCount %5 == 0)
					 {
					   rotationValue += 15 ;
						  if(rotationValue < 165)
						  {
						      OvenBtnRotate.transform.Rotate(Vector3.left,15);
						      
						      GameObject.Find("OvenTimer").GetComponent<AudioSource>().Play();
						  }
						  else
						  {
						     rotationActive = false;
							 
							 RotateBack();
						     ButtonPressHint.enabled=false;
						     ButtonPressHint.GetComponent<Animator>().enabled=false;
						      GameObject.Find("OvenTimer").GetComponent<AudioSource>().Stop();
						  }
					  }
				  }
			   }
		   }
	}
	
	
	/// <summary>
	/// Starts the oven stage. It swaps cameras and hides the scene, the button panel and the
	/// gesture object. Taps are accepted only after ArrowSwitch's 4 s wait.
	/// </summary>
	public void OvensBtn()
	{
	   
	   Maincamera.SetActive(false);
	   OrthoGraphic.SetActive(true);
	   
	   AllAssets.SetActive(false);
	 
	   ButtonPanel.SetActive(false);
	   
	   GestureRe.SetActive(false);
	  
	   OvenMechineAnim.SetBool("OvenAnim",false);
	   
	   StartCoroutine(ArrowSwitch());
		
	   DailougeBox.GetComponent<DailougeClass>().ShowDailouge(textSprits[0],"DailougScaleIn");
	   GameObject.Find("Sound11").GetComponent<AudioSource>().Play();
	   
	   OrthoGraphic.GetComponent<Animator>().SetBool("OvenCam",true);
	 
	 }  
   
   IEnumerator ArrowSwitch()
   {
       yield return new WaitForSeconds(4f);
	   ovenArrow.enabled=true;
	   
	   buttonActive = true;
	   
	   // Overlay mode is used while the orthographic camera is active. BakeCookies puts the canvas
	   // back in camera space at the end.
	   GameObject.Find("Canvas").GetComponent<Canvas>().renderMode = RenderMode.ScreenSpaceOverlay;
	   ovenArrow.GetComponent<Animator>().enabled=true;
   }
   
	void OvenDoorClose()
	{
	
	   OvenMechineAnim.SetBool("OvenClose",true);
	   
	   StartCoroutine(ArrowHandSwitch());		
   }	
   
   IEnumerator ArrowHandSwitch()
   {	
       // Knob input opens 3 s after the door-close animation is triggered.
       yield return new WaitForSeconds(3f);
	   rotationActive = true;
	   
	   ButtonPressHint.enabled=true;
	   ButtonPressHint.GetComponent<Animator>().enabled=true;
   }	
   void RotateBack()
	{        
		FireLight.Play();
		
    	// The knob returns to 180 degrees over 10 s. This matches the first two waits of
    	// BakeCookies (7 + 3 s), after which the baking sound stops.
    	iTween.RotateTo(OvenBtnRotate,iTween.Hash("x",180f,"time",10f,"easetype",iTween.EaseType.linear));
		
		StartCoroutine("BakeCookies");
		
	}	
	
	/// <summary>
	/// Trays swap at 7 s, the second door opens at 10 s, and the baked tray is presented at 13 s.
	/// The camera transition starts at 16 s, and the main camera and step bar return at 19 s.
	/// </summary>
	IEnumerator BakeCookies() 
	{
	  GameObject.Find("Ovenprocess").GetComponent<AudioSource>().Play();
	
	  yield return new WaitForSeconds(7f);
	    Tray.SetActive(false);
		BakeTray.SetActive(true);
		rawEgg.SetActive(false);
		bigBowl.SetActive(false);
		
	  yield return new WaitForSeconds(3f);
	   
	   GameObject.Find("Ovenprocess").GetComponent<AudioSource>().Stop();
	   
	   OvenMechineAnim.SetBool("SecondDoor",true);
	   
	   GameObject.Find("OvenComplete").GetComponent<AudioSource>().Play();
	   
	  yield return new WaitForSeconds(3f);
	  
	  iTween.MoveTo(BakeTray,iTween.Hash("x",3.2f,"y",2f,"z",-2.28f,"easetype",iTween.EaseType.linear,"time",2f));
	  iTween.RotateTo(BakeTray,iTween.Hash("x",335f,"easetype",iTween.EaseType.linear,"time",2f)); 
	  // The scale grows to 9 with an elastic ease over the same 2 s as the move and tilt.
	  iTween.ScaleTo(BakeTray,iTween.Hash("x",9f,"y",9f,"z",9f,"easetype",iTween.EaseType.easeOutElastic,"time",2f));
	  
	  yield return new WaitForSeconds(3f);
	  
	  OrthoGraphic.GetComponent<Animator>().SetBool("BackCamTrans",true);
	    
	  // The baked tray is snapped to its final spot once the camera transition has started.
	  BakeTray.transform.position = new Vector3(0,1.40f,0);
	  
	  iTween.RotateTo(BakeTray,iTween.Hash("x",0f,"easetype",iTween.EaseType.linear,"time",0.1f));
	 
	  BakeTray.transform.Rotate(Vector3.zero);
	  
	  yield return new WaitForSeconds(3f);
	  
	  OrthoGraphic.SetActive(false);
	  Maincamera.SetActive(true);
	
      ButtonPanel.SetActive(true);
	  
	  GameObject.Find("Fantastic").GetComponent<AudioSource>().Play();
	  
	  // Puts the canvas back in camera space, pointed at the main camera, now that the orthographic
	  // one is off.
	  GameObject.Find("Canvas").GetComponent<Canvas>().renderMode = RenderMode.ScreenSpaceCamera;
	  GameObject.Find("Canvas").GetComponent<Canvas>().worldCamera=Maincamera.GetComponent<Camera>();
	  
	  sqActive.GetComponent<SequanceHandler>().FifthButton();
	} 
	
	
}

/*
 * Runs the butter-and-sugar step as a timed chain and coordinates with the rest of the game
 * through GameManager.Instance flags. Start plays two opening dialogues and then shows the
 * buttons. ButterCameraClick runs ButterAdded, whose iTween callbacks lead to RotateBowl, then
 * RotateSugerBowl, then SugerParticle. SugerParticle makes the spatula draggable and switches to
 * the orthographic camera for mixing. Update waits for MixtureComplete, then ends mixing through
 * BacktoCam, which returns to the main camera and advances the sequence panel.
 */
using UnityEngine;
using System.Collections;
using UnityEngine.UI;

public class ButterMixing : MonoBehaviour {
	public GameObject MainCam;
	public GameObject OrthoCam;
  
	public GameObject allItems;

    public GameObject ButterBowel;
    public GameObject SugerBowel;
    public GameObject BowlLayer;

	[SerializeField]GameObject spatula;
	[SerializeField]GameObject butterLayer;
    public GameObject SpatulaMove;
    public Image shapePanel;

	/// <summary>
	/// Set once the completion branch in Update has run, so the teardown and BacktoCam start only
	/// once while MixtureComplete stays true.
	/// </summary>
	bool StopConditionSpatula;
	public GameObject butterItem;
    public GameObject buttonPanel;

    public GameObject sqActive;                    //REFERENCE FOR SEQUENCE PANEL


    public GameObject DailougeBox;               // Diologue Box for showing sprites
    /// <summary>
    /// Indexed 0 to 3 in this class, so it needs at least four sprites: 0 and 1 open the scene, 2
    /// follows the button click, 3 gives the spatula direction.
    /// </summary>
    public Sprite[] textSprits;

	// Use this for initialization
	void Start () {
		ButterBowel.SetActive (false);
		SugerBowel.SetActive (false);
		StopConditionSpatula = false;
        GameManager.Instance.rotationActive = false;               // to rotate
        shapePanel.enabled = false;

		spatula.SetActive (false);                                            // filse to false in begining
		GameManager.Instance.processOne = false;
        //UNLOCK LOCK LOGIC
        buttonPanel.SetActive(false);
        sqActive.GetComponent<SequanceHandler>().FirstButton();

        // The buttons stay hidden until CustomStart has played both opening dialogues, about ten
        // seconds in.
        StartCoroutine(CustomStart());
	}

    IEnumerator CustomStart()
    {
        DailougeBox.GetComponent<DailougeClass>().ShowDailouge(textSprits[0], "DailougScaleIn");
        GameObject.Find("Sound1").GetComponent<AudioSource>().PlayDelayed(1);
        // Each five-second wait gives one dialogue and its sound time to play before the next one
        // starts.
        yield return new WaitForSeconds(5);
        GameObject.Find("Sound2").GetComponent<AudioSource>().PlayDelayed(1);
        DailougeBox.GetComponent<DailougeClass>().ShowDailouge(textSprits[1], "DailougScaleIn");
        yield return new WaitForSeconds(5);
        buttonPanel.SetActive(true);
    }
    
	public void LayerVisible()
	{
		butterItem.SetActive (false);
        
        // Mathf.Lerp clamps t to the range 0 to 1, so t = 4 yields the end values and the scale is
        // set straight to (24.40081, 1.2, 24.40081).
        butterLayer.transform.localScale = new Vector3(Mathf.Lerp(24.0f , 24.40081f,  4), Mathf.Lerp(0.0f,  1.2f,4), Mathf.Lerp(0.0f, 24.40081f,  4));
        butterLayer.SetActive(true);
        
        shapePanel.enabled = true;
	}

	// Update is called once per frame
	void Update () {
		if (GameManager.Instance.MixtureComplete &&!StopConditionSpatula) {
			// Removing Drag stops the player from moving the spatula once mixing is done.
			Destroy (SpatulaMove.GetComponent<Drag> ());  //DESTROY TOUCH FOR MOVING SPATULA
            if (GameObject.Find("MixingSouce").GetComponent<AudioSource>().isPlaying)
            {
                GameObject.Find("MixingSouce").GetComponent<AudioSource>().Stop();
            }
            StartCoroutine("BacktoCam");
            shapePanel.enabled = false;
            StopConditionSpatula = true;           
        }

        if (Input.GetKey(KeyCode.Escape))
        {
            // Escape returns to scene 0 and clears the shared GameManager state.
            Application.LoadLevel(0);
            GameManager.Instance.Reset();
        }
	}

    /// <summary>
    /// Waits 0.5 s and swaps back to the main camera. After another 0.5 s it praises the player,
    /// turns the camera with Ratate0, restores the buttons, clears processOne and advances the
    /// sequence panel.
    /// </summary>
    IEnumerator BacktoCam()
    {
        yield return new WaitForSeconds(0.5f);    
        OrthoCam.SetActive(false);
        MainCam.SetActive(true);
        yield return new WaitForSeconds(0.5f);
        GameObject.Find("VeryGood").GetComponent<AudioSource>().Play();
        MainCam.GetComponent<Animator>().SetBool("Ratate0", true);
        spatula.SetActive(false);
        buttonPanel.SetActive(true);
        // The canvas must render through the active camera, so it is pointed back at MainCam here,
        // as SugerParticle pointed it at OrthoCam.
        GameObject.Find("Canvas").GetComponent<Canvas>().worldCamera = MainCam.GetComponent<Camera>();
        GameManager.Instance.processOne = false;
        sqActive.GetComponent<SequanceHandler>().SecondButton();
    }
	/// <summary>
	/// Entry point for the butter button. Hiding buttonPanel blocks a second click while the chain
	/// runs.
	/// </summary>
	public void ButterCameraClick()
	{
        DailougeBox.GetComponent<DailougeClass>().ShowDailouge(textSprits[2], "DailougScaleIn");
        GameObject.Find("Sound3").GetComponent<AudioSource>().Play();
        buttonPanel.SetActive(false);
		StartCoroutine (ButterAdded ());
	}
    
	IEnumerator ButterAdded()
	{
        yield return new WaitForSeconds(3f);
		allItems.SetActive (false);          //FALSE ALL ITEMS 
		MainCam.GetComponent<Animator>().SetBool("Ratate0", false);
        MainCam.GetComponent<Animator>().SetBool("Rotate45", true);   //STRAIGHTEN CAMERA TO PLACE BOWL
        ButterBowel.SetActive (true);
		spatula.SetActive (false);
        // Butter_Bowl starts after a 2 s delay and moves for 1 s, so the 3 s wait below lets it
        // arrive before it tips.
        iTween.MoveTo(GameObject.Find("Butter_Bowl"), iTween.Hash("x", 0.670f, "y",2.18f, "z",-0.158f, "easetype", iTween.EaseType.linear,"delay",2f,"time",1f));
        yield return new WaitForSeconds(3f);
        // iTween calls RotateBowl by name on this object when the tilt ends, so renaming that
        // method breaks the chain.
        iTween.RotateTo(GameObject.Find("Butter_Bowl"), iTween.Hash("z", 90f, "time", 0.5f, "easetype", "spring","oncomplete","RotateBowl","oncompletetarget",this.gameObject));      
	}

    void RotateBowl()
    {
        // Reparenting keeps the butter in EmptyBowlBig when Butter_Bowl is moved away below.
        GameObject.Find("butter").transform.parent = GameObject.Find("EmptyBowlBig").transform;
        SugerBowel.SetActive(true);
        iTween.RotateTo(GameObject.Find("Butter_Bowl"), iTween.Hash("z",0f, "time",0.5f, "easetype","linear","delay",1f));
        iTween.MoveTo(GameObject.Find("Butter_Bowl"), iTween.Hash("x", 12.6700f, "y", 1.7300f, "z", 0.142000f, "easetype", "spring", "delay", 1.5f, "time", 0.5f));
        // The delays stagger the moves. The butter bowl tilts back at 1 s and leaves at 1.5 s,
        // then the sugar bowl arrives between 2.5 s and 3 s, and RotateSugerBowl runs.
        iTween.MoveTo(GameObject.Find("Sugar_Bowl"), iTween.Hash("x", 0.670f, "y", 2.18f, "z", -0.152f, "easetype", "spring", "delay", 2.5f, "time", 0.5f,"oncomplete","RotateSugerBowl","oncompletetarget",this.gameObject));
  
    }
    void RotateSugerBowl()
    {
        iTween.RotateTo(GameObject.Find("Sugar_Bowl"), iTween.Hash("z",110f, "time",0.5f, "easetype","linear"));
        // SugerParticle waits 1 s, so the particles start once the bowl has reached its 110 degree
        // tilt.
        StartCoroutine("SugerParticle");
        GameObject.Find("sugar_pouring").GetComponent<AudioSource>().PlayDelayed(1);
        iTween.RotateTo(GameObject.Find("Sugar_Bowl"), iTween.Hash("z", 0f, "time", 0.5f, "easetype", "linear", "delay", 1f));
        // SpatulaMove is levelled at 2 s, before the sugar bowl leaves at 2.1 s and before Drag is
        // added in SugerParticle.
        iTween.RotateTo(SpatulaMove, iTween.Hash("x", 0f, "z", 0f, "time", 0.5f, "easetype", "linear", "delay", 2f));
        iTween.MoveTo(GameObject.Find("Sugar_Bowl"), iTween.Hash("x", 12.6700f, "y",1.73, "z", 0.142000f, "easetype", "spring", "delay", 2.1f, "time", 0.5f));
        
    }
    IEnumerator SugerParticle()
    {
        yield return new WaitForSeconds(1f);
        GameObject.Find("SugerPart").GetComponent<ParticleSystem>().Play();
        MainCam.GetComponent<Animator>().SetBool("Rotate45", false);
        MainCam.GetComponent<Animator>().SetBool("Rotate90", true);    //STRIGHTEN BOWL TO SPATULA TOUCH
        yield return new WaitForSeconds(1.5f);                         

        // Drag is added only here and destroyed in Update, so the spatula can be dragged only
        // between this point and MixtureComplete.
        SpatulaMove.AddComponent<Drag>();                             //ADD TOUCH MOVEMENT
        GameManager.Instance.rotationActive = true;                    //CONFIRM CORRECT ROTATION
        DailougeBox.GetComponent<DailougeClass>().ShowDailouge(textSprits[3], "DailougScaleIn");    //DAILOUGE BOX FOR DIRECTION         
        GameObject.Find("Sound4").GetComponent<AudioSource>().PlayDelayed(1);
        yield return new WaitForSeconds(3f);

        // After the direction dialogue, the butter layer and shape panel appear, the orthographic
        // camera takes over, and processOne marks the mixing phase.
        LayerVisible();                                                           //check for adding layer
		MainCam.SetActive (false);
		OrthoCam.SetActive (true);
        GameObject.Find("Canvas").GetComponent<Canvas>().worldCamera = OrthoCam.GetComponent<Camera>();
        GameObject.Find("Canvas").GetComponent<Canvas>().planeDistance = 1.6f;
        GameManager.Instance.processOne = true;
        spatula.SetActive(true);
	}
}

/*
 * Runs the cream topping step. The player picks a flavour, then holds the mouse on the whipping
 * bag to grow six cream pieces one after another, and the bag moves to the next spot after each.
 * FirstCam shows the flavour panel. FlavourSelection sets the cream material and the shared
 * colorSelect, resets the stage and turns on input, and Update then drives the stage machine while
 * the button is held. After the sixth piece the bag moves away and iTween calls BagReturn, which
 * shows the next dialogue, closes buttons and shows an advert.
 */
using UnityEngine;

public class Topping : MonoBehaviour {

    /// <summary>
    /// Stages in order. Each cookieN stage grows cream[N-1], and complete ends the piping.
    /// </summary>
    enum CookiesType
    {
        cookie1,
        cookie2,
        cookie3,
        cookie4,
        cookie5,
        cookie6,
        complete
    }

    public GameObject DailougeBox;
    public Sprite[] textSprits;
    public GameObject Allitems;
    public GameObject whipeBag;
    /// <summary>
    /// The six pieces that grow in turn. Update indexes 0 to 5, and FlavourSelection recolours all
    /// of them.
    /// </summary>
    public GameObject[] cream;
    /// <summary>
    /// Indexed by flavour: 0 Mango, 1 Strawberry, 2 Orange, 3 Chocolate. CreamParticle uses the
    /// same order.
    /// </summary>
    public Material[] creamMaterial;
    public GameObject _creamMaterial;
    public GameObject MainCamera;
    public GameObject FlavourPanel;
    public GameObject ButtonPanel;

    /// <summary>
    /// Current growth of the piece being piped, up to 1. It starts at 0.01 and is reset to 0 when a
    /// piece finishes.
    /// </summary>
    float scale = 0.01f;

    public ParticleSystem[] CreamParticle;

    /// <summary>
    /// CareamBag turns on piping input for the whole step. CareamBtn is true while a press that
    /// began on the bag is held.
    /// </summary>
    bool CareamBag;
    bool CareamBtn;

    public GameObject sqActive;
    CookiesType cookies = CookiesType.cookie1;
	// Use this for initialization
	void Start () {
        FlavourPanel.SetActive(false);
	}
	
	// Update is called once per frame
	void Update () {
        if (CareamBag == true)
        {
            // Only a press whose ray hits the object named Whipping Bag within 100 units starts
            // piping.
            if (Input.GetMouseButtonDown(0))
            {
                Ray ray = Camera.main.ScreenPointToRay(Input.mousePosition);
                RaycastHit hit;
                if (Physics.Raycast(ray, out hit, 100))
                {

                    if (hit.transform.name == "Whipping Bag")
                    {
                        CareamBtn = true;
                        // The flavour picks the particle system. An unknown name plays none but
                        // still lets the cream grow.
                        if (GameManager.Instance.colorSelect == "Mango")
                        {
                            CreamParticle[0].Play();
                        }
                        else if (GameManager.Instance.colorSelect == "Strawberry")
                        {
                            CreamParticle[1].Play();
                        }
                        else if (GameManager.Instance.colorSelect == "Orange")
                        {
                            CreamParticle[2].Play();
                        }
                        else if (GameManager.Instance.colorSelect == "Chocolate")
                        {
                            CreamParticle[3].Play();
                        }
                    }
                }
            }
            // Releasing stops growth but keeps scale and the stage, so the next press on the bag
            // carries on where it left off.
            if (Input.GetMouseButtonUp(0))
            {
                CareamBtn = false;
            }

            if (CareamBtn == true)
            {
                if (cookies == CookiesType.cookie1)
                {
                    // Each held frame adds 0.01, so a piece takes about 100 frames to grow from 0
                    // to full size.
                    if (scale < 1)
                    {
                        scale += 0.01f;
                        iTween.ScaleUpdate(cream[0], iTween.Hash("x",scale,"y",scale, "z",scale, "easetype", iTween.EaseType.easeInOutSine));
                    }
                    else
                    {
                        // Once the piece is full, the bag bounces to the next piece's spot and the
                        // next stage starts at scale 0.
                        iTween.MoveTo(whipeBag, iTween.Hash("x", 0.291f, "y", 1.621f, "z", -0.131f, "easetype", iTween.EaseType.easeOutBounce, "time", 0.3f, "delay", 0.2));
                        cookies = CookiesType.cookie2;
                        scale = 0;
                    }
                }
                else if (cookies == CookiesType.cookie2)
                {
                    if (scale < 1)
                    {
                        scale += 0.01f;
                        iTween.ScaleUpdate(cream[1], iTween.Hash("x", scale, "y", scale, "z", scale, "easetype", iTween.EaseType.easeInOutSine));
                    }
                    else
                    {
                        iTween.MoveTo(whipeBag, iTween.Hash("x", 0.029f, "y", 1.621f, "z", 0.132f, "easetype", iTween.EaseType.easeOutBounce, "time", 0.3f, "delay", 0.2));
                        cookies = CookiesType.cookie3;
                        scale = 0;
                    }
                }
                else if (cookies == CookiesType.cookie3)
                {
                    if (scale < 1)
                    {
                        scale += 0.01f;
                        iTween.ScaleUpdate(cream[2], iTween.Hash("x", scale, "y", scale, "z", scale, "easetype", iTween.EaseType.easeInOutSine));
                    }
                    else
                    {
                        iTween.MoveTo(whipeBag, iTween.Hash("x", 0.029f, "y", 1.621f, "z", -0.105f, "easetype", iTween.EaseType.easeOutBounce, "time", 0.3f, "delay", 0.2));
                        cookies = CookiesType.cookie4;
                        scale = 0;
                    }
                }
                else if (cookies == CookiesType.cookie4)
                {
                    if (scale < 1)
                    {
                        scale += 0.01f;
                        iTween.ScaleUpdate(cream[3], iTween.Hash("x", scale, "y", scale, "z", scale, "easetype", iTween.EaseType.easeInOutSine));
                    }
                    else
                    {
                        iTween.MoveTo(whipeBag, iTween.Hash("x", -0.217f, "y", 1.621f, "z", 0.154f, "easetype", iTween.EaseType.easeOutBounce, "time", 0.3f, "delay", 0.2));
                        cookies = CookiesType.cookie5;
                        scale = 0;
                    }
                }
                else if (cookies == CookiesType.cookie5)
                {
                    if (scale < 1)
                    {
                        scale += 0.01f;
                        iTween.ScaleUpdate(cream[4], iTween.Hash("x", scale, "y", scale, "z", scale, "easetype", iTween.EaseType.easeInOutSine));
                    }
                    else
                    {
                        iTween.MoveTo(whipeBag, iTween.Hash("x", -0.216f, "y", 1.621f, "z", -0.122f, "easetype", iTween.EaseType.easeOutBounce, "time", 0.3f, "delay", 0.2));
                        cookies = CookiesType.cookie6;
                        scale = 0;
                    }
                }
                else if (cookies == CookiesType.cookie6)
                {
                    if (scale < 1)
                    {
                        scale += 0.01f;
                        iTween.ScaleUpdate(cream[5], iTween.Hash("x", scale, "y", scale, "z", scale, "easetype", iTween.EaseType.easeInOutSine));
                    }
                    else
                    {
                        // After the sixth piece the bag is sent far out of view instead of to
                        // another piece.
                        iTween.MoveTo(whipeBag, iTween.Hash("x", -10.187f, "y", 1.621f, "z", 10.154f, "easetype", iTween.EaseType.easeOutBounce, "time", 0.3f, "delay", 0.2));
                        cookies = CookiesType.complete;
                        scale = 0;
                    }
                }
                else if (cookies == CookiesType.complete)
                {
                    // In the complete stage input is turned off so this runs once, and when the
                    // bag's move ends it calls BagReturn on this object.
                    CareamBag = false;
                    iTween.MoveTo(whipeBag, iTween.Hash("x", -10.187f, "y", 1.621f, "z", 10.154f, "easetype", iTween.EaseType.easeOutBounce, "time", 0.3f, "delay", 0.4, "oncomplete", "BagReturn", "oncompletetarget", this.gameObject));
                }
            }
        }
	}

    /// <summary>
    /// Called by iTween when the final bag move ends.
    /// </summary>
    void BagReturn()
    {
        MainCamera.GetComponent<Animator>().SetBool("ShowToping", true);
        DailougeBox.GetComponent<DailougeClass>().ShowDailouge(textSprits[1],"DailougScaleIn");

        GameObject.Find("Sound13").GetComponent<AudioSource>().Play();

        sqActive.GetComponent<SequanceHandler>().CloseAllButton();

       // Uses Unity Ads to show an advert at the end of the step.
       UnityEngine.Advertisements.Advertisement.Show();
    }
    /// <summary>
    /// Opens the flavour choice, which FlavourSelection closes again.
    /// </summary>
    public void FirstCam()
    {
        DailougeBox.GetComponent<DailougeClass>().ShowDailouge(textSprits[0], "DailougScaleIn");
        GameObject.Find("Sound12").GetComponent<AudioSource>().Play();
        FlavourPanel.SetActive(true); 
        ButtonPanel.SetActive(false);
    }

    /// <summary>
    /// The name must match one of the four cases exactly. Any other name is still stored in
    /// colorSelect but leaves the cream materials as they were.
    /// </summary>
    public void FlavourSelection(string name)
    {
        GameManager.Instance.colorSelect = name;
        switch (name)
        {
            case "Mango":
                for (int i = 0; i < cream.Length; i++)
                {
                    cream[i].GetComponent<Renderer>().material = creamMaterial[0];
                }
                break;
            case "Strawberry":
                for (int i = 0; i < cream.Length; i++)
                {
                    cream[i].GetComponent<Renderer>().material = creamMaterial[1];
                }
                break;
            case "Orange":
                for (int i = 0; i < cream.Length; i++)
                {
                    cream[i].GetComponent<Renderer>().material = creamMaterial[2];
                }
                break;
            case "Chocolate":
                for (int i = 0; i < cream.Length; i++)
                {
                    cream[i].GetComponent<Renderer>().material = creamMaterial[3];
                }
                break;
        }
        // Starts the piping again from the first piece.
        cookies = CookiesType.cookie1;
        iTween.MoveTo(whipeBag, iTween.Hash("x", 0.253f, "y", 1.594f, "z", 0.094f, "easetype", iTween.EaseType.easeInOutQuad, "time", 0.3f, "delay", 0.4));
        // Turns on the input that Update reads, after the bag is sent toward its first spot.
        CareamBag = true;
        MainCamera.GetComponent<Animator>().SetBool("TopingTop", true);
        FlavourPanel.SetActive(false);
    }
}

/*
 * Runs the cube step, in which a spoon scoops six cubes from a bowl onto a tray, one per
 * recognised gesture. CubeBtn starts the camera animation and, after a wait, moves the spoon and
 * tray into place. The tray tween's callback, showArrow, opens input by setting arrowHit and
 * GameManager's processThree. Update turns each accepted gesture into one TakingCube run, and the
 * sixth run calls ShowTray, which closes the step and advances the sequence panel.
 */
using UnityEngine;
using System.Collections;
using UnityEngine.UI;
using UnityEngine.Advertisements;

public class CubeExtract : MonoBehaviour {

    public GameObject DailougeBox;               // Diologue Box for showing sprites
    /// <summary>
    /// Needs at least two sprites: 0 for the button press and 1 for the gesture prompt.
    /// </summary>
    public Sprite[] textSprits; 

    public GameObject Maincamera;
    public GameObject OrthoGraphic;
   
    public GameObject Spon;

    public GameObject allItems;                     //allitems

    public GameObject buttonPanel;

    public GameObject Tray;
    public Image ArrowImage;
    public GameObject gassturePanel;
    /// <summary>
    /// True only while a scoop may start. It is false during each TakingCube run and after the
    /// sixth cube.
    /// </summary>
    bool arrowHit;

    /// <summary>
    /// Must hold at least six cubes. cubeCount picks the next one and rises by one per finished
    /// scoop.
    /// </summary>
    public GameObject[] cubes;                      // assing diff cubes
    int cubeCount;

    public GameObject sqActive;
  
    // Use this for initialization
    void Start()
    {
        GameManager.Instance.cubeSwipecount = 0;
        cubeCount = 0;
        ArrowImage.enabled = false;
        if (Advertisement.isSupported)
        {
            Advertisement.Initialize("YOUR_GAME_ID");
        }

    }

    // Update is called once per frame
    void Update()
    {
        // A scoop starts only when processThree is set, no scoop is running, the mouse button is
        // released, and the stored gesture is "diamond" or "arrow". cubeSwipecount caps accepted
        // gestures at six.
        if (GameManager.Instance.processThree)
        {
            if (arrowHit)
            {
                if (Input.GetMouseButtonUp(0))
                {
                    if (GameManager.Instance.gestureShapName != string.Empty)
                    {
                        if (GameManager.Instance.cubeSwipecount < 6)
                        {
                            if (GameManager.Instance.gestureShapName == "diamond" || GameManager.Instance.gestureShapName == "arrow")
                            {
                                TakeScobFromBowl();
                                GameManager.Instance.cubeSwipecount++;
                            }
                        }
                    }
                }
            }
        }
    }

    void TakeScobFromBowl()
    {
        iTween.MoveTo(Spon, iTween.Hash("x", 0.48f, "y",1.661f, "z", 0.061544f, "easetype", "spring", "time", 0.2f));   //MOVE TO BOWLE
        // Cleared before the coroutine starts, so releases during the animation are ignored.
        arrowHit = false; 
        StartCoroutine("TakingCube");
     
    }

    IEnumerator TakingCube()
    {
        yield return new WaitForSeconds(.2f);
        iTween.MoveTo(Spon, iTween.Hash("x", 0.22f, "y", 1.68f, "z", 0.061544f, "easetype", iTween.EaseType.linear, "time", 0.3f));   //TakingCubeFromBowl
        // The current cube scales up to 1 as the spoon reaches into the bowl, so it appears on the
        // spoon.
        iTween.ScaleTo(cubes[cubeCount], iTween.Hash("x", 1f, "y", 1f, "z", 1f, "easetype", "spring", "time", 0.3f));
        yield return new WaitForSeconds(0.5f);
        iTween.MoveTo(Spon, iTween.Hash("x", 0.114f,"y", 2.055f, "z", 0.061544f, "easetype","spring", "time",0.5f));     //Move up
        yield return new WaitForSeconds(0.5f);                                                                      //wait for taking cube from bowel
      
        iTween.MoveTo(Spon, iTween.Hash("x", -0.625f, "y", 1.691f, "z", 0.061544f, "easetype", "linear", "time", 0.5f));   //For remove the cube from bowel
        yield return new WaitForSeconds(0.5f);
        // Parented to Tray so the local position below is measured in the tray's space.
        cubes[cubeCount].transform.SetParent(Tray.transform);

        // The six slots form a grid: x near 0.03, 0 or -0.029, each with z near 0.031 or -0.024.
        // For example, cubeCount 1 lands at (0.0273, 0.0087, -0.0238).
        if (cubeCount == 0)
        {
            cubes[cubeCount].transform.localScale = new Vector3(0.01f, 0.015f, 0.015f);
           
            cubes[cubeCount].transform.localPosition = new Vector3(0.0315f, 0.01f, 0.0315f);
        }
        else if (cubeCount == 1)
        {
            cubes[cubeCount].transform.localScale = new Vector3(0.01f, 0.015f, 0.015f);
            cubes[cubeCount].transform.localPosition = new Vector3(0.0273f, 0.0087f, -0.0238f);
        }
        else if (cubeCount == 2)
        {
            cubes[cubeCount].transform.localScale = new Vector3(0.01f, 0.015f, 0.015f);
            cubes[cubeCount].transform.localPosition = new Vector3(0, 0.009f, 0.0306f);
        }
        else if (cubeCount == 3)
        {
            cubes[cubeCount].transform.localScale = new Vector3(0.01f, 0.015f, 0.015f);
            cubes[cubeCount].transform.localPosition = new Vector3(0, 0.009f, -0.0238f);
        }
        else if (cubeCount == 4)
        {
            cubes[cubeCount].transform.localScale = new Vector3(0.01f, 0.015f, 0.015f);
            cubes[cubeCount].transform.localPosition = new Vector3(-0.0289f, 0.009999995f, 0.0315f);
        }
        else if (cubeCount == 5)
        {
            cubes[cubeCount].transform.localScale = new Vector3(0.01f, 0.015f, 0.015f);
            cubes[cubeCount].transform.localPosition = new Vector3(-0.0289f, 0.009999995f, -0.0245f);
        }
       
        yield return new WaitForSeconds(0.5f);
        iTween.MoveTo(Spon, iTween.Hash("x", 0.678f, "y", 1.898f, "z", 0.061544f, "easetype", "spring", "time", 0.3f));          //spoon Move back down 
        yield return new WaitForSeconds(0.3f);
        // Input re-opens and cubeCount advances only after the spoon has returned, so the sixth
        // completion reaches 6 and ends the step.
        arrowHit = true;
        cubeCount++;
        if (cubeCount == 6)
        {
            ShowTray();
        }
       
    }

    /// <summary>
    /// Closes input, moves the spoon to a distant position and clears processThree so Update
    /// ignores releases, then shows the buttons.
    /// </summary>
    void ShowTray()
    {
        arrowHit = false;
        ArrowImage.enabled = false;
        iTween.MoveTo(Spon, iTween.Hash("x", 10.446f, "y",1.9061f, "z", 10.061544f, "easetype", "spring", "time", 0.3f));
        GameManager.Instance.processThree = false;
        buttonPanel.SetActive(true);
        GameObject.Find("GoodWork").GetComponent<AudioSource>().Play();
        sqActive.GetComponent<SequanceHandler>().FourthButton();
    }

    /// <summary>
    /// The CubeCam animation and first dialogue start at once, while the scene change waits 3 s in
    /// CubeBtnWait.
    /// </summary>
    public void CubeBtn()
    {
        StartCoroutine(CubeBtnWait());
        Maincamera.GetComponent<Animator>().SetBool("CubeCam",true);
        DailougeBox.GetComponent<DailougeClass>().ShowDailouge(textSprits[0], "DailougScaleIn");  
        GameObject.Find("Sound9").GetComponent<AudioSource>().Play();

    }
    IEnumerator CubeBtnWait()
    {
        yield return new WaitForSeconds(3f);
        allItems.SetActive(false);                 //ALLITEMS FALSE
        buttonPanel.SetActive(false);

        iTween.MoveTo(Spon, iTween.Hash("x", 0.796f, "y", 1.873f, "z", 0.123f, "easetype", "linear", "delay", 1f, "time", 1f));
        // iTween calls showArrow by name when the tray arrives, 2 s after the wait, so input opens
        // only then.
        iTween.MoveTo(Tray, iTween.Hash("x", -1.25f, "y", 1.404f, "z", -4.6467e-05f, "easetype", "spring", "delay", 1f, "time", 1f,"oncomplete","showArrow","oncompletetarget",this.gameObject));
    }
    /// <summary>
    /// Both arrowHit and processThree must be true for Update to accept a gesture.
    /// </summary>
    void showArrow()
    {
        DailougeBox.GetComponent<DailougeClass>().ShowDailouge(textSprits[1], "DailougScaleIn");
        GameObject.Find("Sound10").GetComponent<AudioSource>().Play();
        ArrowImage.enabled = true;
        arrowHit = true;
        GameManager.Instance.processThree = true;
    }
}

/*
 * Drives the hand mixer step while GameManagerCake's mixerStart is set. A press on this object or
 * on HandMixer sets up, and any mouse release clears it. While up is set, the beaters and cream
 * spin and the held time accumulates. CreamAnimation swaps the cream texture as time passes and
 * finally hands control back to ActivityThree.
 */
using UnityEngine;

public class MixerMixing : MonoBehaviour
{

    bool up;
    /// <summary>
    /// Makes ChessOff hide the bowls only once.
    /// </summary>
    bool chessStop; 

    /// <summary>
    /// Seconds the mixer has been held, summed across presses. Nothing here resets it, so pressing
    /// again continues the sequence.
    /// </summary>
    float itemsAnim;
    public Texture2D[] TextureCream;
    public GameObject[] ChessBowl;

    void Start()
    {
        chessStop = false;
        itemsAnim = 0;
    }


    void OnMouseDown()
    {
        if (GameManagerCake.Instance.mixerStart)
        {

            up = true;
            iTween.ShakeRotation(GameObject.Find("ChessBowl"), iTween.Hash("x", 4f, "y", 4f, "z", 4f, "easetype", iTween.EaseType.punch, "time", 4f, "islocal", true));
            iTween.ShakeRotation(GameObject.Find("HandMixer"), iTween.Hash("x", 2f, "y", 2f, "z", 2f, "easetype", iTween.EaseType.punch, "time", 2f, "islocal", true));
            SoundManager.PlaySfx("ElectricMixer");
        }
    }


    void OnMouseUp()
    {
        up = false;
        SoundManager.StopSfx();
    }

    // Update is called once per frame
    void Update()
    {

        // A raycast hit on an object named HandMixer within 100 units starts mixing, in addition
        // to OnMouseDown on this object's collider.
        if (Input.GetMouseButtonDown(0))
        {
            Ray rayhit = Camera.main.ScreenPointToRay(Input.mousePosition);
            RaycastHit hit;
            if (Physics.Raycast(rayhit, out hit, 100))
            {
                if (hit.transform.name == "HandMixer")
                {
                    if (GameManagerCake.Instance.mixerStart)
                    {
                        up = true;
                    }

                }
            }
        }
        if (Input.GetMouseButtonUp(0))
        {
            up = false;
        }
        if (up)
        {
            // These rotations are applied per frame without Time.deltaTime, while itemsAnim does
            // use deltaTime.
            GameObject.Find("L1").transform.Rotate(Vector3.up * 300f);
            GameObject.Find("R1").transform.Rotate(Vector3.up * 300f);
            GameObject.Find("CreamFill").transform.Rotate(Vector3.up * 100f);
            itemsAnim += Time.deltaTime;
       
            CreamAnimation();
        }
    }

    /// <summary>
    /// Picks the texture by held seconds: up to 1 s uses texture 0, and each further second uses
    /// the next one. For example, 3.5 s gives texture 3 and hides the bowls. Past 5 s it calls
    /// MixerStop and disables this component, which stops Update.
    /// </summary>
    void CreamAnimation()
    {
        if (itemsAnim <= 1)
        {
            GameObject.Find("CreamFill").GetComponent<Renderer>().material.mainTexture = TextureCream[0];
        }
        else if (itemsAnim <= 2)
        {
            GameObject.Find("CreamFill").GetComponent<Renderer>().material.mainTexture = TextureCream[1];

        }
        else if (itemsAnim <= 3)
        {
            GameObject.Find("CreamFill").GetComponent<Renderer>().material.mainTexture = TextureCream[2];

        }
        else if (itemsAnim <= 4)
        {

            GameObject.Find("CreamFill").GetComponent<Renderer>().material.mainTexture = TextureCream[3];
            ChessOff();
        }
        else if (itemsAnim <= 5)
        {
            GameObject.Find("CreamFill").GetComponent<Renderer>().material.mainTexture = TextureCream[4];
        }
        else
        {
            GameObject.Find("ActivityOne").GetComponent<ActivityThree>().MixerStop();
            enabled = false;
        }

    }

    void ChessOff()
    {
        if (!chessStop)
        {
            ChessBowl[0].SetActive(false);
            ChessBowl[1].SetActive(false);

            chessStop = true;
           
        }
    }
}

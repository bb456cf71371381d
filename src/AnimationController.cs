/*
 * Swaps this object's main texture through five stages as two gesture counters in the shared
 * GameManager singleton reach set values, and sets or clears the matching stage flag once a
 * counter passes its limit. Start zeroes the mixing count. After that, Update runs ChangeUpdate
 * every frame, which only reads the counters and writes the texture and the two flags.
 */
using UnityEngine;

public class AnimationController : MonoBehaviour {


    /// <summary>
    /// The five stage textures, shared by both counters: stage one is texture1 and stage five is
    /// texture5.
    /// </summary>
    public Texture2D texture1;
    public Texture2D texture2;
    public Texture2D texture3;
    public Texture2D texture4;
    public Texture2D texture5;

    

    // Use this for initialization
    void Start()
    {
        GameManager.Instance.gestureCount = 0;
    }

	// Update is called once per frame
	void Update () {

      ChangeUpdate();
	}

   public void ShowTexture()
   { }
  
    void ChangeUpdate()
    {
        // In the mixing stage only exact counts swap the texture, so a count in a gap keeps the
        // last one. For example, 4 leaves texture2, and 11 to 13 leave texture5. While the count
        // stays on a match, the same texture is set again every frame.
        if (GameManager.Instance.MixtureComplete == false)
        {
            if (GameManager.Instance.gestureCount == 2)
            {
                gameObject.GetComponent<Renderer>().material.mainTexture = texture1;
            }
            else if (GameManager.Instance.gestureCount == 3)
            {
                gameObject.GetComponent<Renderer>().material.mainTexture = texture2;
            }
            else if (GameManager.Instance.gestureCount == 5)
            { 
                gameObject.GetComponent<Renderer>().material.mainTexture = texture3;
            }
            else if (GameManager.Instance.gestureCount == 8)
            {
                gameObject.GetComponent<Renderer>().material.mainTexture = texture4;
            }
            else if (GameManager.Instance.gestureCount == 10)
            {
                gameObject.GetComponent<Renderer>().material.mainTexture = texture5;
            }
            else if (GameManager.Instance.gestureCount > 13)
            {
                GameManager.Instance.MixtureComplete = true;
                Debug.Log("desture count complete");
            }
        }

        // The egg stage runs after the mixing block, so if both counters match in one frame this
        // block sets the final texture. Its steps are 2, 4, 6, 9 and 11.
        if(GameManager.Instance.processtwo == true)
        {
            if (GameManager.Instance.eggGustureCount == 2)
            {
                gameObject.GetComponent<Renderer>().material.mainTexture = texture1;
            }
            else if (GameManager.Instance.eggGustureCount == 4)
            {
                gameObject.GetComponent<Renderer>().material.mainTexture = texture2;
            }
            else if (GameManager.Instance.eggGustureCount == 6)
            {
                gameObject.GetComponent<Renderer>().material.mainTexture = texture3;
            }
            else if (GameManager.Instance.eggGustureCount == 9)
            {
                gameObject.GetComponent<Renderer>().material.mainTexture = texture4;
            }
            else if (GameManager.Instance.eggGustureCount == 11)
            {
                gameObject.GetComponent<Renderer>().material.mainTexture = texture5;
            }
            else if(GameManager.Instance.eggGustureCount > 15)
            {
                GameManager.Instance.processtwo = false;
                Debug.Log("desture count complete");
            }
        }
    }

}

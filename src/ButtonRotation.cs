using UnityEngine;

public class ButtonRotation : MonoBehaviour {

    public float rotationValue = -20;
    public float time = .5f;
	// Use this for initialization
	void Start () {
        // Turns by the negated value, so the default -20 rotates +20 degrees about z, once at
        // start.
        gameObject.transform.Rotate(new Vector3(0, 0, -rotationValue));
	}

	// Update is called once per frame
	void Update () {
      
	}

}

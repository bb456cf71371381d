/*
 * Turns a cube about its z axis by the change in the gyroscope's z rotation rate since start. Each
 * frame it also writes the sign and value of the attitude's z component to a text field.
 */
using UnityEngine;

using UnityEngine.UI;
public class RotationObj : MonoBehaviour {

    public Text ValueShowText;
    public GameObject cubeRotate;
    private float initialRateX; 
    private float initialRateY;
    private float initialRateZ;
   
    // Use this for initialization
    void Start () {

        Input.gyro.enabled = true;
   

        initialRateX = Input.gyro.rotationRateUnbiased.x;
        initialRateY = Input.gyro.rotationRateUnbiased.y;
        // Stored negated, so adding the current rate in Update subtracts the starting rate.
        initialRateZ = -Input.gyro.rotationRateUnbiased.z;
    }
	
	// Update is called once per frame
	void Update () {


        if (Input.gyro.attitude.z == 0f)
        {
            ValueShowText.text = "gyro is zero with value of " + Input.gyro.attitude.z;
        }
       else if (Input.gyro.attitude.z > 0)
        {
            ValueShowText.text = "gyro is positive with value of " + Input.gyro.attitude.z;
        }
        else
        {
            ValueShowText.text = "gyro is negitive with value of " + Input.gyro.attitude.z;
        }
        // For example, a starting z rate of 0.2 and a current rate of 0.5 give 10 × (−0.2 + 0.5) =
        // 3 degrees of turn this frame.
        cubeRotate.transform.Rotate(0, 0, 10*(initialRateZ+Input.gyro.rotationRateUnbiased.z));
	}

  
}

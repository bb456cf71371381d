/*
 * At start, tweens this object's rotation toward the set angles with the chosen delay, loop type
 * and easing. If two is set, the same tween is started again after delaySecond.
 */
using UnityEngine;
using System.Collections;

public class Rotation : MonoBehaviour {

    public int rotationX;
    public int rotationy;
    public int rotationZ;

    public float time;

    public float delayFirst;
    public float delaySecond;

    public bool one;
    public bool two;

    public iTween.LoopType type;

    public iTween.EaseType etype;
	// Use this for initialization
	void Start () {          
            iTween.RotateTo(gameObject, iTween.Hash("x", rotationX, "y", rotationy, "z", rotationZ, "delay", delayFirst, "time", time, "looptype", type, "easetype", etype));

            if (two)
            {
                StartCoroutine("WithDelaySecond");
            }
	}

    IEnumerator WithDelaySecond()
    {
        // The second tween also carries delayFirst, so it begins delaySecond plus delayFirst after
        // Start.
        yield return new WaitForSeconds(delaySecond);
        iTween.RotateTo(gameObject, iTween.Hash("x", rotationX, "y", rotationy, "z", rotationZ, "delay", delayFirst, "time", time, "looptype", type, "easetype", etype));
    }
	
	// Update is called once per frame
	void Update () {
	
	}
}

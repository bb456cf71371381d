/*
 * Shows a dialogue sprite and starts the animator transition named by the caller.
 * AnimationTrigerCheck resets those bools afterwards.
 */
using UnityEngine;
using UnityEngine.UI;

public class DailougeClass : MonoBehaviour {
    public Image BigDailougeBox;               // Diologue Box for showing sprites
    public Image DailougeBox;                  // For showing sprite
    public Animator DailougeAnimator;
	// Use this for initialization
	void Start () {
	}
   public void ShowDailouge(Sprite textImage,string AnimationType)
   {
       // A null sprite leaves the previous sprite in place, but the animation still plays.
       if (textImage == null)
       {
           print("you are withh null image please insert");
       }
       else
       {
           DailougeBox.sprite = textImage;
       }

       if (AnimationType == "DailougScaleIn")
       {
           // Scale-in starts from zero size. Any other type starts at full size but transparent,
           // ready to fade in.
           BigDailougeBox.transform.localScale = new Vector3(0, 0, 0);
       }
       else
       {
           BigDailougeBox.transform.localScale = new Vector3(1f, 1f, 1f);
           BigDailougeBox.color = new Color(1f, 1f, 1f, 0);
       }

       DailougeAnimator.SetBool(AnimationType, true);
   }

   /// <summary>
   /// 2 clears the scale-in bool and 3 clears the fade bool; other values do nothing. Clearing a
   /// bool lets a later ShowDailouge set it true again.
   /// </summary>
   public void AnimationTrigerCheck(int num)
   {
       
       
           if (num == 2)
           {
               DailougeAnimator.SetBool("DailougScaleIn", false);
           }
           else if (num == 3)
           {
               DailougeAnimator.SetBool("FadeIN", false);
           }
       
   }
}

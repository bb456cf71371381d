/*
 * Keeps a five-step bar in which one step is current. Each public step method enables only its own
 * Button component and disables the other four, then highlights that index through ActiveBtnCheck.
 * The second, third and fourth steps also make an AdsHandler call. The egg stage calls ThirdButton
 * and the oven stage calls FifthButton.
 */
using UnityEngine;

public class SequanceHandler : MonoBehaviour {

		
	public UnityEngine.UI.Button First;
	public UnityEngine.UI.Button Second;
	public UnityEngine.UI.Button Third;
	public UnityEngine.UI.Button Fourth;
    public UnityEngine.UI.Button Fifth;
	
	public UnityEngine.UI.Image[] ActiveBtn ;
    public GameObject[] BtnAnimator;
	
	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
	
	}
	/// <summary>
	/// Enables the Animator and image at index num and sets "play" true. Every other index gets its
	/// image disabled and "play" false, but its Animator stays enabled. BtnAnimator needs at least
	/// as many entries as ActiveBtn, and an out-of-range num highlights nothing.
	/// </summary>
	void ActiveBtnCheck(int num)
	{
	   for(int i =0; i<ActiveBtn.Length; i++)
		{
		  if(i==num)
		  {	 
			  BtnAnimator[i].GetComponent<Animator>().enabled=true;
		  BtnAnimator[i].GetComponent<Animator>().SetBool("play",true);
		  ActiveBtn[i].enabled=true;
			 
		  }
		  else
		  {
		  ActiveBtn[i].enabled=false;
		  BtnAnimator[i].GetComponent<Animator>().SetBool("play",false);
		  }
		}
	}
	public void FirstButton()
	{
	  First.enabled=true;
	  Second.enabled=false;
	  Third.enabled=false;
	  Fourth.enabled=false;
      Fifth.enabled=false;		  
	
	  ActiveBtnCheck(0);
	}	
	public void SecondButton()
	{
		First.enabled=false;
	  Second.enabled=true;
	  Third.enabled=false;
	  Fourth.enabled=false;
      Fifth.enabled=false;		
	 
	  ActiveBtnCheck(1);
	  AdsHandler.Instance.ShowAdmobInterstitial();
	}	
	public void ThirdButton()
	{
		First.enabled=false;
	  Second.enabled=false;
	  Third.enabled=true;
	  Fourth.enabled=false;
      Fifth.enabled=false;		
	  
	  ActiveBtnCheck(2);
	  AdsHandler.Instance.InitializeAdmobInterstitial();
	}	
	public void FourthButton()
	{
		First.enabled=false;
	  Second.enabled=false;
	  Third.enabled=false;
	  Fourth.enabled=true;
      Fifth.enabled=false;		
	  
	  ActiveBtnCheck(3);
	  AdsHandler.Instance.ShowChartboost();
	}
	public void FifthButton()
	{
	   First.enabled=false;
	  Second.enabled=false;
	  Third.enabled=false;
	  Fourth.enabled=false;
      Fifth.enabled=true;	
 	  
	  ActiveBtnCheck(4);
	} 

	/// <summary>
	/// Disables all five buttons but leaves the highlights and animators as they are.
	/// </summary>
	public void CloseAllButton()
	{
		First.enabled=false;
	  Second.enabled=false;
	  Third.enabled=false;
	  Fourth.enabled=false;
      Fifth.enabled=false;
	}
}

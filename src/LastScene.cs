/*
 * Drives the closing screen. AnimationComplete(1) shows the panel, and ButtonAppear plays a sound
 * and reveals three button images one second apart. ButtonActions turns a string into a level load
 * or a store page.
 */
using UnityEngine;
using System.Collections.Generic;

public class LastScene : MonoBehaviour {

	public GameObject MainPanel;
	
	public UnityEngine.UI.Image[] Buttons;
	
	void Start () {
	
		MainPanel.SetActive(false);
	}
	
	void Update () {
	
	}
	
	/// <summary>
	/// Any value other than 1 is ignored.
	/// </summary>
	public void AnimationComplete(int i)
	{
	   if(i==1)
		{
		   MainPanel.SetActive(true);
		   StartCoroutine("ButtonAppear");
		}
	}
	
	System.Collections.IEnumerator ButtonAppear()
	{
		GameObject.Find("WowWellDone").GetComponent<AudioSource>().Play();
		
		yield return new WaitForSeconds(1f);
		// Buttons needs at least three entries.
		Buttons[0].enabled=true;
		
		yield return new WaitForSeconds(1f);
		Buttons[1].enabled=true;
		
		yield return new WaitForSeconds(1f);
		Buttons[2].enabled=true;
	}
	
	private static Dictionary<string,int> bn;
	
	
	/// <summary>
	/// Names other than "home", "rate" and "replay" do nothing. "replay" reloads the current level.
	/// </summary>
	public void ButtonActions(string name)
	{
		 switch(name)
		 {
			case "home":
			// Reset runs after LoadLevel is requested, since the level switch only completes later.
			Application.LoadLevel (0);
			GameManager.Instance.Reset();
			break;
			
			case "rate":
			Application.OpenURL("https://play.google.com/store/apps/details?id=com.examplestudio.cookiegame");
			break;
			
			case"replay":
			Application.LoadLevel (Application.loadedLevel);
			GameManager.Instance.Reset();
			break;
		 }  
	}
}

/*
 * An overlay that starts hidden: button 0 loads the main menu scene, button 1 calls the inherited
 * Disable, and OnGUI draws MenuBack over the whole screen with a tip image on top.
 */
using UnityEngine;

public class ExitMenu : Menu {
	
	// Use this for initialization
	void Start () {
		gameObject.SetActive(false);
		Buttons[0].ButtonClicked+=ExitGame;
		Buttons[1].ButtonClicked+=Disable;
	}
	
	// Update is called once per frame
	void Update () {
	
	}
	void OnGUI()
	{
		GUI.depth=5;
		GUI.DrawTexture(new Rect(0,0,Screen.width,Screen.height),MenuBack);
		
		GUI.DrawTexture(new Rect(Screen.width*0.35f,Screen.height*0.1f,Screen.width*0.3f,Screen.height*0.1f),GameControl.CurrentGameControl.TipTextImages[4]);
	}
	public void ExitGame()
	{
		Application.LoadLevel("MainMenu");
	}
	
}

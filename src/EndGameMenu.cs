/*
 * Shows the final results: it starts hidden, and its buttons 4 and 5 reload the main menu scene or
 * the gameplay scene. When shown, it paints one button per finisher, in finishing order, using the
 * shared GameControl state.
 */
using UnityEngine;

public class EndGameMenu : MainMenu {
   public GeneralGameMenu GameMenu;
   	public void ExitGame()
	{
		Application.LoadLevel("MainMenu");
	}
	public void RestartGame()
	{
		Application.LoadLevel("GamePlay");
	}
	// Use this for initialization
	void Start () {
		gameObject.SetActive(false);
		Buttons[4].ButtonClicked+=ExitGame;
		Buttons[5].ButtonClicked+=RestartGame;
	}
	
	// Update is called once per frame
	void Update () {
	
	}
	public override void Show ()
	{
		base.Show ();
		
		
		// Button i shows the team colour and pawn image of the i-th finisher, so Buttons 0 to
		// WinnerCounter-1 follow the Winners order.
		for(int i=0;i<GameControl.CurrentGameControl.WinnerCounter;i++)
		{
			Buttons[i].Backs[0]=GameMenu.ColorButtons[GameControl.CurrentGameControl.Winners[i]];
			Buttons[i].Image=GameMenu.PawnImages[GameControl.CurrentGameControl.Players[GameControl.CurrentGameControl.Winners[i]].PawnNum];
		}
		
		
	}
	void OnGUI()
	{
		GUI.DrawTexture(new Rect(Screen.width*0.2f,Screen.height*0.1f,Screen.width*0.2f,Screen.height*0.1f),GameControl.CurrentGameControl.TipTextImages[3]);
	}
}

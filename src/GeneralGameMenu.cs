/*
 * Shows the in-game status menu. Button 0 opens the third menu, buttons 1 and 2 show the current
 * turn's colour with its pawn and player-type images, and buttons from 3 on list the finishers.
 * OnGUI draws a tip image chosen by GameControl's state; the Shake and WinnerView tips appear only
 * on human turns.
 */
using UnityEngine;

public class GeneralGameMenu : Menu {
	public Texture[] ColorButtons;// for battle order
	public Texture[] PawnImages;
	public Texture[] PlayerTypeImages;

	// Use this for initialization
	void Start () {
		// Menus[2].Show is bound when this Start runs, so MenuControl's menu list must already be
		// filled by then.
		Buttons[0].ButtonClicked+=MenuControl.GeneralMenuControl.Menus[2].Show;
	}
	
	// Update is called once per frame
	void Update () {
	
	}
	void OnGUI()
	{
		GUI.depth=10;
		switch(GameControl.CurrentGameControl.GameState)
		{
		case GameStates.WinnerView:
			if(GameControl.CurrentGameControl.CurrentTurn.PlayerType==PlayerTypes.Human)
			{
				GUI.DrawTexture(new Rect(Screen.width*0.35f,Screen.height*0.1f,Screen.width*0.3f,Screen.height*0.1f),
					GameControl.CurrentGameControl.TipTextImages[2]);
			}
			break;
		case GameStates.EndView:
			
			GUI.DrawTexture(new Rect(Screen.width*0.35f,Screen.height*0.1f,Screen.width*0.3f,Screen.height*0.1f),
					GameControl.CurrentGameControl.TipTextImages[3]);
			break;
		case GameStates.SelectPawn:
			GUI.DrawTexture(new Rect(Screen.width*0.2f,Screen.height*0.1f,Screen.width*0.6f,Screen.height*0.1f),
					GameControl.CurrentGameControl.TipTextImages[1]);
			break;
		case GameStates.Shake:
			if(GameControl.CurrentGameControl.CurrentTurn.PlayerType==PlayerTypes.Human)
			{
				GUI.DrawTexture(new Rect(Screen.width*0.2f,Screen.height*0.1f,Screen.width*0.6f,Screen.height*0.1f),
					GameControl.CurrentGameControl.TipTextImages[0]);
			}
			break;
		}
		
		
		
	}
	
	public override void Show ()
	{
		base.Show ();
		UpdateTurnImage();
	}
	
	public void UpdateTurnImage()
	{// update color buttons' show
		
		// The colour is indexed by team number, the pawn image by the player's PawnNum, and the
		// type image by the PlayerTypes value cast to int.
		Buttons[1].Backs[0]=ColorButtons[GameControl.CurrentGameControl.Turn];
		Buttons[1].Image=PawnImages[GameControl.CurrentGameControl.CurrentTurn.PawnNum];
		
		Buttons[2].Backs[0]=ColorButtons[GameControl.CurrentGameControl.Turn];
		Buttons[2].Image=PlayerTypeImages[(int)GameControl.CurrentGameControl.CurrentTurn.PlayerType];
		
	}
	public void UpdateWinnersImages()
	{// update battle result
		for(int i=0;i<GameControl.CurrentGameControl.WinnerCounter;i++)
		{
			// Winner slots start at button 3, so the second finisher fills button 4.
			Buttons[3+i].Backs[0]=ColorButtons[GameControl.CurrentGameControl.Winners[i]];
			Buttons[3+i].Image=PawnImages[GameControl.CurrentGameControl.Players[GameControl.CurrentGameControl.Winners[i]].PawnNum];
		}
	}
	
}

/*
 * Gives on-screen buttons for the pawn choice that GameControl also takes from the keyboard. While
 * the game is in SelectPawn, buttons 0 and 1 step SelectingPawnNum forward and back with
 * wrap-around and retarget the camera. Button 2 then shows the first MoveTypeTextImage for a pawn
 * in State 1 or 2 and the second for a pawn in State 0. Pressing button 2 commits the choice
 * through StartGameState and hides this menu.
 */
using UnityEngine;

public class PawnSelectMenu : Menu {
	public Texture[] MoveTypeTextImage;
	// Use this for initialization
	void Start () {
		gameObject.SetActive(false);
		Buttons[2].ButtonClicked+=SelectPawn;
	}
	
	// Update is called once per frame
	void Update () {
		// Clicks are ignored outside SelectPawn. Clicked is polled every frame, and button 0 is
		// checked first, so it wins if both report a click.
		if(GameControl.CurrentGameControl.GameState==GameStates.SelectPawn)
		{
		if(Buttons[0].Clicked)
		{
			GameControl.CurrentGameControl.SelectingPawnNum++;
				if(GameControl.CurrentGameControl.SelectingPawnNum>3) GameControl.CurrentGameControl.SelectingPawnNum=0;
				
				GameControl.CurrentGameControl.MainCameraClass.CameraState=CameraStates.AroundPawn;
				GameControl.CurrentGameControl.MainCameraClass.TargetTransform=GameControl.CurrentGameControl.CurrentTurn.Pawns[GameControl.CurrentGameControl.SelectingPawnNum].transform;
				GameControl.CurrentGameControl.MainCameraClass.Lerp=true;

				if(GameControl.CurrentGameControl.CurrentTurn.
					Pawns[GameControl.CurrentGameControl.SelectingPawnNum].State==1
					||GameControl.CurrentGameControl.CurrentTurn.
						Pawns[GameControl.CurrentGameControl.SelectingPawnNum].State==2)
				{
				Buttons[2].Image=MoveTypeTextImage[0];
				}
				else
				{
					Buttons[2].Image=MoveTypeTextImage[1];
				}
		}
		else if(Buttons[1].Clicked)
		{
			
			GameControl.CurrentGameControl.SelectingPawnNum--;
				// Stepping back from 0 wraps to 3.
				if(GameControl.CurrentGameControl.SelectingPawnNum<0) GameControl.CurrentGameControl.SelectingPawnNum=3;
			GameControl.CurrentGameControl.MainCameraClass.CameraState=CameraStates.AroundPawn;
				GameControl.CurrentGameControl.MainCameraClass.TargetTransform=GameControl.CurrentGameControl.CurrentTurn.Pawns[GameControl.CurrentGameControl.SelectingPawnNum].transform;
				GameControl.CurrentGameControl.MainCameraClass.Lerp=true;
			
				if(GameControl.CurrentGameControl.CurrentTurn.
					Pawns[GameControl.CurrentGameControl.SelectingPawnNum].State==1
					||GameControl.CurrentGameControl.CurrentTurn.
						Pawns[GameControl.CurrentGameControl.SelectingPawnNum].State==2)
				{
				Buttons[2].Image=MoveTypeTextImage[0];
				}
				else
				{
					Buttons[2].Image=MoveTypeTextImage[1];
				}
		}
		}
	}
	public override void Show ()
	{
		base.Show ();
		// The label is set on show as well, because GameControl has already set SelectingPawnNum
		// to the pawn moved last before showing this menu.
		if(GameControl.CurrentGameControl.CurrentTurn.
					Pawns[GameControl.CurrentGameControl.SelectingPawnNum].State==1
					||GameControl.CurrentGameControl.CurrentTurn.
					Pawns[GameControl.CurrentGameControl.SelectingPawnNum].State==2)
		{
		Buttons[2].Image=MoveTypeTextImage[0];
	}
	else
	{
		Buttons[2].Image=MoveTypeTextImage[1];
	}
	}
	public void SelectPawn()
	{
		
		
			// Commits only in SelectPawn and only a pawn that CanSelect allows: a pawn in State 0
			// enters the board, and any other pawn moves by the dice value.
			if(GameControl.CurrentGameControl.GameState==GameStates.SelectPawn && GameControl.CurrentGameControl.CurrentTurn.
			CanSelect[GameControl.CurrentGameControl.SelectingPawnNum])
		{
				if(GameControl.CurrentGameControl.CurrentTurn.Pawns[GameControl.CurrentGameControl.SelectingPawnNum].State==0)
			{
				GameControl.CurrentGameControl.StartGameState(GameStates.PawnEnter);
					Disable();
				}
			else
			{
				GameControl.CurrentGameControl.StartGameState(GameStates.PawnMove);
					Disable();
				}
		}
		
	}
}

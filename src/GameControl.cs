/*
 * Runs a four-seat race board game as a timed state machine. Start builds the board, finds the
 * cameras, arm and dice by tag, and creates one Player per seat from PlayerPrefs. Each frame
 * Update checks the current GameState, mostly waiting a fixed delay after StateStartTime, and then
 * calls StartGameState, which sets up the camera, menus and move counters for the new state. A
 * turn goes from ground and player views through rolling, pawn selection and an animated enter or
 * move, then to PlayedPlayerView, which records a win, grants another roll or passes the turn. The
 * static CurrentGameControl lets every menu read and drive this shared state.
 */
using UnityEngine;

public class GameControl:MonoBehaviour {
	
	public GameStates GameState;
	/// <summary>
	/// StartGameState stamps StateStartTime, and Update compares Time.time against it to time each
	/// state's delay.
	/// </summary>
	private float StateStartTime,StateDelay;
    
	public int Turn;// Turn of dice rolling
	public Player CurrentTurn;
    public PlayGround Ground;
	public Player[] Players;
	public Camera MainCamera ;
	public GameCamera MainCameraClass;
	public Camera RollCamera ;
	public RollCamera RollCameraClass;
	public GameObject PlayerPrefab;
	public GameObject Dice;
	public Dice DiceClass;
	public Arm RollArm;
	public Material[] DiceMaterials;
	public  int LastDiceNumber;
	/// <summary>
	/// Assigned in the constructor, so it refers to the last GameControl constructed; the menus
	/// reach the game state only through it.
	/// </summary>
	public static GameControl CurrentGameControl;
	/// <summary>
	/// An index 0–3 into CurrentTurn.Pawns; it wraps around when cycled by the arrow key or the
	/// pawn menu.
	/// </summary>
	public int SelectingPawnNum;
	/// <summary>
	/// MoveStepNum counts finished single-tile hops, and MoveStepLerp is each hop's animation
	/// clock, which runs from 0 to just past 1.2.
	/// </summary>
	public int MoveStepNum;
	public int MoveMaxStep;
	public float MoveStepLerp;
	/// <summary>
	/// Team numbers in finishing order; WinnerCounter is both the number of finishers so far and
	/// the next free slot.
	/// </summary>
	public int[] Winners;
	public int WinnerCounter;
	public Texture[] TipTextImages;
	public AudioClip[] AudioClips;
	/// <summary>
	/// Indexed by team number 0–3.
	/// </summary>
	Color[] TeamColors=new Color[4]{Color.green,Color.red,Color.blue,Color.yellow};
	
	
	public GameControl()
	{
		CurrentGameControl=this;
	}
	void Start () {
	
        Ground=GameObject.Find("PlayGround").GetComponent<PlayGround>();
        Ground.CreateSquareGround();//Creat Play Ground.
		
		// Every tag looked up here must exist in the scene, or Start throws before any player is
		// created.
		MainCamera=GameObject.FindGameObjectWithTag("MainCamera").camera ;
		MainCameraClass=GameObject.FindGameObjectWithTag("MainCamera").GetComponent<GameCamera>();
		
		RollCamera=GameObject.FindGameObjectWithTag("RollCamera").camera ;
		RollCamera.enabled=false;
		RollCameraClass=GameObject.FindGameObjectWithTag("RollCamera").GetComponent<RollCamera>();
		
		RollArm=GameObject.FindGameObjectWithTag("Arm").GetComponent<Arm>();
		
		
		Dice=GameObject.FindGameObjectWithTag("Dice");
		DiceClass=Dice.GetComponent<Dice>(); 
		 // An index into DiceMaterials taken from PlayerPrefs; an unset key returns 0, which gives
		 // the first material.
		 int DiceNum=PlayerPrefs.GetInt("DiceNum");
		
		
		
		DiceClass.renderer.material.CopyPropertiesFromMaterial(DiceMaterials[DiceNum]);
		
		Players=new Player[4];
		// There are always four seats. A None seat still gets a Player object but no stack tiles,
		// colour or pawns, and NextTurn and the win checks skip it.
		for(int i=0;i<4;i++)
		{
			Players[i]=((GameObject)Instantiate(PlayerPrefab)).GetComponent<Player>();
			// Seat type and pawn style come from PlayerPrefs keys ending in the seat index, for
			// example PlayerType2 and PlayerPawn2.
			Players[i].PlayerType=(PlayerTypes)PlayerPrefs.GetInt("PlayerType"+i.ToString());
			Players[i].TeamNum=i;
			Players[i].Win=false;
			Players[i].PawnNum=PlayerPrefs.GetInt("PlayerPawn"+i.ToString());
			if(Players[i].PlayerType!=PlayerTypes.None)
			{
				Players[i].StackTiles=new Tile[4];
				for(int j=0;j<4;j++)
				{//assign stack tile for each players,so they can put pawns there.
					// OutsideStackTiles holds four tiles per team, so team 2 uses tiles 8 to 11.
					Players[i].StackTiles[j]=Ground.OutsideStackTiles[i*4+j];
				}
				Players[i].TeamColor=TeamColors[i];
				Players[i].InitPawns();//assign pawns
			}
		}
		Winners=new int[4];
		WinnerCounter=0;
		Turn=0;
		CurrentTurn=Players[0];
		// Seat 0 may be empty, in which case NextTurn moves on to the next occupied seat.
		if(Players[0].PlayerType==PlayerTypes.None)
		{
			NextTurn();
		}

        // SendMessage calls UpdateTurnImage by name on the components of the first menu's
        // GameObject.
        MenuControl.GeneralMenuControl.Menus[0].SendMessage("UpdateTurnImage");
		StartGameState(GameStates.StartScene);

		Winners=new int[4];
		WinnerCounter=0;
	}
	

	
	void Update () {
	
		switch(GameState)
		{
		case GameStates.StartScene:
			
			MainCameraClass.ViewAngle+=30f*Time.deltaTime;
			
			// The intro orbits at 30 degrees per second. After 10 seconds, or earlier on a touch
			// after 2 seconds on Android or on the Return key elsewhere, the first menu appears
			// and play begins.
			if(Time.time>StateStartTime+10)
			{
				MenuControl.GeneralMenuControl.Menus[0].Show();
				StartGameState(GameStates.PlayGroundView);
			}
			else
			{
				if(Application.platform==RuntimePlatform.Android)
				{
					if(Time.time>StateStartTime+2 && Input.touchCount>0)
					{
						MenuControl.GeneralMenuControl.Menus[0].Show();
						StartGameState(GameStates.PlayGroundView);
					}//Touch to skip ScreenEnable
				}
				else
				{
					if(Input.GetKeyDown(KeyCode.Return))
					{
						MenuControl.GeneralMenuControl.Menus[0].Show();
						StartGameState(GameStates.PlayGroundView);
					}
				}
			}
			
			break;
		case GameStates.PlayGroundView:
			if(Time.time>StateStartTime+1)
			{
				StartGameState(GameStates.PlayerView);
			}
			break;
		case GameStates.PlayerView:
			if(Time.time>StateStartTime+1)
			{
				// A seat that has already won is passed over without rolling.
				if(!CurrentTurn.Win)
				{
				StartGameState(GameStates.Shake);
				}
				else
				{
					NextTurn();
					StartGameState(GameStates.PlayGroundView);
				}
			}
			break;
		case GameStates.PlayedPlayerView:
			if(Time.time>StateStartTime+1)
			{
				// CheckWin inspects CurrentTurn, so the win goes to the player who just moved;
				// without a win, a 6 earns another roll and any other value passes the turn.
				if(CheckWin())
				{
				// Marks the winner and appends its team number; for example, if team 3 finishes
				// second, Winners[1] becomes 3 and WinnerCounter becomes 2.
				CurrentTurn.Win=true;
						Winners[WinnerCounter++]=Turn;
						MenuControl.GeneralMenuControl.Menus[0].SendMessage("UpdateWinnersImages");
					StartGameState(GameStates.WinnerView);
				}
				else
				{
					if(LastDiceNumber==6)
					{
						StartGameState(GameStates.Shake);
					}
					else
					{
						NextTurn();
						StartGameState(GameStates.PlayGroundView);
					}
				}
			}
			break;
		case GameStates.WinnerView:
		
			if(Time.time>StateStartTime+2)
			{
				
				// The game ends only when every occupied seat has Win set; empty seats count as
				// finished.
				bool All=true;
				for(int i=0;i<4;i++)
				{
					if( Players[i].PlayerType!=PlayerTypes.None && !Players[i].Win)
					{
						All=false;
					}
				}
				if(All)
				{
					StartGameState(GameStates.EndView);
				}
				else
				{
				NextTurn();
				StartGameState(GameStates.PlayGroundView);
			}
			}
			break;
		case GameStates.EndView:
			// EndView only orbits the camera at 5 degrees per second, and its timed branch is
			// empty, so Update never leaves this state.
			MainCameraClass.ViewAngle+=5f*Time.deltaTime;
			if(Time.time>StateStartTime+2)
			{
							
			}
			break;
		case GameStates.Shake:
			// Nothing in this class leaves Shake; the move to Roll has to come from another caller
			// of StartGameState.
			break;
		case GameStates.Roll:
			// Once the dice is active and has stopped rolling, UpNumber is taken as the roll and
			// the roll camera is allowed to move.
			if(Dice.activeSelf && !DiceClass.Rolling)
			{
				StartGameState(GameStates.DiceStop);
				LastDiceNumber=DiceClass.UpNumber;// get the roll result
				RollCameraClass.Move=true; // active camera movement
			}
			break;
		case GameStates.DiceStop:
			// After 1.2 seconds: a 0 result rerolls. A roll of 1–5 needs a pawn already in play
			// with a legal move, or the turn passes. A 6 allows any legal move, including leaving
			// the stack, and otherwise rerolls.
			if(Time.time>StateStartTime+1.2f)
			{
				RollCamera.enabled=false;
				if(LastDiceNumber!=0)
				{
					if(LastDiceNumber<6)
					{
						if(CurrentTurn.HavePawnInGame())
						{
							if(CurrentTurn.CheckMoveOptions()) StartGameState(GameStates.SelectPawn);
						else 
						{
							NextTurn();
							StartGameState(GameStates.PlayGroundView);
						}
							
						}
						else
						{
						NextTurn();
						StartGameState(GameStates.PlayGroundView);
			}
						
					}
					else
					{
						if(CurrentTurn.CheckMoveOptions()) StartGameState(GameStates.SelectPawn);
						else StartGameState(GameStates.Shake);
					}
				}
				else StartGameState(GameStates.Shake);
			}
			break;
		case GameStates.SelectPawn:
			// Keyboard path: Right arrow cycles the pawns from 3 back to 0 and retargets the
			// camera. Return commits only a pawn that CanSelect allows. A pawn in State 0 is in
			// the stack, so it enters the board instead of moving.
			if(CurrentTurn.PlayerType==PlayerTypes.Human)
			{
				if(Input.GetKeyDown(KeyCode.RightArrow) )
				{
					SelectingPawnNum++;
					if(SelectingPawnNum>3) SelectingPawnNum=0;
					MainCameraClass.CameraState=CameraStates.AroundPawn;
					MainCameraClass.TargetTransform=CurrentTurn.Pawns[SelectingPawnNum].transform;
					MainCameraClass.Lerp=true;
				}
				if(Input.GetKeyDown(KeyCode.Return)  && CurrentTurn.CanSelect[SelectingPawnNum])
				{
					if(CurrentTurn.Pawns[SelectingPawnNum].State==0)
					{
						StartGameState(GameStates.PawnEnter);// Pull out the pawn if it is at stack
					
						MenuControl.GeneralMenuControl.Menus[1].Disable();
						CurrentTurn.LastPawnNum=SelectingPawnNum;
					}
					else
					{
						StartGameState(GameStates.PawnMove);//move it
					
						MenuControl.GeneralMenuControl.Menus[1].Disable();
						CurrentTurn.LastPawnNum=SelectingPawnNum;
					}
				}
			}
			else if(CurrentTurn.PlayerType==PlayerTypes.CPU)
			{
				// The CPU keeps drawing random indices 0–3 until CanSelect allows one, then
				// commits it the same way the Return key does.
				while(true)
				{ // CPU palyer will random select a ,pawn that they can select
					SelectingPawnNum=Random.Range(0,4);
					if(CurrentTurn.CanSelect[SelectingPawnNum])
					{
						
						MainCameraClass.CameraState=CameraStates.AroundPawn;
						MainCameraClass.TargetTransform=CurrentTurn.Pawns[SelectingPawnNum].transform;
						MainCameraClass.Lerp=true;
						if(CurrentTurn.Pawns[SelectingPawnNum].State==0)
						{
							StartGameState(GameStates.PawnEnter);
						
							MenuControl.GeneralMenuControl.Menus[1].Disable();
							CurrentTurn.LastPawnNum=SelectingPawnNum;
						}
						else
						{
							StartGameState(GameStates.PawnMove);
							MenuControl.GeneralMenuControl.Menus[1].Disable();
							CurrentTurn.LastPawnNum=SelectingPawnNum;
						}
						
						break;
					}
				}
				
			}
			break;
		case GameStates.PawnMove:
			
			// MoveStepLerp advances 2 per second. yup = 1-4(t-0.5)^2 is 0 at t=0 and t=1 and 1 at
			// t=0.5, which lifts the pawn up to 0.3 units mid-hop. Vector3.Lerp clamps t, so
			// between 1 and 1.2 the pawn rests on its tile; there yup turns negative and is
			// clamped to no lift.
			MoveStepLerp+=2f*Time.deltaTime;
			float yup=1-4*Mathf.Abs(MoveStepLerp-0.5f)*Mathf.Abs(MoveStepLerp-0.5f);
			
			CurrentTurn.Pawns[SelectingPawnNum].transform.position=Vector3.Lerp(CurrentTurn.Pawns[SelectingPawnNum].LastPosition,CurrentTurn.Pawns[SelectingPawnNum].NextPosition,MoveStepLerp)
				+Vector3.Lerp(Vector3.zero,new Vector3(0,0.3f,0),yup);
			
			// A hop ends once the clock passes 1.2, about 0.6 seconds. When the hop count reaches
			// the dice value (for example, the sixth hop of a 6), hits are resolved; otherwise the
			// next tile is targeted.
			if(MoveStepLerp>1.2f)
			{
				MoveStepLerp=0f;
				MoveStepNum++;
				if(MoveStepNum==LastDiceNumber) 
				{// all steps are done,now process hitting enemy 
					HandleEnemyHit();
					StartGameState(GameStates.PlayedPlayerView);
					
				}
				else
				{//move next step
					ProccessNextSingleStep();
										audio.PlayOneShot(AudioClips[0]);
				}
				
			}
			break;
			
		case GameStates.PawnEnter:
			
			// Entering runs at half the hop speed with a higher 2-unit arc, and it is a single
			// move whatever the dice showed.
			MoveStepLerp+=1f*Time.deltaTime;
			float yv=1-4*Mathf.Abs(MoveStepLerp-0.5f)*Mathf.Abs(MoveStepLerp-0.5f);
			
			CurrentTurn.Pawns[SelectingPawnNum].transform.position=Vector3.Lerp(CurrentTurn.Pawns[SelectingPawnNum].LastPosition,CurrentTurn.Pawns[SelectingPawnNum].NextPosition,MoveStepLerp)
				+Vector3.Lerp(Vector3.zero,new Vector3(0,2f,0),yv);
			if(MoveStepLerp>1.2f)
			{
				MoveStepLerp=0f;
				
				HandleEnemyHit();
				StartGameState(GameStates.PlayedPlayerView);
			}
			
			break;
		}
	
	}
	/// <summary>
	/// Sets the state and stamps its start time, then runs the entry setup for that state; any
	/// state without a case here only changes GameState.
	/// </summary>
	public void StartGameState(GameStates state)
	{
		GameState=state;
		StateStartTime=Time.time;
		switch(state)
		{
		case GameStates.StartScene:
			MainCameraClass.ViewAngle=0;
			MainCameraClass.PositionOffset=new Vector3(-15,6,0);
			MainCameraClass.CameraState=CameraStates.AroundGround;
			MainCameraClass.TargetPosition=Vector3.zero;
			MainCameraClass.Lerp=true;
			MenuControl.GeneralMenuControl.Menus[0].Disable();
		
			
			break;
		case GameStates.PlayGroundView:
			// Rotates the ground view by 90 degrees per turn index; for example, Turn 2 gives
			// -180.
			MainCameraClass.ViewAngle=-1*Turn*90;
			MainCameraClass.PositionOffset=new Vector3(-11,3,-11);
			MainCameraClass.CameraState=CameraStates.AroundGround;
			MainCameraClass.TargetPosition=Vector3.zero;
			MainCameraClass.Lerp=true;
			
			break;
			
			case GameStates.WinnerView:
			MainCameraClass.ViewAngle=-1*Turn*90;
			MainCameraClass.PositionOffset=new Vector3(-11,3,-11);
			MainCameraClass.CameraState=CameraStates.AroundGround;
			MainCameraClass.TargetPosition=Vector3.zero;
			MainCameraClass.Lerp=false;
			
			audio.PlayOneShot(AudioClips[2]);
			CurrentTurn.WinParticle();
			break;
			case GameStates.EndView:
			MainCameraClass.ViewAngle=0;
			MainCameraClass.PositionOffset=new Vector3(-13,6,0);
			MainCameraClass.CameraState=CameraStates.AroundGround;
			MainCameraClass.TargetPosition=Vector3.zero;
			MainCameraClass.Lerp=true;
			
			// Shows the fourth menu and hides the first three.
			MenuControl.GeneralMenuControl.Menus[3].Show();
			MenuControl.GeneralMenuControl.Menus[0].Disable();
			MenuControl.GeneralMenuControl.Menus[1].Disable();
			MenuControl.GeneralMenuControl.Menus[2].Disable();
				audio.PlayOneShot(AudioClips[2]);
			break;
		case GameStates.PlayedPlayerView:
			
			break;
		
		case GameStates.Shake:
			RollCamera.enabled=true;
			// Resets the roll camera, hides the dice and resets the arm so a fresh roll can begin.
			RollCameraClass.transform.localPosition=RollCameraClass.InitPosition;
			RollCameraClass.Move=false;
			
			Dice.SetActive(false);
			RollArm.ResetArm();
			
			
			break;
		
		case GameStates.SelectPawn:
			
			MainCameraClass.ViewAngle=0f;
			// The camera offset is the direction from the origin to pawn 0, scaled to 4 units and
			// raised by 2.5; for example, a pawn at (3,0,4) gives (2.4,2.5,3.2).
			MainCameraClass.PositionOffset=CurrentTurn.Pawns[0].transform.position;
			MainCameraClass.PositionOffset.Normalize();
			MainCameraClass.PositionOffset*=4;
			MainCameraClass.PositionOffset.y+=2.5f;
			// Selection starts on the pawn this player moved last.
			SelectingPawnNum=CurrentTurn.LastPawnNum;
			
			MainCameraClass.CameraState=CameraStates.AroundPawn;
			MainCameraClass.TargetTransform=CurrentTurn.Pawns[CurrentTurn.LastPawnNum].transform;
			MainCameraClass.Lerp=true;
			// Only human players get the pawn selection menu.
			if(CurrentTurn.PlayerType==PlayerTypes.Human) MenuControl.GeneralMenuControl.Menus[1].Show();
			
			
			break;
		case GameStates.PawnMove:
			MoveStepNum=0;
			MoveStepLerp=0f;
			// Plans LastDiceNumber hops and targets the first tile at once; Update targets each
			// later one.
			MoveMaxStep=LastDiceNumber;
			ProccessNextSingleStep();
			audio.PlayOneShot(AudioClips[0]);
			break;
		case GameStates.PawnEnter:
			MoveStepNum=0;
			MoveStepLerp=0f;
			MoveMaxStep=1;
			
			// The pawn is committed to the board before the animation starts: its State becomes 1
			// and its HouseNumber becomes the team's start tile, so HandleEnemyHit can compare
			// tiles at the end.
			CurrentTurn.Pawns[SelectingPawnNum].LastPosition=CurrentTurn.Pawns[SelectingPawnNum].transform.position;
			CurrentTurn.Pawns[SelectingPawnNum].NextPosition=PlayGround.CurrentGround.Tiles[PlayGround.CurrentGround.StartTileID[CurrentTurn.TeamNum]].Floor.position;
			CurrentTurn.Pawns[SelectingPawnNum].State=1;
			CurrentTurn.Pawns[SelectingPawnNum].HouseNumber=PlayGround.CurrentGround.StartTileID[CurrentTurn.TeamNum];
			
			break;
		}
		
	}
	/// <summary>
	/// Targets the next single tile for the selected pawn, starting from where it now stands. On
	/// the ring (State 1) the index wraps past TileNum back to 0, and a hop that crosses the team's
	/// EndTileID switches the pawn to State 2 on EndTiles[team*4]. For example, with EndTileID 9, a
	/// pawn on tile 9 goes to its first end tile instead of tile 10. In State 2 it steps along
	/// EndTiles[team*4+n].
	/// </summary>
	public void ProccessNextSingleStep()
	{
		
		CurrentTurn.Pawns[SelectingPawnNum].LastPosition=CurrentTurn.Pawns[SelectingPawnNum].transform.position;
		int houseNum=CurrentTurn.Pawns[SelectingPawnNum].HouseNumber+1;
		if(CurrentTurn.Pawns[SelectingPawnNum].State==1)
		{
			if(houseNum>=PlayGround.CurrentGround.TileNum) houseNum-=PlayGround.CurrentGround.TileNum; // Tile is count as circular
			if(CurrentTurn.Pawns[SelectingPawnNum].HouseNumber<=PlayGround.CurrentGround.EndTileID[CurrentTurn.TeamNum] && houseNum>PlayGround.CurrentGround.EndTileID[CurrentTurn.TeamNum]  )
			{
				//if the pawn is in the circular route,and enter final stage  
				houseNum=0;
				// EndTiles holds four tiles per team, so team 1's first end tile is index 4.
				CurrentTurn.Pawns[SelectingPawnNum].NextPosition=PlayGround.CurrentGround.EndTiles[CurrentTurn.TeamNum*4+houseNum].Floor.position;
				CurrentTurn.Pawns[SelectingPawnNum].State=2;
				CurrentTurn.Pawns[SelectingPawnNum].HouseNumber=houseNum;
			}
			else
			{
				CurrentTurn.Pawns[SelectingPawnNum].NextPosition=PlayGround.CurrentGround.Tiles[houseNum].Floor.position;
				CurrentTurn.Pawns[SelectingPawnNum].HouseNumber=houseNum;
			}

		}
		else if(CurrentTurn.Pawns[SelectingPawnNum].State==2)
		{
			CurrentTurn.Pawns[SelectingPawnNum].NextPosition=PlayGround.CurrentGround.EndTiles[CurrentTurn.TeamNum*4+houseNum].Floor.position;
			CurrentTurn.Pawns[SelectingPawnNum].HouseNumber=houseNum;
			
		}
		
	}
	/// <summary>
	/// True only when all four of CurrentTurn's pawns are in State 2.
	/// </summary>
	public bool CheckWin()
	{
		for(int i=0;i<4;i++)
		{
			if(CurrentTurn.Pawns[i].State!=2) return false;
		}
		return true;
	}
	
	/// <summary>
	/// Advances Turn cyclically 0→1→2→3→0 and skips None seats; for example, from 3 with seat 0
	/// empty it lands on 1. It then refreshes the turn image.
	/// </summary>
	public void NextTurn()
	{
		while(true)
		{
		Turn++;
		if(Turn>3)Turn=0;
			if(Players[Turn].PlayerType!=PlayerTypes.None)
			{
				break;
			}
		}
		CurrentTurn=Players[Turn];
		
		MenuControl.GeneralMenuControl.Menus[0].SendMessage("UpdateTurnImage");
	}
	public void HandleEnemyHit()
	{//Check if enter tile has enemy ,if so, kick the enemy out
		// Turn is the moving team, so only pawns of other teams can match; the first match is sent
		// back through its owner.
		Pawn Enenmy=FindEnemyPawnInHouse(Turn,CurrentTurn.Pawns[SelectingPawnNum]);
		if(Enenmy!=null)
		{
			audio.PlayOneShot(AudioClips[1]);
			Enenmy.Owner.KickPawnOut(Enenmy);
		}
		
	}
	/// <summary>
	/// Returns the first pawn of another occupied team that has the same HouseNumber as the given
	/// pawn while both are in State 1, or null if there is none. Pawns in State 0 or State 2 never
	/// match.
	/// </summary>
	public Pawn FindEnemyPawnInHouse(int myTeam,Pawn pawn)
	{
		for(int i=0;i<4;i++)
		{
			if(i!=myTeam && Players[i].PlayerType!=PlayerTypes.None)
			{
				for(int j=0;j<4;j++)
				{
					if(Players[i].Pawns[j].State==1 && pawn.State==1 &&
					   Players[i].Pawns[j].HouseNumber==pawn.HouseNumber)
					{
						return Players[i].Pawns[j];
					}
				}
			}
		}
		return null;
	}
	
	/// <summary>
	/// Puts all of the current player's pawns in State 2 without moving them, so the next CheckWin
	/// returns true.
	/// </summary>
	public void FakeWin()
	{
		for(int i=0;i<4;i++)
		{
			CurrentTurn.Pawns[i].State=2;
		}
	}
	private void OnGUI()
	{
		// The debug labels are drawn only when this local is true.
		bool debuggingtext=false;
		
		if(debuggingtext)
		{
		GUI.Label(new Rect(5,5,100,50),"Turn : Player "+(Turn+1).ToString());
		GUI.Label(new Rect(200,5,100,50),"State : "+GameState.ToString());
		if(LastDiceNumber!=0)GUI.Label(new Rect(5,35,100,50),"Dice : "+LastDiceNumber);
		}
		
		
	}
}

/*
 * Holds one team's four pawns and works out which of them can legally use the current die roll.
 * InitPawns spawns the pawns onto the team's stack tiles, CheckMoveOptions reads GameControl's
 * last roll and PlayGround's track indices to fill CanSelect, and KickPawnOut sends a pawn back to
 * its stack. A pawn's State is 0 on its stack, 1 on the track with HouseNumber as a Tiles index,
 * and 2 in the home row with HouseNumber as a home index from 0 to 3.
 */
using UnityEngine;

public class Player : MonoBehaviour
{
    public Tile[] StackTiles = new Tile[4];
    public Pawn[] Pawns;
    public Color TeamColor = Color.white;
    public GameObject PawnPrefab;
    public PlayerTypes PlayerType = PlayerTypes.CPU;
    public int TeamNum;
    public GameObject HitParticle1;
    public GameObject SpawnParticle1;
    public GameObject[] PawnPrefabs;
    public int PawnNum;
    public int LastPawnNum;
    public bool[] CanSelect = new bool[4];
    public bool Win = false;
	// Use this for initialization
	void Start () {
	}
	// Update is called once per frame
	void Update () {
	}
    public void InitPawns()
    {
        Pawns = new Pawn[4];

        for (int j = 0; j < 4; j++)
        {
            // Every pawn uses the same prefab, chosen by PawnNum, and sits on the stack tile that
            // matches its id.
            GameObject _Pawn = (GameObject)Instantiate(PawnPrefabs[PawnNum]);
            _Pawn.transform.position = StackTiles[j].Floor.position;
            Pawns[j] = _Pawn.GetComponent<Pawn>();
            Pawns[j].Owner = this;
            Pawns[j].id = j;
        }
    }
    public bool HavePawnInGame()
    {
        // Only State 0 is checked, so pawns in the home row also count as in the game.
        for (int i = 0; i < 4; i++)
        {
            if(Pawns[i].State != 0)
            {
                return true;
            }
        }
        return false;
    }
    public void KickPawnOut(Pawn p)
    {
        GameObject GB = (GameObject)Instantiate(HitParticle1);
        GB.transform.position = p.transform.position;
        p.State = 0;
        p.HouseNumber = 0;
        // The pawn returns to the stack tile of its own id, so each id keeps its own slot.
        p.transform.position = StackTiles[p.id].Floor.position;
        GB = (GameObject)Instantiate(SpawnParticle1);
        GB.transform.position = p.transform.position;
    }
    public void WinParticle()
    {
        for (int j = 0; j < 4; j++)
        {
            GameObject GB = (GameObject)Instantiate(HitParticle1);
            GB.transform.position = Pawns[j].transform.position;
            GB = (GameObject)Instantiate(SpawnParticle1);
            GB.transform.position = Pawns[j].transform.position;
            
        }
    }
	public bool CheckMoveOptions()
    {
        // The array is replaced on each call. Afterwards CanSelect[j] says whether pawn j may
        // move, and the return value says whether any pawn may.
        CanSelect = new bool[4];
        bool CanCheck = true;
        for (int j = 0; j < 4; j++)
        {
            CanSelect[j] = false;
            if (Pawns[j].State == 0)
            {
                // Leaving the stack needs a 6, and it is refused while a team pawn in play
                // occupies the team's start tile.
                if (GameControl.CurrentGameControl.LastDiceNumber == 6)
                {
                    CanCheck = true;
                    for (int k = 0; k < 4; k++)
                    {
                        if (Pawns[k].State == 1)
                        {
                            if (Pawns[k].HouseNumber == PlayGround.CurrentGround.StartTileID[TeamNum])
                            {
                                CanCheck = false;
                                break;
                            }
                        }
                    }
                    if (CanCheck)
                    {
                        CanSelect[j] = true;
                    }
                }
            }
            else if (Pawns[j].State == 1)
            {

                int HMove = Pawns[j].HouseNumber + GameControl.CurrentGameControl.LastDiceNumber;

                // Team 0 starts at index 0 and turns home at TileNum - EdgeHalfSize, so it never
                // has to cross the end of the array; the other teams do.
                if (HMove >= PlayGround.CurrentGround.TileNum && TeamNum != 0)
                {
                    HMove -= PlayGround.CurrentGround.TileNum;
                }
                // The HouseNumber <= EndTileID test stops a pawn that has just entered at its
                // start, which lies above its end tile, from turning home before it has wrapped.
                // Example for team 1, whose end tile is 9: from 7 with a 4, HMove is 11, which
                // becomes 2 steps in and home index 1; from 9 with a 6 the move needs 6 steps and
                // is refused.
                if (Pawns[j].HouseNumber <= PlayGround.CurrentGround.EndTileID[TeamNum] && HMove > PlayGround.CurrentGround.EndTileID[TeamNum])
                {
                    HMove -= PlayGround.CurrentGround.EndTileID[TeamNum];
                    if (HMove <= 4)
                    {
                        HMove--;
                        CanCheck = true;
                        for (int k = 0; k < 4; k++)
                        {
                            if (Pawns[k].State == 2 & Pawns[k].HouseNumber == HMove)
                            {
                                CanCheck = false;
                                break;
                            }
                        }
                        if (CanCheck)
                        {
                            CanSelect[j] = true;
                        }
                    }
                }
                else
                {
                    CanCheck = true;
                    for (int k = 0; k < 4; k++)
                    {
                        // On the track only the team's own pawns block a landing tile; other
                        // teams' pawns are not checked here.
                        if (Pawns[k].State == 1 & Pawns[k].HouseNumber == HMove)
                        {
                            CanCheck = false;
                            break;
                        }
                        
                    }
                    if (CanCheck)
                    {
                        CanSelect[j] = true;
                    }
                }
            }
            else
            {
                int HMove = Pawns[j].HouseNumber + GameControl.CurrentGameControl.LastDiceNumber;
                // In the home row a pawn may move only if it stays within index 3 and lands on a
                // free home slot.
                if (HMove <= 3)
                {
                    CanCheck = true;
                    for (int k = 0; k < 4; k++)
                    {
                        if (Pawns[k].State == 2 & Pawns[k].HouseNumber == HMove)
                        {
                            CanCheck = false;
                            break;
                        }

                    }
                    if (CanCheck)
                    {
                        CanSelect[j] = true;
                    }
                }

            }
        }
        for (int j = 0; j < 4; j++)
        {
            if (CanSelect[j])
            {
                return true;
            }
        }
        return false;
	}
}

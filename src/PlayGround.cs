/*
 * Builds the board at runtime by instantiating tile prefabs under this object. It makes a loop
 * track in Tiles, four home rows and four four-tile stacks, and records for each team an entry
 * index and a turn-off index into the track. The constructor publishes the instance as
 * CurrentGround, which Player reads when it checks moves, so one of the Create methods must have
 * run before then. The square layout fills every array, and the circle layout records the track
 * and its index tables.
 */
using UnityEngine;
using System.Collections;

public class PlayGround : MonoBehaviour
{
    public static PlayGround CurrentGround;
    public PlayGround()
    {
        CurrentGround = this;
    }
    public int EdgeHalfSize = 9;
    public GameObject GroundTile;
    public GameObject[] ColorTiles;
    public Tile[] Tiles;
    public Tile[] EndTiles;
    public Tile[] OutsideStackTiles;
    public int TileNum;
    /// <summary>
    /// Index in Tiles where team j's pawns enter the track.
    /// </summary>
    public int[] StartTileID;
    /// <summary>
    /// Index in Tiles of the last track tile before team j turns into its home row.
    /// </summary>
    public int[] EndTileID;
	// Use this for initialization
	void Start () {
        

	}
    /// <summary>
    /// Each side gets 2*EdgeHalfSize tiles, so the Tiles array holds 8*EdgeHalfSize.
    /// </summary>
    public void CreateSquareGround()
    {
        /* InitVars */
        Tiles = new Tile[8 * EdgeHalfSize];
        TileNum = 0;
        // With EdgeHalfSize 9 the corners sit at ±9, and each side is split into 18 one-unit
        // steps, which gives 72 tiles. The first tile of each side uses that team's colour prefab.
        Vector3[] points = { 
                                      EdgeHalfSize * new Vector3(-1, 0, -1),
                                      EdgeHalfSize * new Vector3( 1, 0, -1),
                                      EdgeHalfSize * new Vector3( 1, 0,  1),
                                      EdgeHalfSize * new Vector3(-1, 0,  1),
                                      EdgeHalfSize * new Vector3(-1, 0, -1)};
        StartTileID = new int[4];
        EndTileID = new int[4];

        /* Creat Tiles */
        for (int j = 0; j < 4; j++)
        {
            Vector3 AddVec = (1f / (2 * EdgeHalfSize)) * (points[j + 1] - points[j]);
            // Team starts fall on 0, 18, 36 and 54, and each end tile sits half a side back, at 9,
            // 27 and 45 for teams 1 to 3. Team 0's value here would be -9, so it is replaced after
            // the loop by TileNum - EdgeHalfSize, which is 63.
            StartTileID[j] = TileNum;
            EndTileID[j] = TileNum - EdgeHalfSize;
            for (int i = 0; i < 2 * EdgeHalfSize; i++)
            {
                GameObject GT;
                if (i == 0)
                {
                    GT = (GameObject)Instantiate(ColorTiles[j]);
                }
                else
                {
                    GT = (GameObject)Instantiate(GroundTile);
                }
                GT.transform.position = points[j] + i * AddVec;
                Tiles[TileNum++] = GT.GetComponent<Tile>();
                GT.transform.parent = this.transform;
            }
        }
        EndTileID[0] = TileNum - EdgeHalfSize;

        /* Make Ends */
        EndTiles = new Tile[16];
        for (int j = 0; j < 4; j++)
        {
            // Each home row heads from its end tile toward the board centre in one-unit steps.
            // Example: end tile 9 sits at (0, 0, -9), so its row lies at z = -8, -7, -6 and -5,
            // and each tile is stretched 0.6 more along z than the one before.
            Vector3 AddVec = (-Tiles[EndTileID[j]].transform.position);
            AddVec.Normalize();
            for (int i = 1; i < 5; i++)
            {
                GameObject GT;
             
                GT = (GameObject)Instantiate(ColorTiles[j]);
                
                GT.transform.position = Tiles[EndTileID[j]].transform.position + i * AddVec;
                GT.transform.localScale += new Vector3(0, 0, i*0.6f);
                GT.transform.parent = this.transform;
                // Team j's home tiles occupy EndTiles 4j to 4j+3, ordered from the track inward.
                EndTiles[j*4 + i - 1] = GT.GetComponent<Tile>();
            }
        }

        /* Out Sidde Stack Tiles */
        Vector3[] PlayerAddVecs = { new Vector3(-0.5f, 0, -0.5f),
                                    new Vector3( 0.5f, 0, -0.5f),
                                    new Vector3( 0.5f, 0,  0.5f),
                                    new Vector3(-0.5f, 0,  0.5f)};
        Vector3[] PointAddVecs = { new Vector3(-1, 0, -1),
                                      new Vector3( 1, 0, -1),
                                      new Vector3( 1, 0,  1),
                                      new Vector3(-1, 0,  1)};

        OutsideStackTiles = new Tile[16];
        int q = 0;
        for (int j = 0; j < 4; j++)
        {
            for (int i = 0; i < 4; i++)
            {
                GameObject GT = (GameObject)Instantiate(GroundTile);
                // Each stack is a 2x2 block with tiles one unit apart, centred two units
                // diagonally outside the team's start tile. Team 0's start at (-9, 0, -9) puts its
                // stack around (-11, 0, -11), and its entries are 4j to 4j+3.
                GT.transform.position = Tiles[StartTileID[j]].transform.position + 2 * PointAddVecs[j] + PlayerAddVecs[i];
                GT.transform.parent = this.transform;
                OutsideStackTiles[q++] = GT.GetComponent<Tile>();
                
            }
        }
    }
    public void CreateCircleGround()
    {
        /* InitVars */
        Tiles = new Tile[60];
        TileNum = 0;
        StartTileID = new int[4];
        EndTileID = new int[4];

        /* Creat Tiles */
        float step = Mathf.PI / 16;
        // 32 steps of π/16 go once round a circle of radius EdgeHalfSize, and each tile's y
        // rotation is minus that angle in degrees.
        for (int i = 0; i < 32; i++)
        {
            GameObject GT = (GameObject)Instantiate(GroundTile);
            GT.transform.position = EdgeHalfSize * new Vector3(Mathf.Cos(i * step), 0, Mathf.Sin(i * step));
            Tiles[TileNum++] = GT.GetComponent<Tile>();
            GT.transform.localRotation = Quaternion.Euler(new Vector3(0, -i * 360/(2*Mathf.PI) * step, 0));
            GT.transform.parent = this.transform;
        }
        for (int j = 0; j < 4; j++)
        {
            // With 32 tiles the starts are 0, 8, 16 and 24, and each end is 8 tiles before its
            // start. Team 0's end is then set to 24, which is three quarters of the way round the
            // loop.
            StartTileID[j] = (int)(j * (TileNum / 4f));
            EndTileID[j] = StartTileID[j] - (int)(TileNum / 4f);
        }
        EndTileID[0] = TileNum - (int)(TileNum / 4f);

        /* Make Ends */
        for (int j = 0; j < 4; j++)
        {
            Vector3 AddVec = (-Tiles[EndTileID[j]].transform.position);
            AddVec.Normalize();
            for (int i = 1; i < 5; i++)
            {
                GameObject GT = (GameObject)Instantiate(GroundTile);
                GT.transform.position = Tiles[EndTileID[j]].transform.position + i * AddVec;
                GT.transform.parent = this.transform;
            }
        }

        Vector3[] PlayerAddVecs = { new Vector3(-0.5f, 0, -0.5f),
                                    new Vector3( 0.5f, 0, -0.5f),
                                    new Vector3( 0.5f, 0,  0.5f),
                                    new Vector3(-0.5f, 0,  0.5f)};
        Vector3[] PointAddVecs = { new Vector3(-1, 0, -1),
                                      new Vector3( 1, 0, -1),
                                      new Vector3( 1, 0,  1),
                                      new Vector3(-1, 0,  1)};
        for (int j = 0; j < 4; j++)
        {
            for (int i = 0; i < 4; i++)
            {
                GameObject GT = (GameObject)Instantiate(GroundTile);
                GT.transform.position = Tiles[StartTileID[j]].transform.position + 2 * PointAddVecs[j] + PlayerAddVecs[i];
                GT.transform.parent = this.transform;

            }
        }
    }
	// Update is called once per frame
	void Update () {
	}
    void OnGUI()
    {
        
        bool DebugTiles = false;
        // Setting DebugTiles to true labels each track tile and each EndTiles entry with its index
        // at its projected screen position, with y flipped for GUI coordinates.
        if (DebugTiles)
        {
            GameObject MainCamera = GameObject.FindGameObjectWithTag("MainCamera");

            for (int i = 0; i < TileNum; i++)
            {
                Vector2 ScreenPos = MainCamera.camera.WorldToScreenPoint(Tiles[i].transform.position);
                ScreenPos.y = Screen.height - ScreenPos.y;
                GUI.Label(new Rect(ScreenPos.x, ScreenPos.y, 50, 50), i.ToString());

            }
            for (int i = 0; i < 16; i++)
            {
                Vector2 ScreenPos = MainCamera.camera.WorldToScreenPoint(EndTiles[i].transform.position);
                ScreenPos.y = Screen.height - ScreenPos.y;
                GUI.Label(new Rect(ScreenPos.x, ScreenPos.y, 50, 50), i.ToString());

            }
        }
    }
}

using UnityEngine;

public class Pawn : MonoBehaviour
{
    /// <summary>
    /// Player.CheckMoveOptions treats state 0 as waiting at the stack, 1 as on the track, and 2 as
    /// inside the home column.
    /// </summary>
    public int State; // 0:out of house 1:in play 2:in house
    public int HouseNumber;
    public Player Owner;
    public int id; // pawn id 0to3
    public Texture Icon;
    public Vector3 LastPosition;
    public Vector3 NextPosition;
    public GameObject Body;
	// Use this for initialization
	void Start () {
        
	}
	
	// Update is called once per frame
	void Update () {
        Vector3 DeltaSceen = GameControl.CurrentGameControl.MainCameraClass.transform.position - transform.position;
        // Zeroing y keeps the pawn upright while it turns horizontally to face the camera.
        DeltaSceen.y = 0;
        transform.forward = DeltaSceen;
	}
    void OnGUI()
    {
        
    }
}

using UnityEngine;

public class Tile : MonoBehaviour
{
    public Transform Floor; // the spot a pawn stands on
}

using UnityEngine;

public class MenuControl : MonoBehaviour
{
    /// <summary>
    /// Set in the constructor, so the last constructed MenuControl wins. Menus dereference it from
    /// their Start.
    /// </summary>
    public static MenuControl GeneralMenuControl;
    public int MenuNum;
    
    public GameObject MainCamera;
    /// <summary>
    /// Navigation order used by the menus: 0 main, 1 player types, 2 pawns, 3 dice/world,
    /// 4 products.
    /// </summary>
    public Menu[] Menus;
    public GUISkin skin;
    public Texture Coin;
    public Texture SimpleSquare;

    public MenuControl()
    {
        GeneralMenuControl = this;
    }
	// Use this for initialization
	void Start () {
        MainCamera = GameObject.Find("Main Camera");
        FadeSystem.CurrentFadeSystem.StartFadeIn(0.4f);
	}
	
	// Update is called once per frame
	void Update () {
	}
}

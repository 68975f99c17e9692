/*
 * Secondary menu reached from the main menu. Its first button returns to Menus[0], and the next
 * four each open a fixed store page through Application.OpenURL, which hands the address to the
 * system. OnGUI draws the backdrop with TeamLogo at the top right.
 */
using UnityEngine;

public class ProductsMenu : Menu {
    public Texture TeamLogo;

	// Use this for initialization
	void Start () {
        // The menu is deactivated after its handlers are wired, and it stays hidden until the main
        // menu's second button calls Show.
        gameObject.SetActive(false);
        Buttons[0].ButtonClicked += MenuControl.GeneralMenuControl.Menus[0].Show;
        Buttons[0].ButtonClicked += Disable;
        Buttons[1].ButtonClicked += OpenWeb1;
        Buttons[2].ButtonClicked += OpenWeb2;
        Buttons[3].ButtonClicked += OpenWeb3;
        Buttons[4].ButtonClicked += OpenWeb4;
	}
	
	// Update is called once per frame
	void Update () {
	}
    public void OpenWeb1()
    {
        Application.OpenURL("http://cafebazaar.ir/app/com.example.game1");
    }
    public void OpenWeb2()
    {
        Application.OpenURL("http://cafebazaar.ir/app/com.example.actionmovie");
    }

    public void OpenWeb3()
    {
        Application.OpenURL("http://cafebazaar.ir/app/com.example.game3");
    }
    public void OpenWeb4()
    {
        Application.OpenURL("http://cafebazaar.ir/app/com.example.game4");
    }

    void OnGUI()
    {
        GUI.depth = 15;
        GUI.DrawTexture(new Rect(0, 0, Screen.width, Screen.height), MenuBack);
        GUI.DrawTexture(new Rect(0.68f * Screen.width,
                          0.06f * Screen.height,
                          0.3f * Screen.width,
                          0.2f * Screen.height), TeamLogo);
    }
}

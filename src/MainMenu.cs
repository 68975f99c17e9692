/*
 * Acts as the root menu. On start it shows itself, routes its first two buttons to other menus and
 * its third to quitting, and calls MagnetControl.ShowAd(true). OnGUI paints the backdrop and a
 * logo that pulses in size.
 */
using UnityEngine;

public class MainMenu : Menu {
    float LogoArc1;
    Vector2 LogoPosition;

	// Use this for initialization
	void Start () {
        gameObject.SetActive(true);
        // Each of these buttons first shows the target menu and then hides this one, in
        // subscription order.
        Buttons[0].ButtonClicked += MenuControl.GeneralMenuControl.Menus[1].Show;
        Buttons[0].ButtonClicked += Disable;
        // Button 1 opens Menus[4] (the products menu) the same way.
        Buttons[1].ButtonClicked += MenuControl.GeneralMenuControl.Menus[4].Show;
        Buttons[1].ButtonClicked += Disable;

        MagnetControl.MainMagnetControl.ShowAd(true);

        Buttons[2].ButtonClicked += ExitGame;
	}
	
	// Update is called once per frame
	void Update () {
        LogoArc1 += 4* Time.deltaTime;
        if (Buttons[3].Clicked)
        {
            Debug.Log("lll");
            MagnetControl.MainMagnetControl.ShowAd(true);
        }
	}
    public override void Show()
    {
        base.Show();
    }
    public void ExitGame()
    {
        Application.Quit();
    }
    void OnGUI()
    {
       
        GUI.skin = MenuControl.GeneralMenuControl.skin;
        GUI.skin.label.fontSize = (int)(0.03f * Screen.width);
        GUI.skin.label.alignment = TextAnchor.MiddleLeft;
        GUI.DrawTexture(new Rect(0, 0, Screen.width, Screen.height), MenuBack);

        GUI.skin.label.alignment = TextAnchor.MiddleCenter;
        GUI.depth = 15;
        // arc swings between 0.9 and 1.1 with a period of about 1.57 s, since LogoArc1 grows by 4
        // radians per second. The rect's centre stays at (0.6, 0.35) of the screen while its size
        // scales by arc.
        float arc = (1 + 0.1f * Mathf.Cos(LogoArc1));
        Rect r = new Rect((0.6f - 0.35f*arc) * Screen.width,
                          (0.35f - 0.25f*arc) * Screen.height, 
                          0.7f * arc * Screen.width, 
                          0.5f * arc * Screen.height);

        GUI.DrawTexture(r, GameLogo);
    }
}

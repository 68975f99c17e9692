/*
 * Lets each of four seats cycle its pawn look and saves the choices as PlayerPawn0 to PlayerPawn3
 * before moving on to Menus[3]. It reads the seat types from PMenu, so Show has to run after the
 * player menu has set them, which that menu's next button does by saving first and then showing
 * this one.
 */
using UnityEngine;

public class PawnMenu : Menu {

    public PlayerMenu PMenu;
    public Texture[] PawnImages;
    public Texture CrossImage;
    public int[] PlayerPawnNum = new int[4];
	// Use this for initialization
	void Start () {
        gameObject.SetActive(false);
        // SaveData is subscribed before navigation, so the preferences are written before the next
        // menu appears.
        Buttons[5].ButtonClicked += SaveData;
        Buttons[5].ButtonClicked += MenuControl.GeneralMenuControl.Menus[3].Show;
        Buttons[5].ButtonClicked += Disable;

        Buttons[4].ButtonClicked += MenuControl.GeneralMenuControl.Menus[1].Show;
        Buttons[4].ButtonClicked += Disable;
	}
	
	// Update is called once per frame
	void Update () {
        for (int i = 0; i < 4; i++)
        {
            // Empty seats (None) cannot cycle their look. Show gives them the cross image instead.
            if (PMenu.PlayerTypeNum[i] != (int)PlayerTypes.None)
            {
                if (Buttons[i].Clicked)
                {
                    PlayerPawnNum[i]++;
                    // Indices run from 0 to 4 and then wrap, so PawnImages needs five entries.
                    if (PlayerPawnNum[i] > 4)
                    {
                        PlayerPawnNum[i] = 0;
                    }
                    Buttons[i].Image = PawnImages[PlayerPawnNum[i]];
                }
            }
        }
	}
    public override void Show()
    {
        base.Show();

        // Every Show resets seat i to look i and discards any earlier cycling, so the four seats
        // start with distinct looks.
        PlayerPawnNum = new int[4];
        for (int i = 0; i < 4; i++)
        {
            PlayerPawnNum[i] = i;
            if (PMenu.PlayerTypeNum[i] == (int)PlayerTypes.None)
            {
                Buttons[i].Image = CrossImage;
            
            }
            else
            {
                Buttons[i].Image = PawnImages[PlayerPawnNum[i]];
            }
        }
    }
    public void SaveData()
    {
        for (int i = 0; i < 4; i++)
        {
            PlayerPrefs.SetInt("PlayerPawn" + i, PlayerPawnNum[i]);
        }
        PlayerPrefs.Save();
    }
    void OnGUI()
    {
        GUI.depth = 15;
        GUI.DrawTexture(new Rect(0, 0, Screen.width, Screen.height), MenuBack);
        GUI.DrawTexture(new Rect(0.68f * Screen.width,
                          0.06f * Screen.height,
                          0.3f * Screen.width,
                          0.2f * Screen.height), GameLogo);
    }
}

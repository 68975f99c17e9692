using UnityEngine;

/// <summary>
/// Per-seat player-type picker. Types cycle 0, 1, 2, and type 2 is treated by PawnMenu as an unused
/// seat.
/// </summary>
public class PlayerMenu : Menu
{

    public Texture[] PlayerTypeImages;
    public int[] PlayerTypeNum = new int[4];
	// Use this for initialization
	void Start () {
        gameObject.SetActive(false);
        // Defaults: seat 0 is type 0 and the rest are type 1.
        PlayerTypeNum[0] = 0;
        PlayerTypeNum[1] = 1;
        PlayerTypeNum[2] = 1;
        PlayerTypeNum[3] = 1;

        Buttons[5].ButtonClicked += SaveData;
        Buttons[5].ButtonClicked += MenuControl.GeneralMenuControl.Menus[2].Show;
        Buttons[5].ButtonClicked += Disable;

        Buttons[4].ButtonClicked += MenuControl.GeneralMenuControl.Menus[0].Show;
        Buttons[4].ButtonClicked += Disable;
	}
	
	// Update is called once per frame
	void Update () {
        for (int i = 0; i < 4; i++)
        {
            if (Buttons[i].Clicked)
            {
                PlayerTypeNum[i]++;
                // Types wrap after 2, so PlayerTypeImages needs three entries.
                if (PlayerTypeNum[i] > 2)
                {
                    PlayerTypeNum[i] = 0;
                }
                Buttons[i].Image = PlayerTypeImages[PlayerTypeNum[i]];
            }
        }
	}
    public void SaveData()
    {
        bool canSave = true;
        for (int i = 0; i < 4; i++)
        {
            // canSave stays true only when every seat is type 2.
            if (PlayerTypeNum[i] == 0 || PlayerTypeNum[i] == 1)
            {
                canSave = false;
                break;
            }
        }

        // With all four seats at type 2, seat 0 is forced back to type 0 before saving, so at
        // least one seat is always in play.
        if(canSave)
        {
            PlayerTypeNum[0] = 0;
            Buttons[0].Image = PlayerTypeImages[PlayerTypeNum[0]];
        }

        for (int i = 0; i < 4; i++)
        {
            // Stored as "PlayerType0".."PlayerType3".
            PlayerPrefs.SetInt("PlayerType" + i, PlayerTypeNum[i]);
        }
        PlayerPrefs.Save();
    }
    void OnGUI()
    {
        GUI.depth = 15;
        GUI.DrawTexture(new Rect(0,0,Screen.width,Screen.height),MenuBack);
        GUI.DrawTexture(new Rect(0.68f * Screen.width,
                          0.06f * Screen.height,
                          0.3f * Screen.width,
                          0.2f * Screen.height), GameLogo);
    }
}

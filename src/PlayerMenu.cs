using UnityEngine;

/// <summary>
/// Per-seat player-type picker. Types cycle Human, CPU, None, stored as ints, and None is treated by
/// PawnMenu as an unused seat.
/// </summary>
public class PlayerMenu : Menu
{

    public Texture[] PlayerTypeImages;
    public int[] PlayerTypeNum = new int[4];
	// Use this for initialization
	void Start () {
        gameObject.SetActive(false);
        // Defaults: seat 0 is Human and the rest are CPU.
        PlayerTypeNum[0] = (int)PlayerTypes.Human;
        PlayerTypeNum[1] = (int)PlayerTypes.CPU;
        PlayerTypeNum[2] = (int)PlayerTypes.CPU;
        PlayerTypeNum[3] = (int)PlayerTypes.CPU;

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
                // Types wrap after None, so PlayerTypeImages needs three entries.
                if (PlayerTypeNum[i] > (int)PlayerTypes.None)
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
            // canSave stays true only when every seat is None.
            if (PlayerTypeNum[i] == (int)PlayerTypes.Human || PlayerTypeNum[i] == (int)PlayerTypes.CPU)
            {
                canSave = false;
                break;
            }
        }

        // With all four seats at None, seat 0 is forced back to Human before saving, so at
        // least one seat is always in play.
        if(canSave)
        {
            PlayerTypeNum[0] = (int)PlayerTypes.Human;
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

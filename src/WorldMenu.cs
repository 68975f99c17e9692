/*
 * Last setup menu. The first button cycles the dice choice, back returns to Menus[2], and next
 * saves DiceNum to PlayerPrefs and then loads the LoadingScreen scene.
 */
using UnityEngine;

public class WorldMenu : Menu
{
    public Texture[] DiceImages;
    public int DiceNum = 0;
    void Start()
    {
        gameObject.SetActive(false);
        DiceNum = 0;
        // SaveData is subscribed before StartGame, so the choice is stored before the scene
        // changes.
        Buttons[5].ButtonClicked += SaveData;
        Buttons[5].ButtonClicked += StartGame;
        Buttons[4].ButtonClicked += MenuControl.GeneralMenuControl.Menus[2].Show;
        Buttons[4].ButtonClicked += Disable;
    }
    void Update()
    {
        if (Buttons[0].Clicked)
        {
            DiceNum++;
            // DiceNum runs from 0 to 3, so DiceImages needs four entries.
            if (DiceNum > 3)
            {
                DiceNum = 0;
            }
            Buttons[0].Image = DiceImages[DiceNum];
        }
    }
    public void SaveData()
    {
        PlayerPrefs.SetInt("DiceNum", DiceNum);
        PlayerPrefs.Save();
    }
    public void StartGame()
    {
        Application.LoadLevel("LoadingScreen");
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

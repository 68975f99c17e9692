using System;
using System.IO;
using System.Linq;
using UnityEngine;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

// Drives the example's scenes with the host's own commands.
static class Play
{
    public static readonly StringWriter Output = new StringWriter();

    static Play()
    {
        Scenes.Register();
        Console.SetOut(Output);
    }

    // Loads a scene afresh as the host does, with a fixed seed, and runs its first frames.
    public static void Load(string scene, bool android = false)
    {
        Application.platform = android ? RuntimePlatform.Android : RuntimePlatform.LinuxPlayer;
        Application.internetReachability = NetworkReachability.ReachableViaLocalAreaNetwork;
        Engine.QuitRequested = false;
        UnityEngine.Random.InitState(5);
        Output.GetStringBuilder().Clear();
        Engine.LoadScene(scene);
        Run("wait 0.1");
    }

    public static void Run(string command) { Program.Run(command); }
    public static Menu Menu(int i) => MenuControl.GeneralMenuControl.Menus[i];
    public static GameControl Game => GameControl.CurrentGameControl;
    public static bool Drawn(string what) => Engine.Draws.Any(d => d.What == what);
    public static int[] Saved(string key) => Enumerable.Range(0, 4).Select(i => PlayerPrefs.GetInt(key + i)).ToArray();
    // A button's centre in the host's pixels, "X Y".
    public static string At(Button b) => $"{b.Position.x * Screen.width:0} {b.Position.y * Screen.height:0}";

    // Clicks, or touches, a menu's button at its centre and lets its press animation fire.
    public static void Press(int menu, int button, bool touch = false)
    {
        string at = At(Menu(menu).Buttons[button]);
        Run(touch ? $"touch {at} 0.1" : $"click {at}");
        Run("wait 0.4");
    }

    // Saves the seats as the menus do: player types, pawn looks 0-3, dice style.
    public static void Seats(PlayerTypes a, PlayerTypes b, PlayerTypes c, PlayerTypes d, int dice = 0)
    {
        PlayerTypes[] types = { a, b, c, d };
        for (int i = 0; i < 4; i++)
        {
            PlayerPrefs.SetInt("PlayerType" + i, (int)types[i]);
            PlayerPrefs.SetInt("PlayerPawn" + i, i);
        }
        PlayerPrefs.SetInt("DiceNum", dice);
    }

    // Runs frames until the condition holds; fails after the given seconds of game time.
    public static void Until(Func<bool> done, float seconds)
    {
        for (int i = 0; i < seconds * 30 && !done(); i++) Engine.Step();
        Assert.True(done(), "timed out");
    }

    // The game scene past its intro (skipped with Return), at the first seated player's shake.
    public static void ToShake()
    {
        Load("GamePlay");
        Run("key Return");
        Until(() => Game.GameState == GameStates.Shake, 5);
    }

    // Shakes the arm with the arrow keys until the die is thrown.
    public static void ShakeByKeys()
    {
        for (int i = 0; i < 20 && Game.GameState == GameStates.Shake; i++) Run(i % 2 == 0 ? "hold LeftArrow 0.1" : "hold RightArrow 0.1");
    }

    // A human at seat 0, with the given pawns on the ring, past its throw and choosing a pawn.
    public static GameControl ToHumanChoice(params (int Pawn, int House)[] onRing)
    {
        Seats(PlayerTypes.Human, PlayerTypes.CPU, PlayerTypes.CPU, PlayerTypes.CPU);
        ToShake();
        foreach (var p in onRing) Place(p.Pawn, 1, p.House);
        ShakeByKeys();
        Until(() => Game.GameState == GameStates.SelectPawn, 10);
        return Game;
    }

    // Puts a pawn of the current player on the ring (state 1) or in its home lane (state 2).
    public static Pawn Place(int pawn, int state, int house)
    {
        Pawn p = Game.CurrentTurn.Pawns[pawn];
        p.State = state;
        p.HouseNumber = house;
        return p;
    }
}

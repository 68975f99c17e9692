using System.Collections.Generic;
using System.Linq;
using UnityEngine;
using Xunit;
using static PlayerTypes;

// One test a feature, from the scene's start, as a player would play it.
public class Features
{
    /// <summary>
    /// A menu counts as shown while its game object is active, so pairs like Shown(1) &amp;&amp;
    /// !Shown(0) check that one menu replaced the other.
    /// </summary>
    static bool Shown(int menu) => Play.Menu(menu).gameObject.activeSelf;

    [Fact]
    public void MainMenuFadesInPulsesAndLeadsOn()
    {
        Play.Load("MainMenu");
        // The black overlay is more than half opaque at load, so the fade-in starts from dark.
        Assert.Contains(Engine.Draws, d => d.What == "Black" && d.Color.a > 0.5f);
        Assert.Contains("NO ADD READY", Play.Output.ToString());
        // The logo width is taken at load and compared after a press that lets frames run, so an
        // unchanging width would fail the pulse.
        float logo = Engine.Draws.Single(d => d.What == "Logo").Rect.width;
        Play.Press(0, 3);
        Assert.NotEqual(logo, Engine.Draws.Single(d => d.What == "Logo").Rect.width);
        Assert.Contains("lll", Play.Output.ToString());
        // Splitting on the message yields one piece more than its count: two logs, one at load and
        // one from the press, give three pieces.
        Assert.Equal(2, Play.Output.ToString().Split("NO ADD READY").Length - 1);
        Play.Press(0, 0);
        Assert.True(Shown(1) && !Shown(0));
        Play.Press(1, 4);
        Assert.True(Shown(0) && !Shown(1));
        Play.Press(0, 2);
        Assert.True(Engine.QuitRequested);
    }

    [Fact]
    public void PlayerTypesCycleAndAreSaved()
    {
        Play.Load("MainMenu");
        Play.Press(0, 0);
        // Seats start as 0,1,1,1 and a press steps 0→1→2→0, so seat 1, pressed twice, wraps back
        // to 0.
        Play.Press(1, 0);
        Play.Press(1, 1);
        Play.Press(1, 1);
        Play.Press(1, 2);
        Assert.Equal("TypeCPU", Play.Menu(1).Buttons[0].Image.name);
        Assert.Equal("TypeNone", Play.Menu(1).Buttons[2].Image.name);
        Play.Press(1, 5);
        Assert.Equal(new[] { 1, 0, 2, 1 }, Play.Saved("PlayerType"));
        Assert.True(Shown(2) && !Shown(1));
    }

    [Fact]
    public void PawnLooksCycleExceptOnEmptySeatsAndAreSaved()
    {
        Play.Load("MainMenu");
        Play.Press(0, 0);
        Play.Press(1, 3);
        Play.Press(1, 5);
        // This change is made before going back and is not kept: seat 0 is saved as 0 below.
        Play.Press(2, 0);
        // Seat 3 was emptied above, so pressing its look shows a cross and leaves its saved value
        // at 3.
        Play.Press(2, 3);
        Assert.Equal("PawnImage1", Play.Menu(2).Buttons[0].Image.name);
        Assert.Equal("Cross", Play.Menu(2).Buttons[3].Image.name);
        Play.Press(2, 4);
        Assert.True(Shown(1) && !Shown(2));
        Play.Press(1, 5);
        Play.Press(2, 1);
        Play.Press(2, 5);
        Assert.Equal(new[] { 0, 2, 2, 3 }, Play.Saved("PlayerPawn"));
        Assert.True(Shown(3) && !Shown(2));
    }

    [Fact]
    public void DiceMenuCyclesStylesSavesAndLoadsTheLoadingScreen()
    {
        Play.Load("MainMenu");
        Play.Press(0, 0);
        Play.Press(1, 5);
        Play.Press(2, 5);
        Play.Press(3, 4);
        Assert.True(Shown(2) && !Shown(3));
        Play.Press(2, 5);
        // Styles start at 0, so two presses reach style 2.
        Play.Press(3, 0);
        Play.Press(3, 0);
        Assert.Equal("DiceImage2", Play.Menu(3).Buttons[0].Image.name);
        Play.Press(3, 5);
        Assert.Equal(2, PlayerPrefs.GetInt("DiceNum"));
        Assert.Equal("LoadingScreen", Engine.LoadedScene);
    }

    [Fact]
    public void ProductsMenuOpensStorePagesAndGoesBack()
    {
        Play.Load("MainMenu");
        Play.Press(0, 1);
        Assert.True(Shown(4) && !Shown(0));
        Assert.True(Play.Drawn("TeamLogo"));
        Play.Press(4, 2);
        Assert.Contains("Open URL http://cafebazaar.ir/app/com.example.actionmovie", Play.Output.ToString());
        Play.Press(4, 0);
        Assert.True(Shown(0) && !Shown(4));
    }

    class AdEvents : MonoBehaviour
    {
        public List<string> Got = new List<string>();
        /// <summary>
        /// This handler has no other wiring, so the test depends on it keeping this exact name.
        /// </summary>
        void onMagnetEventReceived(string message) { Got.Add(message); }
    }

    [Fact]
    public void NoTaplighAdTurnsLaterAdsToMagnetWhenOnline()
    {
        Play.Load("MainMenu");
        // No Tapligh ad is available, which is the case under test.
        Assert.Equal(0, MagnetControl.MainMagnetControl.AvailableTapligh);
        AdEvents events = GameObject.Find("MagnetControl").AddComponent<AdEvents>();
        Application.internetReachability = NetworkReachability.NotReachable;
        Play.Press(0, 3);
        // Offline, the press sends no event at all.
        Assert.Empty(events.Got);
        Application.internetReachability = NetworkReachability.ReachableViaLocalAreaNetwork;
        Play.Press(0, 3);
        // Online, the same press must deliver exactly 70 ADS_NO_SHOW messages.
        Assert.Equal(70, events.Got.Count(e => e == "ADS_NO_SHOW"));
    }

    [Fact]
    public void LoadingScreenFillsItsBarThenLoadsTheGame()
    {
        Play.Load("LoadingScreen");
        Play.Run("wait 4.5");
        Assert.Equal("LoadingScreen", Engine.LoadedScene);
        Assert.StartsWith("LoadingBack", Engine.Draws[0].What);
        // At 4.5 s the last draw, the bar, must be 460.8 to 476.16 px wide, which is 90 to 93% of
        // 512.
        Assert.InRange(Engine.Draws.Last().Rect.width, 0.9f * 512, 0.93f * 512);
        Play.Run("wait 0.6");
        // By 5.1 s the game scene must have replaced the loading screen.
        Assert.Equal("GamePlay", Engine.LoadedScene);
    }

    [Fact]
    public void GameIsSetUpFromTheSavedChoices()
    {
        Play.Seats(Human, None, CPU, CPU, dice: 2);
        PlayerPrefs.SetInt("PlayerPawn0", 4);
        Play.Load("GamePlay");
        GameControl g = Play.Game;
        // 56 tiles make a ring with starts 14 apart, and each end tile sits 7 before its own
        // start, so 0 − 7 wraps to 49.
        Assert.Equal(56, g.Ground.TileNum);
        Assert.Equal(new[] { 0, 14, 28, 42 }, g.Ground.StartTileID);
        Assert.Equal(new[] { 49, 7, 21, 35 }, g.Ground.EndTileID);
        // The floor is a child of its own tile.
        Assert.Same(g.Ground.Tiles[5].transform, g.Ground.Tiles[5].Floor.parent);
        // An empty seat gets no pawn array at all, not an empty one.
        Assert.Null(g.Players[1].Pawns);
        Assert.Equal(new[] { Human, None, CPU, CPU }, g.Players.Select(p => p.PlayerType));
        for (int j = 0; j < 4; j++)
        {
            Assert.Equal("Pawn4(Clone)", g.Players[0].Pawns[j].name);
            // Each seat owns four outside stack tiles in seat order, so seat 2 uses tiles 8 to 11,
            // and its pawns start on their floors.
            Assert.Same(g.Ground.OutsideStackTiles[8 + j], g.Players[2].StackTiles[j]);
            Assert.Equal(g.Players[2].StackTiles[j].Floor.position, g.Players[2].Pawns[j].transform.position);
        }
        Assert.Equal("DiceFace2", g.Dice.renderer.material.mainTexture.name);
        // A half size of 9 gives 72 tiles with starts 18 apart, and each end sits 9 before its
        // start, so 0 − 9 wraps to 63.
        g.Ground.EdgeHalfSize = 9; // the default
        g.Ground.CreateSquareGround();
        Assert.Equal(72, g.Ground.TileNum);
        Assert.Equal(new[] { 63, 9, 27, 45 }, g.Ground.EndTileID);
    }

    [Fact]
    public void IntroOrbitsForTenSecondsUnlessReturnSkipsIt()
    {
        Play.Load("GamePlay");
        float angle = Play.Game.MainCameraClass.ViewAngle;
        Play.Run("wait 9.5");
        Assert.Equal(GameStates.StartScene, Play.Game.GameState);
        // At 9.5 s the camera must already have turned more than 280 degrees while the intro still
        // holds the HUD back.
        Assert.True(Play.Game.MainCameraClass.ViewAngle > angle + 280);
        Assert.False(Shown(0));
        Play.Run("wait 0.5");
        Assert.Equal(GameStates.PlayGroundView, Play.Game.GameState);
        Assert.True(Shown(0));
        Play.Load("GamePlay");
        Play.Run("key Return");
        Assert.Equal(GameStates.PlayGroundView, Play.Game.GameState);
    }

    [Fact]
    public void CpuSeatsEnterOnASixAndMovePawnsByTheDie()
    {
        Play.Seats(CPU, CPU, CPU, CPU);
        Play.ToShake();
        GameControl g = Play.Game;
        bool entered = false, moved = false;
        // Dice are random, so turns are played until both an entry and a plain move have been
        // seen.
        while (!entered || !moved)
        {
            Play.Until(() => g.GameState == GameStates.SelectPawn, 300);
            var before = g.CurrentTurn.Pawns.Select(p => (p.State, p.HouseNumber)).ToArray();
            Play.Until(() => g.GameState == GameStates.PlayedPlayerView, 10);
            Pawn pawn = g.CurrentTurn.Pawns[g.SelectingPawnNum];
            Assert.True(g.CurrentTurn.CanSelect[g.SelectingPawnNum]);
            // State 0 means the pawn was in the stack, so this pick was an entry, which needs a
            // six and lands on the seat's start tile.
            if (before[pawn.id].State == 0)
            {
                entered = true;
                Assert.Equal(6, g.LastDiceNumber);
                Assert.Equal(g.Ground.StartTileID[g.Turn], pawn.HouseNumber);
            }
            else if (pawn.State == 1 && before[pawn.id].HouseNumber + g.LastDiceNumber < 56)
            {
                moved = true;
                Assert.Equal(before[pawn.id].HouseNumber + g.LastDiceNumber, pawn.HouseNumber);
                Assert.Equal(g.Ground.Tiles[pawn.HouseNumber].Floor.position, pawn.transform.position);
            }
        }
    }

    [Fact]
    public void HumanShakesTheArmWithArrowKeysToThrow()
    {
        Play.Seats(Human, CPU, CPU, CPU);
        Play.ToShake();
        // A human seat waits in Shake rather than throwing by itself.
        Play.Run("wait 2");
        Assert.Equal(GameStates.Shake, Play.Game.GameState);
        Assert.True(Play.Drawn("PowerBar") && Play.Drawn("TipShake"));
        Play.ShakeByKeys();
        Assert.Equal(GameStates.Roll, Play.Game.GameState);
        Assert.True(Play.Game.Dice.activeSelf);
        Play.Until(() => Play.Game.GameState == GameStates.DiceStop, 10);
        Assert.InRange(Play.Game.LastDiceNumber, 1, 6);
    }

    [Fact]
    public void HumanChoosesAPawnWithKeysOrTheSelectMenu()
    {
        GameControl g = Play.ToHumanChoice((1, 20), (3, 30));
        Assert.True(Shown(1));
        // A non-six leaves only the two placed pawns, 1 and 3, selectable.
        Assert.NotEqual(6, g.LastDiceNumber);
        Play.Run("key Return");
        Assert.Equal(GameStates.SelectPawn, g.GameState);
        Play.Run("key RightArrow");
        Assert.Equal(1, g.SelectingPawnNum);
        Assert.Same(g.CurrentTurn.Pawns[1].transform, g.MainCameraClass.TargetTransform);
        // Button 0 steps to the next pawn and button 1 back, and the action label reads Enter for
        // a stacked pawn and Move for one on the ring.
        Play.Press(1, 0);
        Assert.Equal(2, g.SelectingPawnNum);
        Assert.Equal("TextEnter", Play.Menu(1).Buttons[2].Image.name);
        Play.Press(1, 1);
        Assert.Equal(1, g.SelectingPawnNum);
        Assert.Equal("TextMove", Play.Menu(1).Buttons[2].Image.name);
        Play.Run("key Return");
        Assert.Equal(GameStates.PawnMove, g.GameState);
        Assert.False(Shown(1));
        Play.Until(() => g.GameState == GameStates.PlayedPlayerView, 10);
        Assert.Equal(20 + g.LastDiceNumber, g.CurrentTurn.Pawns[1].HouseNumber);
    }

    [Fact]
    public void FourCpuSeatsPlayToTheEndAndItsMainMenuButtonLeaves()
    {
        Play.Seats(CPU, CPU, CPU, CPU);
        Play.Load("GamePlay");
        GameControl g = Play.Game;
        Play.Until(() => g.GameState == GameStates.WinnerView, 12000);
        Assert.All(g.CurrentTurn.Pawns, p => Assert.Equal(2, p.State));
        // The winner's color is shown behind HUD button 3.
        Assert.Equal(Play.Menu(0) is GeneralGameMenu hud ? hud.ColorButtons[g.Turn] : null, Play.Menu(0).Buttons[3].Backs[0]);
        Play.Until(() => g.GameState == GameStates.EndView, 12000);
        Assert.Equal(new[] { 0, 1, 2, 3 }, g.Winners.OrderBy(w => w));
        Assert.True(Shown(3) && !Shown(0));
        string[] colors = { "ColorGreen", "ColorRed", "ColorBlue", "ColorYellow" };
        // End-menu buttons show seat colors in finishing order, not in seat order.
        Assert.Equal(g.Winners.Select(w => colors[w]), Play.Menu(3).Buttons.Take(4).Select(b => b.Backs[0].name));
        Play.Press(3, 4);
        Assert.Equal("MainMenu", Engine.LoadedScene);
    }

    [Fact]
    public void EndScreenRestartLoadsTheGameAfreshWithTheSameSeats()
    {
        Play.Seats(CPU, None, None, None);
        Play.ToShake();
        GameControl g = Play.Game;
        // With one seat playing, a single win ends the game.
        g.FakeWin();
        Play.Until(() => g.GameState == GameStates.EndView, 300);
        Assert.Equal(1, g.WinnerCounter);
        Play.Press(3, 5);
        Assert.Equal("GamePlay", Engine.LoadedScene);
        Assert.NotSame(g, Play.Game);
        Assert.Equal(GameStates.StartScene, Play.Game.GameState);
        // A restart keeps the saved seats, so seat 1 stays empty.
        Assert.Equal(None, Play.Game.Players[1].PlayerType);
    }

    [Fact]
    public void ExitOverlayLeavesForTheMainMenuOrCloses()
    {
        Play.Seats(CPU, CPU, CPU, CPU);
        Play.ToShake();
        Play.Press(0, 0);
        Assert.True(Shown(2) && Play.Drawn("TipExit"));
        Play.Press(2, 1);
        Assert.False(Shown(2));
        Play.Press(0, 0);
        Play.Press(2, 0);
        Assert.Equal("MainMenu", Engine.LoadedScene);
    }

    [Fact]
    public void OnAndroidTouchesPressButtonsSkipTheIntroAndShake()
    {
        Play.Load("MainMenu", android: true);
        Play.Press(0, 0, touch: true);
        Assert.True(Shown(1) && !Shown(0));
        Play.Seats(Human, CPU, CPU, CPU);
        Play.Load("GamePlay", android: true);
        // A touch right at load does not skip the intro; one after 2 s does.
        Play.Run("touch 640 360 0.1");
        Play.Run("wait 2");
        Assert.Equal(GameStates.StartScene, Play.Game.GameState);
        Play.Run("touch 640 360 0.1");
        Assert.Equal(GameStates.PlayGroundView, Play.Game.GameState);
        Play.Until(() => Play.Game.GameState == GameStates.Shake, 5);
        // Touches alternate between the left and right halves to shake, at most 20 of them.
        for (int i = 0; i < 20 && Play.Game.GameState == GameStates.Shake; i++) Play.Run(i % 2 == 0 ? "touch 300 360 0.2" : "touch 980 360 0.2");
        Assert.Equal(GameStates.Roll, Play.Game.GameState);
    }

    [Fact]
    public void CircleGroundLaysARingWithLanesAndStacks()
    {
        Play.Load("GamePlay");
        PlayGround ground = Play.Game.Ground;
        int children = Engine.ActiveObjects.Count(o => o.transform.parent == ground.transform);
        ground.CreateCircleGround();
        Assert.Equal(32, ground.TileNum);
        Assert.Equal(new[] { 0, 8, 16, 24 }, ground.StartTileID);
        // Each seat's end is the previous seat's start.
        Assert.Equal(new[] { 24, 0, 8, 16 }, ground.EndTileID);
        // The circle adds 64 children under the ground.
        Assert.Equal(children + 64, Engine.ActiveObjects.Count(o => o.transform.parent == ground.transform));
        // Compared to 3 decimal places, tile 8 lies 7 units from the origin.
        Assert.Equal(7, Vector3.Distance(Vector3.zero, ground.Tiles[8].transform.position), 3);
    }
}

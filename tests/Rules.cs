using System;
using System.Linq;
using UnityEngine;
using Xunit;
using static PlayerTypes;

// The rules, branches and error paths the features rest on, each case on its own path.
public class Rules
{
    static GameControl Game(int turn = 0)
    {
        Play.Seats(CPU, CPU, CPU, CPU);
        Play.Load("GamePlay");
        GameControl g = Play.Game;
        // Turn and CurrentTurn are set together so that they name the same seat.
        g.Turn = turn;
        g.CurrentTurn = g.Players[turn];
        g.SelectingPawnNum = 0;
        return g;
    }

    // Pawns as "state:house" for the four pawns of a team; the result as one digit a pawn.
    [Theory]
    [InlineData(0, "0:0 0:0 0:0 0:0", 5, "0000")] // leaving the stack needs a six
    [InlineData(0, "0:0 0:0 0:0 0:0", 6, "1111")]
    [InlineData(0, "1:0 0:0 0:0 0:0", 6, "1000")] // an own pawn holds the start tile
    [InlineData(0, "1:10 1:13 0:0 0:0", 3, "0100")] // an own pawn holds the landing tile
    [InlineData(0, "1:48 0:0 0:0 0:0", 3, "1000")] // crosses the home entry into slot 1
    [InlineData(0, "1:48 0:0 0:0 0:0", 6, "0111")] // crossing past slot 3
    [InlineData(0, "1:48 2:1 0:0 0:0", 3, "0000")] // an own pawn holds the landing slot
    [InlineData(1, "1:54 1:2 0:0 0:0", 4, "0100")] // the ring wraps: 54 + 4 lands on an own pawn at 2
    [InlineData(1, "1:5 0:0 0:0 0:0", 4, "1000")] // crosses entry 7 after the wrap
    [InlineData(0, "2:0 2:3 0:0 0:0", 2, "1000")] // in the lane: slot 2 free, slot 5 refused
    [InlineData(0, "2:1 2:3 0:0 0:0", 2, "0000")] // in the lane: slot 3 held
    public void MoveOptions(int team, string pawns, int die, string expected)
    {
        GameControl g = Game(team);
        string[] cells = pawns.Split(' ');
        for (int j = 0; j < 4; j++)
            Play.Place(j, int.Parse(cells[j].Split(':')[0]), int.Parse(cells[j].Split(':')[1]));
        g.LastDiceNumber = die;
        // CheckMoveOptions returns true exactly when at least one pawn is selectable.
        Assert.Equal(expected != "0000", g.CurrentTurn.CheckMoveOptions());
        Assert.Equal(expected, string.Concat(g.CurrentTurn.CanSelect.Select(c => c ? "1" : "0")));
    }

    [Theory]
    [InlineData(1, 1, 55, 1, 0)] // the ring wraps to tile 0
    [InlineData(0, 1, 49, 2, 0)] // past the entry into the lane's slot 0
    [InlineData(2, 2, 1, 2, 2)] // along the lane
    public void SingleStep(int team, int state, int house, int newState, int newHouse)
    {
        GameControl g = Game(team);
        Pawn pawn = Play.Place(0, state, house);
        g.ProccessNextSingleStep();
        Assert.Equal((newState, newHouse), (pawn.State, pawn.HouseNumber));
        // Lane tiles are indexed team * 4 + slot, four to a team.
        Tile tile = newState == 1 ? g.Ground.Tiles[newHouse] : g.Ground.EndTiles[team * 4 + newHouse];
        // A step sets where the pawn goes next and leaves the house at once.
        Assert.Equal(tile.Floor.position, pawn.NextPosition);
    }

    [Fact]
    public void ARivalOnTheLandingRingTileGoesBackButLanePawnsAreNeverHit()
    {
        GameControl g = Game();
        Play.Place(0, 1, 20);
        Pawn rival = g.Players[1].Pawns[2];
        rival.State = 1;
        rival.HouseNumber = 20;
        Pawn inLane = g.Players[2].Pawns[0];
        inLane.State = 2;
        inLane.HouseNumber = 20;
        g.HandleEnemyHit();
        // The rival returns to its own stack tile for its pawn index, here 2.
        Assert.Equal(0, rival.State);
        Assert.Equal(g.Players[1].StackTiles[2].Floor.position, rival.transform.position);
        // A lane pawn whose number matches a ring tile is not on the ring and is left alone.
        Assert.Equal(2, inLane.State);
        Play.Place(0, 2, 1);
        rival.State = 1;
        rival.HouseNumber = 1;
        g.HandleEnemyHit();
        // The mover's own lane slot 1 is not ring tile 1, so the rival there stays.
        Assert.Equal(1, rival.State);
    }

    [Fact]
    public void TurnsPassOverEmptySeatsAndFinishedPlayers()
    {
        Play.Seats(CPU, None, CPU, CPU);
        Play.Load("GamePlay");
        GameControl g = Play.Game;
        g.NextTurn();
        // Seat 1 is empty, so the turn goes from 0 to 2.
        Assert.Equal(2, g.Turn);
        g.Players[3].Win = true;
        g.NextTurn();
        g.StartGameState(GameStates.PlayerView);
        Play.Run("wait 1.1");
        // Seat 3 has won, so the turn goes from 2 back round to 0.
        Assert.Equal(0, g.Turn);
        Assert.Equal(GameStates.PlayGroundView, g.GameState);
    }

    [Fact]
    public void ASixRollsAgainAndAnythingElsePassesTheTurn()
    {
        GameControl g = Game();
        g.LastDiceNumber = 5;
        g.StartGameState(GameStates.PlayedPlayerView);
        Play.Run("wait 1.1");
        Assert.Equal((1, GameStates.PlayGroundView), (g.Turn, g.GameState));
        g.LastDiceNumber = 6;
        g.StartGameState(GameStates.PlayedPlayerView);
        Play.Run("wait 1.1");
        // A six keeps the turn and goes straight back to Shake.
        Assert.Equal((1, GameStates.Shake), (g.Turn, g.GameState));
    }

    [Fact]
    public void WinnersAreRecordedInFinishingOrder()
    {
        GameControl g = Game(2);
        g.FakeWin();
        g.StartGameState(GameStates.PlayedPlayerView);
        Play.Run("wait 1.1");
        Assert.Equal(GameStates.WinnerView, g.GameState);
        Play.Run("wait 2");
        // The win view lasts about 2 s, then the turn passes to seat 3.
        Assert.Equal((3, GameStates.PlayGroundView), (g.Turn, g.GameState));
        g.Turn = 0;
        g.CurrentTurn = g.Players[0];
        g.FakeWin();
        g.StartGameState(GameStates.PlayedPlayerView);
        Play.Run("wait 1.1");
        // Unused entries also read 0, so WinnerCounter, not the array alone, tells how many have
        // finished.
        Assert.Equal(new[] { 2, 0, 0, 0 }, g.Winners);
        Assert.Equal(2, g.WinnerCounter);
    }

    [Fact]
    public void ADieRestingWithNoFaceUpIsShakenAgain()
    {
        Play.Seats(CPU, CPU, CPU, CPU);
        Play.ToShake();
        GameControl g = Play.Game;
        Play.Until(() => g.GameState == GameStates.Roll && g.Dice.rigidbody.IsSleeping(), 10);
        // A 45 degree tilt leaves no face up, so the throw reads 0 and the same seat shakes again.
        g.Dice.transform.rotation = Quaternion.Euler(new Vector3(45, 0, 0));
        Play.Until(() => g.GameState == GameStates.DiceStop, 2);
        Assert.Equal(0, g.LastDiceNumber);
        Play.Run("wait 1.3");
        Assert.Equal((0, GameStates.Shake), (g.Turn, g.GameState));
    }

    [Fact]
    public void SelectMenuPicksOnlyASelectablePawn()
    {
        GameControl g = Play.ToHumanChoice((3, 30));
        Assert.NotEqual(6, g.LastDiceNumber);
        // The current pawn cannot move, so the select button leaves the state unchanged.
        Play.Press(1, 2);
        Assert.Equal(GameStates.SelectPawn, g.GameState);
        Play.Press(1, 1);
        Play.Press(1, 2);
        Assert.Equal(GameStates.PawnMove, g.GameState);
    }

    [Fact]
    public void SavingFourEmptySeatsSeatsAHumanAtSeatZero()
    {
        Play.Load("MainMenu");
        Play.Press(0, 0);
        ((PlayerMenu)Play.Menu(1)).PlayerTypeNum = new[] { 2, 2, 2, 2 };
        Play.Press(1, 5);
        // Saving four empty seats turns seat 0 into a human so that someone plays.
        Assert.Equal(new[] { 0, 2, 2, 2 }, Play.Saved("PlayerType"));
        Assert.Equal("TypeHuman", Play.Menu(1).Buttons[0].Image.name);
    }

    // The frames, counted from the press, in which the button fires.
    static int[] FramesFired(Action<Button> set)
    {
        Play.Load("MainMenu");
        Button button = Play.Menu(0).Buttons[3];
        set(button);
        int frame = 0;
        var fired = new System.Collections.Generic.List<int>();
        // The handler records the value of frame at the moment it fires; the click happens at
        // frame 0.
        button.ButtonClicked += () => fired.Add(frame);
        Play.Run("click " + Play.At(button));
        for (frame = 1; frame < 20; frame++) Engine.Step();
        return fired.ToArray();
    }

    [Fact]
    public void ButtonsFireAtTheShrinkOrOnGrowButNeverWhenInactive()
    {
        int shrink = Assert.Single(FramesFired(b => { }));
        // By default the button fires exactly once, between frames 3 and 6, as it shrinks.
        Assert.InRange(shrink, 3, 6);
        // With ClickOnGrow it fires at least 3 frames later, but by frame 12.
        Assert.InRange(Assert.Single(FramesFired(b => b.ClickOnGrow = true)), shrink + 3, 12);
        Assert.Empty(FramesFired(b => b.InActive = true));
    }
}

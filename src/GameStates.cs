public enum GameStates
{
    StartScene, PlayGroundView, PlayerView, PlayedPlayerView, WinnerView, EndView, Shake, Roll, DiceStop, SelectPawn, PawnMove, PawnEnter
}

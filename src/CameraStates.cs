public enum CameraStates
{
    AroundGround, AroundPawn
}

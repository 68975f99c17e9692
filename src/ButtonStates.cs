public enum ButtonStates
{
    Normal, Shrink, Grow
}

// The menus store these as 0, 1, 2; None is an empty seat.
public enum PlayerTypes
{
    Human, CPU, None
}

/// <summary>
/// Which screen the game shows; UIManager pauses that screen while a dialog is open.
/// </summary>
public enum GameMode
{
    Adventure,
    World,
    Town,
    MainMenu,
}

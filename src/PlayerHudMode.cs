/// <summary>
/// PlayerHud draws only in Target; Disable, the default value, hides it.
/// </summary>
public enum PlayerHudMode
{
    Disable,
    Target,
}

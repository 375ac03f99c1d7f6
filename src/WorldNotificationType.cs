/// <summary>
/// Two values with default numbering: Info is 0, Reward is 1.
/// </summary>
public enum WorldNotificationType
{
    Info,
    Reward,
}

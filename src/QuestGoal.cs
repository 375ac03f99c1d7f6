/// <summary>
/// Where a quest ends: at its End (Go) or back at its Start (Return), by arriving or by doing
/// the mission there.
/// </summary>
public enum QuestGoal
{
    None,
    GoTo,
    GoAndDo,
    ReturnTo,
    ReturnAndDo,
}

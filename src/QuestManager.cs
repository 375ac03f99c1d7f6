using System.Collections.Generic;

/// <summary>
/// Keeps the player's quests; those not yet completed get the turns and the party's moves.
/// </summary>
public static class QuestManager
{
    public static List<Quest> Quests = new List<Quest>();

    public static void CreateQuest(Quest quest)
    {
        Quests.Add(quest);
        quest.Begin();
    }

    public static void NextTurn()
    {
        foreach (Quest q in Quests.FindAll((q) => !q.Completed))
        {
            q.NextTurn();
        }
    }

    public static void PartyMoved(WorldParty party, Point position)
    {
        foreach (Quest q in Quests.FindAll((q) => !q.Completed))
        {
            q.PartyMoved(party, position);
        }
    }
}

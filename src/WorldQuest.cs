/*
 * Quest whose goal is to reach a world point or act there: Start for the Return goals and End for
 * the Go goals. Begin notifies the owners and, unless the type hides the location, posts a map
 * notification at the target. Moving onto the target completes GoTo and ReturnTo quests, and a
 * mission at the target completes all four goals. Either way the owners are told and the
 * notifications at that point are removed.
 */
using UnityEngine;

[System.Serializable]
public class WorldQuest : Quest
{
    
    public WorldQuest()
    {
    }
    
    public WorldQuest(QuestType type, Point start, Point end)
        : base(type, start, end)
    {
    }
    
    public override void Begin()
    {
        base.Begin();
        SignalOwnersBegun();
		
        if( !Type.HideLocation )
        {
            switch (Type.Goal)
            {
            case QuestGoal.GoAndDo:
            case QuestGoal.GoTo:
                Game.World.Events.Add(new NotificationWorldEvent(End, WorldNotificationType.Info));
                break;
            case QuestGoal.ReturnAndDo:
            case QuestGoal.ReturnTo:
                Game.World.Events.Add(new NotificationWorldEvent(Start, WorldNotificationType.Reward));
                break;
            }
        }
    }
    
    public override void PartyMoved(WorldParty wp, Point point)
    {
        // Only the plain travel goals finish on movement; the Do goals need CompleteMission.
        if (Type.Goal != QuestGoal.GoTo && Type.Goal != QuestGoal.ReturnTo)
        {
            return;
        }

        switch (Type.Goal)
        {
        case QuestGoal.GoTo:
            if (point != End)
            {
                return;
            }
           	break;
        case QuestGoal.ReturnTo:
            if (point != Start)
            {
                return;
            }
            break;
        }
        SignalOwnersComplete();
        // Every notification at the target point is removed, not only this quest's.
        Game.World.Events.RemoveAll((WorldNotification e) => { return e.Position == point; });
        Completed = true;
    }
    
    public override bool CompleteMission(Point point)
    {
        switch (Type.Goal)
        {
        case QuestGoal.GoAndDo:
        case QuestGoal.GoTo:
            if (point != End)
            {
                return Completed;
            }
            break;
        case QuestGoal.ReturnAndDo:
        case QuestGoal.ReturnTo:
            if (point != Start)
            {
                return Completed;
            }
            break;
        // A None goal never completes through a mission.
        case QuestGoal.None:
            return Completed;
        }
        SignalOwnersComplete();
        Game.World.Events.RemoveAll((WorldNotification e) => { return e.Position == point; });
        Completed = true;
        return Completed;

    }
}

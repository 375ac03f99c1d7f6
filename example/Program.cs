/*
 * Drives the game from standard input. Main builds a scene once and runs a first frame, then for
 * each input line Do applies one command and Frame runs one frame. Frame then prints the GUI's
 * drawn output, the log, resources, fame, karma, turn, open quests and, when present, the player's
 * grid state. Input ends the loop.
 */
using System;
using UnityEngine;

/// <summary>
/// The start. It plays the engine's part: builds the scene named by the argument ("world", the
/// default, or "dungeon"), then for each line of input does what it says and runs one frame,
/// printing what the GUI drew, the message log and the game's state.
/// </summary>
public static class Program
{
    public static void Main(string[] args)
    {
        // Only an exact first argument "dungeon" picks the dungeon scene; any other word builds
        // the world scene.
        Scene.Build(args.Length > 0 && args[0] == "dungeon");
        Frame();
        string line;
        // ReadLine returns null at end of input, which ends the loop and the program.
        while (null != (line = Console.ReadLine()))
        {
            string[] w = line.Split(' ', StringSplitOptions.RemoveEmptyEntries);
            try
            {
                Do(w);
                // Frame is inside the try, so a command that throws (unknown word, missing or
                // unparsable number) prints its error and no frame runs for that line.
                Frame();
            }
            catch (Exception e)
            {
                Console.WriteLine("error: " + e.Message);
            }
        }
    }

    static void Do(string[] w)
    {
        // A blank or all-space line splits to no words and reaches the empty case.
        switch (w.Length == 0 ? string.Empty : w[0])
        {
        case "":
            // An empty line runs a frame and nothing else.
            break;
        case "mouse":
        case "click":
            // The first number is x and the second is y; the third argument is true only for the
            // word click.
            Host.SetMouse(float.Parse(w[1]), float.Parse(w[2]), w[0] == "click");
            break;
        case "wait":
            Host.Wait(float.Parse(w[1]));
            break;
        case "open":
            // Each open instantiates another copy of the building prefab, whose OnDone adds a
            // leaving message to the log.
            UnityEngine.Object.Instantiate(Scene.Building).OnDone = () => MessageLog.AddMessage("You leave the building.", Color.white);
            break;
        case "trainer":
            UnityEngine.Object.Instantiate(Scene.Trainer);
            break;
        case "event":
            WorldEventType.CreateEvent(WorldEventType.FindType(w[1]));
            break;
        case "move":
            Scene.Party.Position = new Point(int.Parse(w[1]), int.Parse(w[2]));
            // The position is set directly, then QuestManager hands the move to every quest not
            // yet completed.
            QuestManager.PartyMoved(Scene.Party, Scene.Party.Position);
            break;
        case "turn":
            Game.World.NextTurn();
            break;
        case "act":
            // Only the dungeon scene creates a Player object; Frame checks for its absence, this
            // branch does not.
            PlayerController player = GameObject.Find("Player").GetComponent<PlayerController>();
            if (w[1] == "idle")
            {
                player.ActIdle();
            }
            else if (w[1] == "move")
            {
                // Direction names match case-insensitively, so "act move north" gives
                // GridDirection.North.
                player.ActMove(Enum.Parse<GridDirection>(w[2], true));
            }
            else
            {
                // Any second word other than idle or move lands here, with w[2] as the
                // quarter-turn count.
                player.ActTurn(int.Parse(w[2]));
            }
            break;
        default:
            throw new ArgumentException("unknown command " + w[0]);
        }
    }

    static void Frame()
    {
        Host.RunFrame();
        foreach (string drawn in Host.Drawn)
        {
            Console.WriteLine("  " + drawn);
        }
        // Frame does not clear the log, so a message is printed again on every later frame.
        foreach (var message in MessageLog.Messages)
        {
            Console.WriteLine("  log: " + message.Key);
        }
        Console.WriteLine("  gold " + Game.World.Resources.Gold + ", crystal " + Game.World.Resources.Crystal + ", fame " + Game.Fame
            + " (level " + Game.FameLv + "), karma " + Game.Karma + ", turn " + Game.World.Turn);
        foreach (Quest q in QuestManager.Quests.FindAll((q) => !q.Completed))
        {
            MultiStageQuest hunt = q as MultiStageQuest;
            // For a multi-stage quest the destination is that of its current stage, and the stage
            // is printed one-based: CurrentStage 0 of 3 stages reads "stage 1 of 3".
            Quest current = (null == hunt) ? q : hunt.Stages[hunt.CurrentStage];
            string stage = (null == hunt) ? string.Empty : ", stage " + (hunt.CurrentStage + 1) + " of " + hunt.Stages.Count;
            Console.WriteLine("  quest: " + q.Description + stage + ", go to " + current.End);
        }
        GameObject player = GameObject.Find("Player");
        if (null != player)
        {
            // Position and Facing come from the player's BlockMoveController, and the mode from
            // the TurnManager that the dungeon scene adds to AdventureManager.
            BlockMoveController mover = player.GetComponent<BlockMoveController>();
            Console.WriteLine("  player at " + mover.Position + " facing " + mover.Facing + ", "
                + GameObject.Find("AdventureManager").GetComponent<TurnManager>().Mode);
        }
        Console.WriteLine("--");
    }
}

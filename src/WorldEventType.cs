/*
 * Event asset base type whose static CreateEvent opens the event's dialog and prepares it for the
 * subclass in use. Town events get a set of distinct random towns. Monster hunts get a callback
 * that spawns monsters around a chosen town after a choice, and recruit events get a list of
 * generated heroes. A monster hunt is also a town event, so it goes through both steps. Event
 * assets load once from the Events resources folder and are cached for lookup by name.
 */
using UnityEngine;
using System.Collections.Generic;
using System.Linq;

[System.Serializable]
public class WorldEventType : ScriptableObject
{
    public string Description;
    public string Details;
    public UIDialog Dialog;
    public WorldEventChoice[] Choices;

    public static UIDialog CreateEvent(WorldEventType e)
    {
        // The dialog prefab must carry a WorldEventUI, and the town and recruit branches further
        // need a TownWorldEventUI or a RecruitWorldEventUI.
        WorldEventUI worldEvent = UIManager.ShowDialog(e.Dialog) as WorldEventUI;
        worldEvent.EventType = e;
        if (e is TownWorldEventType)
        {
            TownWorldEventType ev = e as TownWorldEventType;
            // Capped at the number of towns, since the loop below needs that many distinct ones.
            int towns = Mathf.Min(ev.NumTowns, Game.World.Towns.Count());
            List<Town> chosenTowns = new List<Town>();
            if( ev.UseMainTown )
            {
                chosenTowns.Add( Game.World.Towns.First() );
            }
            // Towns are drawn at random, and repeats are rejected, as is the first town when
            // UseMainTown is set. Example: NumTowns 3 with 5 towns and UseMainTown gives the first
            // town plus two distinct others.
            while (chosenTowns.Count < towns)
            {
                Town t = RandomEx.FromArray(Game.World.Towns);
                if (chosenTowns.Contains(t))
                {
                    continue;
                }
                if (ev.UseMainTown && Game.World.Towns.First() == t)
                {
                    continue;
                }
                chosenTowns.Add(t);
            }
            TownWorldEventUI twui = worldEvent as TownWorldEventUI;
            twui.Towns = chosenTowns;
        }

        if (e is MonsterHuntWorldEventType)
        {
            // The callback captures e and worldEvent and receives the chosen index as choice.
            worldEvent.OnChoiceApplied = (WorldEventType wet, int choice) =>
                {
                
                    MonsterHuntWorldEventType huntEvent = e as MonsterHuntWorldEventType;
                    int numMonstersSpawned = huntEvent.NumMonstersSpawned[choice];
                    if (numMonstersSpawned > 0)
                    {
                        // The same index reads the matching TownChoices entry. A value of -1 means
                        // the first town, and any other value indexes the dialog's chosen towns.
                        int targetIndex = huntEvent.TownChoices[choice].Town;
                        Town target = null;
                        if (targetIndex == -1)
                        {
                            target = Game.World.Towns.First();
                        }
                        else
                        {
                            TownWorldEventUI twui = worldEvent as TownWorldEventUI;
                            target = twui.Towns[targetIndex];
                        }
                        if (null != target)
                        {
                            Point p = target.Position;
                            // Gathers the points reached in two neighbour steps from the town, and
                            // the same point can appear more than once.
                            List<Point> possiblePoints = Game.World.Terrain.Neighbours(p);
                            List<Point> validArea = new List<Point>();
                            foreach (Point pp in possiblePoints)
                            {
                                validArea.AddRange(Game.World.Terrain.Neighbours(pp));
                            }
                            // Water points and points that already hold an object are dropped.
                            validArea.RemoveAll((Point z) =>
                            {
                                return Game.World.Terrain[z] == TerrainTypes.Water || Game.World.FindObject(z) != null;
                            });
                            while (validArea.Count() > 0 && numMonstersSpawned > 0)
                            {
                                Point pp = RandomEx.FromArray(validArea);
                                // Every copy of the chosen point is removed, so no two monsters
                                // share a point. Spawning stops when either the count or the area
                                // runs out, so fewer monsters than requested can appear.
                                validArea.RemoveAll((Point n) => { return n == pp; });
                            
                                --numMonstersSpawned;
                                
                                WorldObjectType monsterType = WorldObjectType.FindType("Monster");
                                MonsterWorldObject mon = new MonsterWorldObject(monsterType, pp);
                                mon.Level = Game.FameLv + 1;
                                Game.World.SpawnObject(mon);
                                Debug.Log("(" + Game.World.Turn +") MONSTER " + pp);
                            }
                            
                        }
                    }
                };
        }

        if (e is RecruitWorldEventType)
        {
            RecruitWorldEventType re = e as RecruitWorldEventType;
            RecruitWorldEventUI reui = worldEvent as RecruitWorldEventUI;
            
            reui.Heroes = new List<Character>();
            for (int i = 0; i < re.NumHeroes; ++i)
            {
                int lv = Game.FameLv + 1 + re.LevelAdjustment;
                // Integer Random.Range excludes its upper bound, so the variation spans -v to +v.
                // Example: FameLv 2, adjustment 1 and variation 2 give 4 plus a value from -2 to
                // 2, so a level from 2 to 6; any result below 1 becomes 1.
                lv += Random.Range(-re.LevelAdjustmentVariation, 1 + re.LevelAdjustmentVariation);
                lv = Mathf.Max(lv, 1);
                Character c = Character.CreateRandomPlayer(lv, re.Classes);
                reui.Heroes.Add(c);
            }
        }
        return worldEvent;
    }

    static WorldEventType[] s_eventTypes = null;
    public static WorldEventType[] WorldEventTypes()
    {
        if (null == s_eventTypes)
        {
            // Loaded on the first call and cached, so later calls return the same array.
            s_eventTypes = System.Array.ConvertAll(Resources.LoadAll("Events", typeof(WorldEventType)), (o) => (WorldEventType)o);
        }
        return s_eventTypes;
    }
    
    public static WorldEventType FindType(string name)
    {
        // Returns null when no asset has that name.
        return System.Array.Find(WorldEventTypes(), (q) => q.name == name);
    }
}

/*
 * Town event data adding a monster count for each choice index.
 */
using UnityEngine;

[System.Serializable]
public class MonsterHuntWorldEventType : TownWorldEventType
{
    public int[] NumMonstersSpawned;
}

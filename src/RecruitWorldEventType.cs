/*
 * Settings for an event that offers randomly generated heroes. WorldEventType.CreateEvent builds
 * them from NumHeroes, the level settings and Classes.
 */
using UnityEngine;
using System.Collections.Generic;

[System.Serializable]
public class RecruitEventChoice
{
    public bool Recruit;
    public bool Volunteer;
}

[System.Serializable]
public class RecruitWorldEventType : WorldEventType
{
    public UIDialog RecruitUI;
    public int NumHeroes;
    public int LevelAdjustment;
    public int LevelAdjustmentVariation;
    public bool StatsHidden;
    public float CostVariance;
    public int CostAdjustment;
    public RecruitEventChoice[] RecruitChoices;
    public List<CharacterClass> Classes;
}

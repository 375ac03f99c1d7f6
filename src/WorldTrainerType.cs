using System.Collections.Generic;

/// <summary>
/// A trainer's building: the skills it teaches and what it says.
/// </summary>
[System.Serializable]
public class WorldTrainerType : WorldObjectType
{
    public List<TrainerSkill> Skills;
    public string InteractiveDescription;
}

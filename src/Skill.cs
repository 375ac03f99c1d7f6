/// <summary>
/// A serializable skill that holds only its name; TrainerSkill prices one.
/// </summary>
[System.Serializable]
public class Skill
{
    public string Name;
}

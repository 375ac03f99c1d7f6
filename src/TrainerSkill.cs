/// <summary>
/// A skill a trainer teaches, and its price in gold.
/// </summary>
[System.Serializable]
public class TrainerSkill
{
    public Skill Skill;
    public int Cost;
}

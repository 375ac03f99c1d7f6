/// <summary>
/// Adds no members; World.SpawnObject also lists each one in Towns.
/// </summary>
public class Town : InteractiveWorldObject
{
}

/// <summary>
/// A column of a GameUIEx list.
/// </summary>
[System.Serializable]
public class HeaderColumn
{
    public string Name;
}

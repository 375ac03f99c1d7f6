using System.Collections.Generic;

/// <summary>
/// The recruit event's dialog; it holds the heroes that the event made.
/// </summary>
public class RecruitWorldEventUI : WorldEventUI
{
    public List<Character> Heroes;
}

using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// The lines of text the game shows the player, each in its colour.
/// </summary>
public static class MessageLog
{
    public static List<KeyValuePair<string, Color>> Messages = new List<KeyValuePair<string, Color>>();

    public static void AddMessage(string text, Color color)
    {
        Messages.Add(new KeyValuePair<string, Color>(text, color));
    }

    public static void ClearMessages()
    {
        Messages.Clear();
    }
}

/*
 * ScriptableObject asset storing a primary and a secondary color.
 */
using UnityEngine;

[System.Serializable]
public class PortraitColor : ScriptableObject
{
    public Color Primary;
    public Color Secondary;
}

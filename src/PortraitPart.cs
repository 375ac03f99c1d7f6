/*
 * Serializable pair of name and variation strings, the same shape as FacePart.
 */
using System;
using System.Xml.Serialization;
using UnityEngine;

[System.Serializable]
public class PortraitPart
{
    public string Name;
    public string Variation;
}

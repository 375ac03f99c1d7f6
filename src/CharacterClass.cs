/*
 * A hero class asset; random heroes take its name.
 */
using UnityEngine;

public class CharacterClass : ScriptableObject
{
}

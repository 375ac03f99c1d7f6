/*
 * A random element; integer Random.Range excludes Count, so each index can come out.
 */
using System.Collections.Generic;
using UnityEngine;

public static class RandomEx
{
    public static T FromArray<T>(IList<T> items)
    {
        return items[Random.Range(0, items.Count)];
    }
}

using System;
using UnityEngine;

/// <summary>
/// Collectables
/// </summary>
[Serializable]
public class Collectables
{
    //Fruits
    public int Mango;
    /// <summary>
    /// The class is Serializable, so Unity serializes these public int and bool fields with their
    /// holder.
    /// </summary>
    public int Banana;

    //RunningXp
    public int xp;
    public int level;

    public int distance;

    //TouchBased
    public bool touch;

    //Chars
    public int tiger;
    public int fox;
    public int robber;

    //Highest Distance
    public int HighestDistance;
}

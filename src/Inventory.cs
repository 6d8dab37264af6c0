using UnityEngine;
using System;

//Inventory class with all the relavant components in a upgradable object
[Serializable]
public class Inventory
{
    public int MangoToUnlock;
    public int BananaToUnlock;
    public bool IsUnlocked;
    public bool IsChosen;
    public int Index;
    public bool IsSphere;
    public bool IsLamp;
    public bool InCharacter;
    
}

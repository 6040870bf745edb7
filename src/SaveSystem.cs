using System.Runtime.Serialization.Formatters.Binary;
using UnityEngine;
using System;

/// <summary>
/// Serializable for BinaryFormatter. Renaming or retyping fields breaks loading existing save
/// files.
/// </summary>
[Serializable]
internal class PlayerData
{
    public SaveSystem.PlayerSave PlayerStats;
}

[Serializable]
internal class OverallProgress
{
    public SaveSystem.Overall SaveState;
}

[Serializable]
internal class SavedRecords
{
    
}

[Serializable]
internal class GameOptions
{
    public SaveSystem.Options PlayerPrefs;      //tracks player preferences
}

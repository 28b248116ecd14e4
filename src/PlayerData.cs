/*
 * Serializable struct of the player's current, ended and max levels, score, mode and location,
 * singly and per entry.
 */
using System;

[Serializable]
public struct PlayerData {
    public int LevelCurrent;
    public int LevelEnded;
    public int LevelMax;
    public int Score;
    public int GAMEMODE;
    public int Location;
    public int[] LevelsCurrent;
    public int[] LevelsEnded;
    public int[] LevelsMax;
}

using UnityEngine;

/// <summary>
/// Game flow states; Play is 0 and so is the default.
/// </summary>
public enum GameState
{
    Play, Pause, Win, Lose, Tutorial
}

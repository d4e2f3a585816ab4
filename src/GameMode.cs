/*
 * Game modes numbered 1 and 2, so default(GameMode), which is 0, names neither.
 */
using UnityEngine;

public enum GameMode
{
    Missions = 1, Survival = 2
}

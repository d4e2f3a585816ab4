/*
 * Five bot behaviour states, with Idle as the zero default.
 */
using UnityEngine;

public enum BotState
{
    Idle, Walk, Run, Death, Attack
}

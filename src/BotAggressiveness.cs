using UnityEngine;

/// <summary>
/// Four bot temperaments, from Flee to Aggressive, numbered 0 to 3.
/// </summary>
public enum BotAggressiveness
{
    Flee, Weak, Calm, Aggressive
}

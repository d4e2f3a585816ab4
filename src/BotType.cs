/*
 * Bot movement kinds: Ground, Bird or Fish, numbered 0 to 2.
 */
using UnityEngine;

public enum BotType
{
    Ground, Bird, Fish
}

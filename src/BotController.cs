/*
 * Holds a bot's current and maximum health as two whole numbers.
 */
using UnityEngine;

public class BotController : MonoBehaviour {
    public int healthCurrent;
    public int healthMax;
}

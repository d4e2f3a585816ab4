/*
 * Broad item categories: Weapon is 0, Food is 1, Others is 100.
 */
using UnityEngine;

public enum ItemClass
{
    Weapon,
    Food,
    Others = 100
}

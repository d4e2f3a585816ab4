/*
 * How an item is used; NotSet is -1, which leaves None at 0.
 */
using UnityEngine;

public enum ItemUsingType
{
    NotSet = -1,
    None, Eat, Use, Equip, PlayPhrase
}

/*
 * Names the animations: fist, knife and axe, plus start and end stages for bow and fishing.
 */
using UnityEngine;

public enum AnimationType
{
    Fist,
    Knife,
    Axe,
    BowStart,
    BowEnd,
    FishingStart,
    FishingEnd
}

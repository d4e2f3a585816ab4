/*
 * Filters collisions to those whose relative speed is above 1.
 */
using UnityEngine;

public class BreakableRigidbody : MonoBehaviour
{
    public float force;
    void OnCollisionEnter(Collision coll)
    {
        if (coll.relativeVelocity.magnitude > 1)
        {
        }


    }
}

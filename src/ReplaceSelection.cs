/*
 * Declares an empty component with no fields or behaviour.
 */
using UnityEngine;

using UnityEngine.EventSystems;

public class ReplaceSelection : MonoBehaviour
{
}

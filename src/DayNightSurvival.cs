using UnityEngine;

public class DayNightSurvival : MonoBehaviour {
    /// <summary>
    /// The time of day as a fraction of a day, from 0 up to but not including 1.
    /// </summary>
    public float time;
    public void AddTime (float fraction) {
        time = (time + fraction) % 1f;
    }
}

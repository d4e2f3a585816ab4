using System.Collections.Generic;
using UnityEngine;
using Analytics;

public class LANRIDORFlurry : MonoBehaviour {
    /// <summary>
    /// Logs the event key with one parameter, the key with its value.
    /// </summary>
    public void pSetEventKeyVal (string key, string val) {
        Flurry.Instance.LogEvent (key, new Dictionary<string, string> { { key, val } });
    }
}

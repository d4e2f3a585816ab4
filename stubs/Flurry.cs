// Stand-in for the Flurry analytics SDK: not the SDK, and it sends nothing. It records the events
// it is given and logs them.
using System.Collections.Generic;
using System.Linq;
using UnityEngine;

namespace Analytics
{
    public class Flurry
    {
        public static Flurry Instance { get; } = new Flurry();
        public readonly List<string> events = new List<string>();

        public void LogEvent(string eventName, Dictionary<string, string> parameters)
        {
            events.Add(eventName + string.Concat(parameters.Select(p => " " + p.Key + "=" + p.Value)));
            Debug.Log("Flurry: " + events.Last());
        }

        public void EndLogEvent(string eventName)
        {
            events.Add("end " + eventName);
            Debug.Log("Flurry: end " + eventName);
        }
    }
}

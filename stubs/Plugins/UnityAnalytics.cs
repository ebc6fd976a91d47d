// Stand-in for the Unity Analytics service (UnityEngine.Analytics): prints each custom event and its parameters.
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine.Analytics
{
    public static class Analytics
    {
        public static void CustomEvent(string customEventName)
        {
            CustomEvent(customEventName, null);
        }

        public static void CustomEvent(string customEventName, IDictionary<string, object> eventData)
        {
            string data = eventData == null ? string.Empty : " " + string.Join(", ", eventData.Select(p => p.Key + "=" + p.Value));
            Debug.Log("[Analytics] " + customEventName + data);
        }
    }
}

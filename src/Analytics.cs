// Stands in for an analytics service: events are logged here, not sent anywhere.
using UnityEngine;

namespace Game {
    public static class Analytics {
        public static void logEagleStats(string eagleName, int captureAttempts) {
            Debug.Log("Analytics: " + eagleName + " captured the hopper after " + captureAttempts + " attempts");
        }
    }
}

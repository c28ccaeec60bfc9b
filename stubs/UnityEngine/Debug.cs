// Stands in for Unity's UnityEngine.Debug: each call writes one line to standard output.
using System;

namespace UnityEngine {
    public static class Debug {
        public static void Log(object message) {
            Console.WriteLine(message);
        }

        public static void LogWarning(object message) {
            Console.WriteLine("[Warning] " + message);
        }

        public static void LogError(object message) {
            Console.WriteLine("[Error] " + message);
        }

        public static void Break() {
            Console.WriteLine("[Break] the game would pause here");
        }
    }
}

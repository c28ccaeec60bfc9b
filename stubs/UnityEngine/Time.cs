// Stands in for Unity's UnityEngine.Time: no engine loop runs here, so the host sets frameCount.
namespace UnityEngine {
    public static class Time {
        public static int frameCount { get; set; }
    }
}

// Stand-in for Unity's Application, Screen, SceneManager, JsonUtility, XRSettings and EventSystem.
using System;
using System.Collections.Generic;
using System.Net.NetworkInformation;
using System.Text.Json;

namespace UnityEngine
{
    public enum NetworkReachability { NotReachable, ReachableViaLocalAreaNetwork }

    public enum ScreenOrientation { Unknown, Portrait, LandscapeLeft }

    public static class Application
    {
        // This machine's network state at start; the host's part may set it, as a device losing its network.
        public static NetworkReachability internetReachability { get; set; } = NetworkInterface.GetIsNetworkAvailable()
            ? NetworkReachability.ReachableViaLocalAreaNetwork : NetworkReachability.NotReachable;
    }

    public static class Screen
    {
        public static ScreenOrientation orientation { get; set; }
    }

    public static class JsonUtility
    {
        static readonly JsonSerializerOptions options = new JsonSerializerOptions { IncludeFields = true };

        public static T FromJson<T>(string json) => JsonSerializer.Deserialize<T>(json, options);
    }
}

namespace UnityEngine.SceneManagement
{
    public struct Scene
    {
        public string name { get; internal set; }
    }

    public static class SceneManager
    {
        // The build settings' scenes in build order, and the host's code that builds a scene's objects by its name.
        public static List<string> scenesInBuild = new List<string>();
        public static Action<string> sceneBuilder;
        internal static string activeScene = "";

        // Loaded at the end of the frame: the objects of the scene before go, but those kept by DontDestroyOnLoad.
        public static void LoadScene(string sceneName) => Engine.sceneToLoad = sceneName;
        public static void LoadScene(int sceneBuildIndex) => LoadScene(scenesInBuild[sceneBuildIndex]);
        public static Scene GetActiveScene() => new Scene { name = activeScene };
    }
}

namespace UnityEngine.XR
{
    public static class XRSettings
    {
        public static string loadedDeviceName = "";
        public static bool enabled;

        public static void LoadDeviceByName(string deviceName) => loadedDeviceName = deviceName;
    }
}

namespace UnityEngine.EventSystems
{
    public class EventSystem : MonoBehaviour { }
}

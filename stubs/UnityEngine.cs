// Stand-in for the Unity engine: only what BlendEmpty, the example and the tests call (see README.md).
using System;
using System.Collections;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;

namespace UnityEngine
{
    public static class Debug
    {
        public static void Log(object message) => Console.WriteLine(message);
    }

    public static class Application
    {
        public static int targetFrameRate;
    }

    public struct Color
    {
        public float r, g, b, a;

        public static Color white => new Color(1f, 1f, 1f);

        public Color(float r, float g, float b) => (this.r, this.g, this.b, a) = (r, g, b, 1f);

        public override string ToString() => FormattableString.Invariant($"RGBA({r:0.###}, {g:0.###}, {b:0.###}, {a})");
    }

    public class Camera
    {
        /// <summary>
        /// This is one fixed camera that is never null, whereas Unity's Camera.main looks up the
        /// camera tagged MainCamera and can be null.
        /// </summary>
        public static readonly Camera main = new Camera();
        public Color backgroundColor;
    }

    public class MonoBehaviour
    {
        public string name;

        public void StartCoroutine(IEnumerator routine)
        {
            // Runs the whole routine at once and ignores what it yields, whereas Unity resumes it
            // over later frames.
            while (routine.MoveNext()) { }
        }

        public void SendMessage(string methodName, object value = null)
        {
            // A missing method throws here, whereas Unity only logs an error.
            MethodInfo method = GetType().GetMethod(methodName, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic)
                ?? throw new MissingMethodException(GetType().Name, methodName);
            method.Invoke(this, BindingFlags.DoNotWrapExceptions, null, method.GetParameters().Length == 0 ? null : new[] { value }, null);
        }
    }

    public class AndroidJavaClass
    {
        readonly string mClassName;

        public AndroidJavaClass(string className) => mClassName = className;

        public void CallStatic(string methodName) => Console.WriteLine(mClassName + "." + methodName + "()");
    }

    public class AssetBundle
    {
        internal string[] mScenes;

        public static AssetBundleCreateRequest LoadFromFileAsync(string path)
        {
            if (!File.Exists(path))
            {
                Console.Error.WriteLine("Unable to open archive file: " + path);
                return new AssetBundleCreateRequest();
            }
            var bundle = new AssetBundle { mScenes = File.ReadAllLines(path).Select(l => l.Trim()).ToArray() };
            SceneManagement.SceneManager.mBundles.Add(bundle);
            return new AssetBundleCreateRequest { assetBundle = bundle };
        }

        public void Unload(bool unloadAllLoadedObjects) => SceneManagement.SceneManager.mBundles.Remove(this);
    }

    public class AssetBundleCreateRequest
    {
        public AssetBundle assetBundle;
    }
}

namespace UnityEngine.Events
{
    public delegate void UnityAction<T0, T1>(T0 arg0, T1 arg1);
}

namespace UnityEngine.SceneManagement
{
    public enum LoadSceneMode { Single }

    public struct Scene
    {
        public string name;
    }

    public static class SceneManager
    {
        public static readonly List<string> buildScenes = new List<string>();
        internal static readonly List<AssetBundle> mBundles = new List<AssetBundle>();
        static Scene sLoaded;

        public static event Events.UnityAction<Scene, LoadSceneMode> sceneLoaded;

        /// <summary>
        /// Raises sceneLoaded before returning, whereas Unity finishes the load in a later frame.
        /// </summary>
        public static void LoadScene(int sceneBuildIndex) => Load(buildScenes.ElementAtOrDefault(sceneBuildIndex), "#" + sceneBuildIndex);

        public static void LoadScene(string sceneName) => Load(buildScenes.Concat(mBundles.SelectMany(b => b.mScenes)).FirstOrDefault(n => Matches(n, sceneName)), sceneName);

        static void Load(string found, string asked)
        {
            if (found == null)
            {
                Console.Error.WriteLine("No scene " + asked);
                return;
            }
            sLoaded.name = found;
            sceneLoaded?.Invoke(sLoaded, LoadSceneMode.Single);
        }

        static bool Matches(string a, string b) => string.Equals(a, b, StringComparison.OrdinalIgnoreCase);

        public static Scene GetSceneByName(string name) => Matches(sLoaded.name, name) ? sLoaded : new Scene();
    }
}

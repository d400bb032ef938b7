/*
 * Drives BlendEmpty through SendMessage, the way the Android side does, and checks its effects on
 * the engine's static state and on captured console output. Each test gets a fresh instance with
 * console output captured and the build scenes reset. OnEnable is sent before each test and
 * OnDisable after it, so each instance's scene-loaded logging is switched on only for its own
 * test.
 */
using System;
using System.IO;
using UnityEngine;
using UnityEngine.SceneManagement;
using Xunit;

public class BlendEmptyTests : IDisposable
{
    readonly StringWriter mOut = new StringWriter();
    readonly BlendEmpty mEmpty = new BlendEmpty();

    public BlendEmptyTests()
    {
        // Captures Debug.Log and CallStatic output so that assertions can search it.
        Console.SetOut(mOut);
        // Build scenes are static and shared between tests, so they are reset here.
        SceneManager.buildScenes.Clear();
        SceneManager.buildScenes.AddRange(new[] { "Start", "Empty", "Scene1" });
        mEmpty.SendMessage("OnEnable");
    }

    public void Dispose() => mEmpty.SendMessage("OnDisable");

    [Fact]
    public void StartUp()
    {
        mEmpty.SendMessage("Awake");
        mEmpty.SendMessage("Start");
        Assert.Equal(30, Application.targetFrameRate);
        Assert.Equal("monkeyFace", mEmpty.name);
        Assert.Contains("com.melrorix.animoji.render.unity3d.Unity3dRender.unityStarted()", mOut.ToString());
    }

    [Fact]
    public void AndroidSetBkColor()
    {
        mEmpty.SendMessage("AndroidSetBkColor", "123,255,0");
        // Components on a 0–255 scale are divided by 255: 123 becomes 123/255 and 255 becomes 1.
        Assert.Equal(new Color(123 / 255f, 1f, 0f), Camera.main.backgroundColor);
        // Input with only two components falls back to white.
        mEmpty.SendMessage("AndroidSetBkColor", "0,0");
        Assert.Equal(new Color(1f, 1f, 1f), Camera.main.backgroundColor);
        Assert.Throws<FormatException>(() => mEmpty.SendMessage("AndroidSetBkColor", "a,b,c"));
    }

    [Fact]
    public void ChangeSceneIsLoggedUntilDisabled()
    {
        mEmpty.SendMessage("ChangeScene", "1");
        Assert.Contains("Empty OnSceneLoaded: Scene1", mOut.ToString());
        // After OnDisable, loading a scene must log nothing.
        mEmpty.SendMessage("OnDisable");
        mOut.GetStringBuilder().Clear();
        mEmpty.SendMessage("ChangeScene", "1");
        Assert.DoesNotContain("OnSceneLoaded", mOut.ToString());
    }

    [Fact]
    public void ChangeModelByAndroidReadsTheBundleOnce()
    {
        string bundle = Path.GetTempFileName();
        // The bundle file's lines become its scene names, so this bundle holds the scene
        // "Overlay". The lowercase "overlay" still matches because the stub compares names without
        // regard to case.
        File.WriteAllText(bundle, "Overlay");
        mEmpty.SendMessage("ChangeModelByAndroid", bundle + ",overlay");
        Assert.Contains("LoadScene:", mOut.ToString());
        mOut.GetStringBuilder().Clear();
        // The second call must not load the bundle again but still switch to its scene.
        mEmpty.SendMessage("ChangeModelByAndroid", bundle + ",overlay");
        Assert.DoesNotContain("LoadScene:", mOut.ToString());
        Assert.Contains("Empty OnSceneLoaded: Overlay", mOut.ToString());
        // With no comma, ReadConfig rejects the parameter, so the failure message is expected.
        mEmpty.SendMessage("ChangeModelByAndroid", "overlay");
        Assert.Contains("Change Model Failed:overlay", mOut.ToString());
    }
}

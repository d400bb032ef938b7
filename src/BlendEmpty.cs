/*
 * Receives string commands from an Android host. On Start it gets a handle to a Java render class
 * and calls its static unityStarted method. The handlers set the main camera's background color,
 * switch scenes by build index, or load a scene from an asset bundle given as path and scene name,
 * keeping the last bundle so the next load can unload it.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.Events;
using UnityEngine.SceneManagement;

public class BlendEmpty : MonoBehaviour
{
    AndroidJavaClass mJavaRender;
    /// <summary>
    /// Gates every Java call: when false, JavaInit creates nothing and JavaSendStarted does
    /// nothing.
    /// </summary>
    bool mUseAndroid = true;
    BlendCtrl.SceneConfig mSceneConfig = new BlendCtrl.SceneConfig();
    /// <summary>
    /// Bundle from the latest LoadSceneFromAssetBundle, unloaded before the next one loads.
    /// </summary>
    AssetBundle mAssetBundle;

    private void Awake()
    {
        Debug.Log("Awake Empty");
        Application.targetFrameRate = 30;
    }

    void OnEnable()
    {
        Debug.Log("OnEnable called Empty");
        SceneManager.sceneLoaded += OnSceneLoaded;
    }

    void OnSceneLoaded(Scene scene, LoadSceneMode mode)
    {
        Debug.Log("Empty OnSceneLoaded: " + scene.name);
        Debug.Log(mode);
    }

    void OnDisable()
    {
        Debug.Log("Empty OnDisable");
        SceneManager.sceneLoaded -= OnSceneLoaded;
    }

    //初始化
    void Start()
    {
        name = "monkeyFace";
      

        // JavaInit must run first, since JavaSendStarted skips the call while mJavaRender is null.
        JavaInit();
        JavaSendStarted();
    }

    // Update is called once per frame
    void Update()
    {
    }

    Color ParseColor(string param)
    {
        //"123,255,0" to Color
        Color c = Color.white;
        string[] colorparam = param.Split(',');
        // Input without exactly three parts yields white, and non-integer parts make int.Parse
        // throw; "123,255,0" gives r≈0.482, g=1, b=0, with alpha left at 1.
        if (colorparam.Length != 3)
        {
            return c;
        }

        var r = int.Parse(colorparam[0]) / 255.0f;
        var g = int.Parse(colorparam[1]) / 255.0f;
        var b = int.Parse(colorparam[2]) / 255.0f;

        c.r = r;
        c.g = g;
        c.b = b;

        return c;
    }

    void JavaInit()
    {
        if (mUseAndroid)
        {
            mJavaRender = new AndroidJavaClass("com.melrorix.animoji.render.unity3d.Unity3dRender");
        }
    }

    void JavaSendStarted()
    {
        if (mUseAndroid && mJavaRender != null)
        {
            Debug.Log("Empty unityStarted");
            mJavaRender.CallStatic("unityStarted");
        }
    }

    //由android向unity发指令，设置背景色
    void AndroidSetBkColor(string param)
    {
        Camera.main.backgroundColor = ParseColor(param);
    }

    //由android向unity发指令，跳转到对应场景:1，2，3
    void ChangeScene(string param)
    {
        Debug.Log("ChangeScene:" + param);
        int sceneIndex = int.Parse(param);
        // The parameter is shifted by one, so "1" loads build index 2.
        SceneManager.LoadScene(sceneIndex + 1);
    }

    void ShowLog(string paramString)
    {
    
    }

    void ChangeSize(string paramString)
    {

    }

    void ControlByAndroid(string param)
    {
        
    }

    //加载对应的场景的AB包来实现
    //param : 字符串：bundlePath,sceneName
    //比如：在/assets/bundle 目录下的model.ab包，包含一个场景，sceneName为Overlay
    //paramString就是： /assets/bundle/model.ab,overlay
    void ChangeModelByAndroid(string param)
    {
        Debug.Log("ChangeModelByAndroid:" + param);

        if (mSceneConfig.ReadConfig(param))
        {
            var overlayScene = SceneManager.GetSceneByName(mSceneConfig.GetSceneName());
            // A scene name not among loaded scenes gives a Scene with a null name, so that scene
            // is loaded from the bundle rather than by name.
            if (overlayScene.name == null)
            {
                StartCoroutine(LoadSceneFromAssetBundle(mSceneConfig.GetAssetBundlePath(), mSceneConfig.GetSceneName()));
            }
            else
            {
                SceneManager.LoadScene(mSceneConfig.GetSceneName());
            }
        }
        else
        {
            Debug.Log("Change Model Failed:" + param);
        }
    }

    IEnumerator LoadSceneFromAssetBundle(string bundlePath, string sceneName)
    {
        Debug.Log("LoadScene:" + bundlePath + "," + sceneName);

        if (mAssetBundle != null)
        {
            // Unload(false) frees the bundle but keeps assets already loaded from it.
            mAssetBundle.Unload(false);
        }
        AssetBundleCreateRequest request = AssetBundle.LoadFromFileAsync(bundlePath);
        yield return request;

        mAssetBundle = request.assetBundle;

        // Runs only once the request completes, so the bundle's scene can be found by name.
        SceneManager.LoadScene(sceneName);
    }
}

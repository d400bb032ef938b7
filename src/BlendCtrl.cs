/// <summary>
/// Splits a "bundlePath,sceneName" string into its two parts and hands them back through the
/// getters. For example, "a.bundle,Main" gives the path a.bundle and the scene Main. Input such as
/// "a,b,c" or ",Main" makes ReadConfig return false and leaves the earlier values unchanged.
/// </summary>
public class BlendCtrl
{
    //ChangeModelByAndroid's param : "bundlePath,sceneName"
    public class SceneConfig
    {
        string mAssetBundlePath;
        string mSceneName;

        public bool ReadConfig(string param)
        {
            string[] parts = param.Split(',');
            if (parts.Length != 2 || parts[0].Length == 0 || parts[1].Length == 0)
            {
                return false;
            }

            mAssetBundlePath = parts[0];
            mSceneName = parts[1];
            return true;
        }

        public string GetSceneName()
        {
            return mSceneName;
        }

        public string GetAssetBundlePath()
        {
            return mAssetBundlePath;
        }
    }
}

using UnityEngine;
using Umeng;

public class UmengSDK : MonoBehaviour
{
    // Start is called before the first frame update
    void Start()
    {
        Analytics.StartWithAppKeyAndChannelId("YOUR_UMENG_APP_KEY", "umeng");
        // Umeng logging is on only in development builds.
        Analytics.SetLogEnabled(Debug.isDebugBuild);
    }

}

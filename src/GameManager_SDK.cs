/*
 * Test helpers: DoTest randomly sends either a purchase or a registration event through this
 * object's RangersSDK component, and native messages are only logged.
 */
using UnityEngine;

public class GameManager_SDK : MonoBehaviour
{
    public void DoTest()
    {
        if (Random.Range(0, 2) == 1)
        {
            GetComponent<RangersSDK>().OnPurchase();
        }
        else
        {
            GetComponent<RangersSDK>().OnRegister();
        }
    }

    public void OnHandleNativeMessage(string data)
    {
        Debug.Log("ios调用：" + data);
    }

}

/*
 * Sets the text of a GameObject's UI Text, doing nothing when it has no Text component.
 */
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// 拓展Behavior的功能
/// </summary>
public static class BehaviorExtension
{
    public static void SetText(GameObject obj, string str)
    {
        if (obj.GetComponent<Text>() != null)
        {
            obj.GetComponent<Text>().text = str;
        }
    }
}

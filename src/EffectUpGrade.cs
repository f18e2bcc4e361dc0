/*
 * Keeps the fx_liuguang_01 child effect active exactly while this component is enabled.
 */
using UnityEngine;

/// <summary>
/// 升级光效
/// </summary>
public class EffectUpGrade : MonoBehaviour
{

    void OnEnable()
    {
        Debug.Log("升级按钮可以了");
        transform.Find("fx_liuguang_01").gameObject.SetActive(true);
    }

    void OnDisable()
    {
        transform.Find("fx_liuguang_01").gameObject.SetActive(false);
    }
}

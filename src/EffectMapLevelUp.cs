/*
 * Shows or hides the fx_maozhua child effect at once; that child must exist, because Find's result
 * is not null-checked.
 */
using UnityEngine;

/// <summary>
/// 升级光效
/// </summary>
public class EffectMapLevelUp : MonoBehaviour
{

    void OnEnable()
    {

    }

    void OnDisable()
    {

    }

    public void showEffect(float delay)
    {
        transform.Find("fx_maozhua").gameObject.SetActive(true); 

    }
    public void hideEffect()
    {
        transform.Find("fx_maozhua").gameObject.SetActive(false);

    }
}

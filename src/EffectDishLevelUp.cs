using UnityEngine;

/// <summary>
/// 升级光效
/// </summary>
public class EffectDishLevelUp : MonoBehaviour
{
    private TimerEvent showTimer;

    void OnEnable()
    {

    }

    void OnDisable()
    {

    }

    public void showEffect(float delay)
    {
        // Activation is scheduled through TimerManager after delay. hideEffect cancels an
        // activation that is still pending.
        showTimer = TimerManager.Register(delay,1,(p)=> {
            Debug.Log("升级按钮效果开始");
            transform.Find("fx_maozhua").gameObject.SetActive(true); }
        ,null);
    }
    public void hideEffect()
    {
        if (showTimer != null)
        {
            TimerManager.UnRegister(showTimer.key);
        }
        transform.Find("fx_maozhua").gameObject.SetActive(false);

    }
}

/*
 * Level-up reward panel: show fills in the player's level and the coin reward for it, makes the
 * panel visible and enables two effect objects. Either button hides the panel, refreshes the main
 * UI, opens the pass panel when show was called with pass set, and pays the reward, doubled when
 * paid through the ad.
 */
using UnityEngine;
using UnityEngine.UI;

public class UIUpgrade : MonoBehaviour
{
    [SerializeField]
    private Text lvlTxt;
    [SerializeField]
    private Text moneyTxt;
    [SerializeField]
    private Button adBtn;
    [SerializeField]
    private Button getBtn;

    private bool isShowPass;

    private void Awake()
    {
        adBtn .onClick.AddListener(onAdClick);
        getBtn.onClick.AddListener(onGetClick);
    }

    public void show(bool pass)
    {
        // Kept so hideUI knows whether to open the pass panel after closing.
        isShowPass = pass;
        refresh();
        gameObject.SetActive(true);
        // bg/fx_shengji is enabled from the TimerManager callback, while bg/fx_shengji_01 is
        // enabled at once below.
        TimerManager.Register(1, 1, (p) =>
        {
            transform.Find("bg/fx_shengji").gameObject.SetActive(true);
        });
        transform.Find("bg/fx_shengji_01").gameObject.SetActive(true);
    }

    public void refresh()
    {
        lvlTxt.text = "lv."+GameManager.M_DataRt.PlayerData.Level;
        moneyTxt.text ="x"+ BigNum.ToLargeNum(RoleLib.getReward(GameManager.M_DataRt.PlayerData.Level));
    }

    public void onAdClick()
    {
        // The panel closes before the ad plays; the reward is added only when the ad callback
        // runs, using the level at that moment.
        hideUI();
        GameManager.AD.PlayeGameAd(() =>
        {
            var coin = RoleLib.getReward(GameManager.M_DataRt.PlayerData.Level);
            // The cast applies to coin before the doubling: a reward that converts to 150 adds
            // 300.
            GameManager.M_DataRt.PlayerData.AddMoney((int)coin * 2);
            Debug.Log("广告=====升级加成::" + coin +"=>"+ coin * 2);
        });
    }

    public void onGetClick()
    {
        hideUI();
        var coin = RoleLib.getReward(GameManager.M_DataRt.PlayerData.Level);
        GameManager.M_DataRt.PlayerData.AddMoney((int)coin);
    }

    private void hideUI()
    {
        gameObject.SetActive(false);
        GameManager.M_UI.MainUI.RefreshAll();
        if (isShowPass)
        {
            GameManager.M_UI.PassUI.show();
        }
    }
}

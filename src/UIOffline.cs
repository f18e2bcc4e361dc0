/*
 * Offline-earnings panel. refresh shows the stored offline reward as text. Each button pays it out
 * through complete, which hides the panel, zeroes the stored reward and redraws the main UI.
 */
using UnityEngine.UI;
using UnityEngine;

public class UIOffline : MonoBehaviour {
	[SerializeField]
	private Text moneyTxt;
	[SerializeField]
	private Button adBtn;
	[SerializeField]
	private Button getBtn;

	private void Awake() {
		adBtn.onClick.AddListener(onAdClick);
		getBtn.onClick.AddListener(onGetClick);
	}

	public void refresh() {
		moneyTxt.text = "x" + BigNum.ToLargeNum(GameManager.M_DataRt.PlayerData.OfflineReawrd);
	}

	public void onAdClick() {
		// This is read before complete() sets the stored reward to 0, and the ad callback uses
		// this copy. For example, a reward of 500 pays 1000 once the ad finishes.
		var reward = GameManager.M_DataRt.PlayerData.OfflineReawrd;
		complete();
		GameManager.AD.PlayeGameAd(() => {
			GameManager.M_DataRt.PlayerData.AddMoney((int)reward * 2);
			Debug.Log("广告=====离线加成::" + reward + "=>" + (reward * 2));
		});
	}

	public void onGetClick() {
		var reward = GameManager.M_DataRt.PlayerData.OfflineReawrd;
		complete();
		GameManager.M_DataRt.PlayerData.AddMoney((int)reward);
		Debug.Log("=====离线加成::" + reward + "=>" + (reward * 2));
	}

	private void complete() {
		this.gameObject.SetActive(false);
		GameManager.M_DataRt.PlayerData.OfflineReawrd = 0;
		GameManager.M_UI.MainUI.RefreshAll();
	}
}

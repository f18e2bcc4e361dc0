using UnityEngine;
using UnityEngine.UI;
using Spine.Unity;
using System.Collections;
using System.Collections.Generic;

public class UIPass : MonoBehaviour {

	[SerializeField]
	private Text moneyTxt;
	[SerializeField]
	private Button adBtn;
	[SerializeField]
	private Button getBtn;
	[SerializeField]
	private GameObject catSke;
	[SerializeField]
	private GameObject fishSke;

	private SkeletonAnimation catAni;
	private SkeletonAnimation fishAni;

	private void Awake() {
		adBtn.onClick.AddListener(onAdClick);
		getBtn.onClick.AddListener(onGetClick);
		catAni = catSke.GetComponent<SkeletonAnimation>();
		fishAni = fishSke.GetComponent<SkeletonAnimation>();
    }

    public void OnEnable() {
		// Reinitialised on every enable so each opening starts the skeletons afresh.
		catAni.Initialize(true);
		fishAni.Initialize(true);
		// Timeline: cat plays "tongguan" at 0.3 s, fish idles once at 0.4 s, cat loops
		// "tongguan02" from 1.3 s, then fish idles again every 5 s.
		// Named so OnDisable can cancel them while they wait or repeat.
		TimerManager.Register("passCat", 0.3f, p0 => {
			catAni.gameObject.SetActive(true);
			catAni.AnimationState.SetAnimation(0, "tongguan", false);
			TimerManager.Register(0.1f, p => {
				fishAni.gameObject.SetActive(true);
				fishAni.state.SetAnimation(0, "idle", false);
			});
			TimerManager.Register("passCat", 1f,p => {
				catAni.AnimationState.SetAnimation(0, "tongguan02", true);
				TimerManager.Register("passFish", 5f, -1, p2 => {
					fishAni.state.SetAnimation(0, "idle", false);
				});
			});
		});

	}

	IEnumerator AniStart() {
		catAni.Initialize(true);
		catAni.AnimationState.SetAnimation(0, "tongguan02", true);
		yield return null;
	}

	/// <summary>
	/// Cancels the named timers, so none that waits starts the repeating one on the hidden panel;
	/// the unnamed one-shot fish timer still fires if the panel closes early.
	/// </summary>
	public void OnDisable() {
		TimerManager.UnRegister("passCat");
		TimerManager.UnRegister("passFish");
	}

	public void show() {
		// Text is set before activation, so it is already filled when OnEnable runs.
		refresh();
		gameObject.SetActive(true);
		AudioManager.Am.PlaySound("Sound/tongguan");
	}

	private void hideUI() {
		this.gameObject.SetActive(false);
		GameManager.M_UI.MainUI.RefreshAll();
		GameManager.M_UI.QiDaiUI.gameObject.SetActive(true);
	}

	public void refresh() {
		var reward = RoleLib.getReward(RoleLib.MaxLevel);
		moneyTxt.text = "x" + BigNum.ToLargeNum(reward);
	}

	public void onAdClick() {
		hideUI();
		GameManager.AD.PlayeGameAd(() => {
			// Recomputed when the ad finishes, from MaxLevel at that moment.
			var reward = RoleLib.getReward(RoleLib.MaxLevel);
			GameManager.M_DataRt.PlayerData.AddMoney((int)reward * 2);
			Debug.Log("广告=====通关加成::" + reward + "=>" + (reward * 2));
		});
	}

	public void onGetClick() {
		hideUI();
		var reward = RoleLib.getReward(RoleLib.MaxLevel);
		GameManager.M_DataRt.PlayerData.AddMoney((int)reward);
	}
}

/*
 * Settings panel. refresh shows the total money and picks the on/off sprites from AudioManager's
 * flags. The music and sound buttons flip those flags and then call refresh to redraw. Two extra
 * buttons either wipe the save or grant money.
 */
using UnityEngine;
using UnityEngine.UI;

public class UIPerson : MonoBehaviour {

	[SerializeField]
	private Button closeBtn;
	[SerializeField]
	private Text totalMoneyTxt;
	[SerializeField]
	private Button musicBtn;
	[SerializeField]
	private Button soundBtn;

	[SerializeField]
	private Button reset;
	[SerializeField]
	private Button reset2;

	private void Awake() {
		closeBtn.onClick.AddListener(onCloseClick);
		musicBtn.onClick.AddListener(onMusicClick);
		soundBtn.onClick.AddListener(onSoundClick);
		// Deletes the saved key, reloads the runtime data from what is left, redraws the main UI
		// and then quits the application.
		reset.onClick.AddListener(() => {
			PlayerPrefs.DeleteKey("chuanchuan_save");
			GameManager.M_DataRt.load();
			this.gameObject.SetActive(false);
			GameManager.M_UI.MainUI.RefreshAll();
			Application.Quit();
		});
		reset2.onClick.AddListener(() => {
			// Adds 1,000,000 money at once, then closes this panel and redraws the main UI.
			GameManager.M_DataRt.PlayerData.AddMoney(1000000);
			this.gameObject.SetActive(false);
			GameManager.M_UI.MainUI.RefreshAll();
		});
	}

	public void refresh() {
		totalMoneyTxt.text = "x" + BigNum.ToLargeNum(GameManager.M_DataRt.PlayerData.TotalMoney);
		var music = AudioManager.Am.MusicOn;
		// Each button has two sprites, its own image and a child named "Image". Both are picked by
		// the same flag, so the button and its child always show the same state.
		musicBtn.image.sprite = GameManager.M_SpriteAtlas.GetSprite("ui", music?"music_on":"music_off");
		musicBtn.transform.Find("Image").GetComponent<Image>().sprite = GameManager.M_SpriteAtlas.GetSprite("ui", music ? "copy_music_on" : "copy_music_off");
		var sound = AudioManager.Am.SoundOn;
		soundBtn.image.sprite = GameManager.M_SpriteAtlas.GetSprite("ui", sound ? "effect_on" : "effect_off");
		soundBtn.transform.Find("Image").GetComponent<Image>().sprite = GameManager.M_SpriteAtlas.GetSprite("ui", sound ? "copy_effect_on" : "copy_effect_off");
	}

	public void onCloseClick() {
		this.gameObject.SetActive(false);
	}
	public void onMusicClick() {
		AudioManager.Am.MusicOn = !AudioManager.Am.MusicOn;
		// The flag has already been flipped, so this starts or stops the music to match the new
		// value.
		if (AudioManager.Am.MusicOn) {
			AudioManager.Am.PlayMusic();
		} else {
			AudioManager.Am.StopMusic();
		}
		this.refresh();
		AudioManager.Am.PlaySound("Sound/dianji");
	}
	public void onSoundClick() {
		AudioManager.Am.SoundOn = !AudioManager.Am.SoundOn;
		// No click sound plays here, unlike onMusicClick.
		this.refresh();
	}
}

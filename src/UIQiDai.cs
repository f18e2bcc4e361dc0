/*
 * Opening panel. On enable, the character slides 2000 units left over 12 s. After 1 s, the "show"
 * object appears and the image begins pulsing its alpha between 0.3 and 1 in an endless loop.
 * OnDisable kills the tweens, cancels the timer and puts the character back where it started.
 */
using UnityEngine;
using UnityEngine.UI;
using Spine.Unity;
using DG.Tweening;

public class UIQiDai : MonoBehaviour
{
    [SerializeField]
    private GameObject xiongSke;
    [SerializeField]
    private GameObject imgQiDai;
    [SerializeField]
    private Button closeBtn;
    [SerializeField]
    private GameObject show;

    /// <summary>
    /// Holds the start x-position so OnDisable can restore it.
    /// </summary>
    private float localx;
    // This opening's slide, fade and show timer, which OnDisable stops.
    private Tween slide;
    /// <summary>
    /// Holds only the latest pulse tween, because each pulse replaces it when it starts.
    /// </summary>
    private Tween shade;
    private TimerEvent showTimer;

    private void Awake()
    {
        closeBtn.onClick.AddListener(onCloseClick);
    }

    public void OnEnable()
    {
        // Read on every enable; OnDisable puts the character back here, so each opening slides on
        // from the same start.
        localx = xiongSke.transform.localPosition.x;
        slide = xiongSke.transform.DOLocalMoveX(localx-2000f,12f);
        showTimer = TimerManager.Register(1f, p => {
            show.gameObject.SetActive(true);
            shadeEffect(0.3f, 1f, 1f);
        });
    }
    void shadeEffect(float fromValue, float toValue, float duration)
    {
        Color temColor = imgQiDai.GetComponent<Image>().color;
        temColor.a = fromValue;
        // The tween animates a local copy of the colour, and onUpdate copies it onto the Image
        // each frame.
        Tween tween = DOTween.ToAlpha(() => temColor, x => temColor = x, toValue, duration);
        shade = tween;
        tween.onUpdate = () => {
            imgQiDai.GetComponent<Image>().color = temColor;
        };
        tween.onComplete = () => {
            // Swaps the ends of the fade, so 0.3→1 is followed by 1→0.3 and then 0.3→1 again, with
            // no end.
            shadeEffect(toValue, fromValue, duration);
        };
    }

    public void OnDisable() {
        slide.Kill();
        if (shade != null) {
            shade.Kill();
        }
        // Cancels the 1 s show timer if it has not fired yet.
        TimerManager.UnRegister(showTimer.key);
        Vector3 pos = xiongSke.transform.localPosition;
        pos.x = localx;
        xiongSke.transform.localPosition = pos;
    }

    public void onCloseClick() {
        this.gameObject.SetActive(false);
    }
}

/*
 * Shows loading progress: the value fills the slider and is shown scaled by 100 and truncated, so
 * 0.456 shows 45%.
 */
using UnityEngine;
using UnityEngine.UI;

public class UILoading : MonoBehaviour
{
    [SerializeField] Slider slider;

    [SerializeField] Text progressText;
    void Awake()
    {

    }

    public void SetProgress(float value)
    {
        slider.value = value;
        int progress = (int)(value * 100.0f);
        progressText.text = string.Format("{0}%", progress);
    }

}

/*
 * Holds a Slider reference; SetSlider has an empty body and changes nothing.
 */
using UnityEngine;
using UnityEngine.UI;
using DG.Tweening;



public class WorldUI_Canvas_Process : MonoBehaviour
{
    [SerializeField]
    private Slider slider;

    public void SetSlider(float slider)
    {

    }
}

/*
 * Shows an integer in the numText label as plain decimal text.
 */
using UnityEngine;
using UnityEngine.UI;

public class WorldUI_Canvas_NumTip : MonoBehaviour
{

    [SerializeField] private Text numText;

    public void SetNum(int n)
    {
        numText.text = n.ToString();
    }
}

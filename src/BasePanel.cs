using UnityEngine;

/// <summary>
/// Base of the panels that GameManager_UI pushes and pops.
/// </summary>
public class BasePanel : MonoBehaviour
{
    [SerializeField]
    UIPanelType type;

    public UIPanelType Type
    {
        get { return type; }
    }

    /// <summary>
    /// Shows the panel.
    /// </summary>
    public void SetEnter(params object[] objs)
    {
        gameObject.SetActive(true);
    }
}

/*
 * Holds references to the fixed panels found under Canvas, plus a stack of panels created from
 * prefabs. PushPanel clones a panel through GameManager.M_Prefab, puts it on top and calls its
 * SetEnter; PopTop only takes it off the list. CurrentPanelType reports the type of the top panel.
 */
using System.Collections.Generic;
using UnityEngine;

public class GameManager_UI : MonoBehaviour
{

    UITemp tempUI;

    /// <summary>
    /// The panel stack; its last element is the top.
    /// </summary>
    List<BasePanel> panelList = new List<BasePanel>();


    public UIUpgrade UpgradeUI { get; set; }

    public UIOffline OfflineUI { get; set; }

    public UIPerson PersonUI { get; set; }

    public UILoading LoadingUI { get; set; }

    public UIPass PassUI { get; set; }

    public UIQiDai QiDaiUI { get; set; }

    public UIMsg MsgUI { get; set; }

    public UITemp MainUI
    {
        get { return tempUI; }
    }

    public UIPanelType CurrentPanelType
    {
        get
        {
            if (panelList.Count > 0)
            {
                return panelList[panelList.Count - 1].Type;
            }
            // Gives UIPanelType.none when the stack is empty.
            return UIPanelType.none;
        }
    }

    void Awake()
    {

    }



    public void Init()
    {
        // transform.Find takes a path relative to this object; a missing child or component leaves
        // that property null.
        Transform nextChild = transform.Find("Canvas/panel_main");
        if (nextChild != null)
        {
            tempUI = nextChild.GetComponent<UITemp>();
        }

        nextChild = transform.Find("Canvas/panel_offline");
        if (nextChild != null)
        {
            OfflineUI = nextChild.GetComponent<UIOffline>();
        }

        nextChild = transform.Find("Canvas/panel_upgrade");
        if (nextChild != null)
        {
            UpgradeUI = nextChild.GetComponent<UIUpgrade>();
        }

        nextChild = transform.Find("Canvas/panel_person");
        if (nextChild != null)
        {
            PersonUI = nextChild.GetComponent<UIPerson>();
        }
        nextChild = transform.Find("Canvas/panel_pass");
        if (nextChild != null)
        {
            PassUI = nextChild.GetComponent<UIPass>();
        }
        nextChild = transform.Find("Canvas/panel_loading");
        if (nextChild != null)
        {
            LoadingUI = nextChild.GetComponent<UILoading>();
        }
        nextChild = transform.Find("Canvas/panel_qidai");
        if (nextChild != null)
        {
            QiDaiUI = nextChild.GetComponent<UIQiDai>();
        }
        nextChild = transform.Find("Canvas/panel_msg");
        if (nextChild != null)
        {
            MsgUI = nextChild.GetComponent<UIMsg>();
        }
    }
    /// <summary>
    /// 将一个界面放入列表顶端，并执行其初始化
    /// </summary>
    /// <param name="uitype"></param>
    public void PushPanel(UIPanelType uitype, params object[] objs)
    {
        UIPanelType lastType = CurrentPanelType;
        GameObject uiObj = GameManager.M_Prefab.NewPanel(uitype);

        // A type with no prefab pushes nothing, and SetEnter receives objs unchanged.
        if (uiObj != null)
        {
            BasePanel basePanel = uiObj.GetComponent<BasePanel>();
            panelList.Add(basePanel);
            basePanel.SetEnter(objs);
        }
        
    }

    /// <summary>
    /// 从列表中取出一个界面，只取出不进行任何操作
    /// </summary>
    /// <returns></returns>
    public BasePanel PopTop()
    {
        // Removes the top panel from the stack without closing or destroying it; returns null when
        // the stack is empty.
        BasePanel result = null;
        if (panelList.Count > 0)
        {
            result = panelList[panelList.Count - 1];
            panelList.RemoveAt(panelList.Count - 1);
        }
        return result;
    }
}

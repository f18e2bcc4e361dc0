/*
 * Modal message box. showMsg fills the title and content, keeps the callback and shows the panel;
 * the OK button, wired once in Awake, hides the panel and then runs the kept callback if there is
 * one.
 */
using System;
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// 消息提示框
/// </summary>
public class UIMsg : MonoBehaviour {

    [SerializeField]
    private Text txtTitle;
    [SerializeField]
    private Text txtContent;
    [SerializeField]
    private Button okBtn;

    private Action action;

    private void Awake() {
        okBtn.onClick.AddListener(onOkClick);
    }

    public void showMsg(string title, string content, Action okCall) {
        txtTitle.text = title;
        txtContent.text = content;

        action = okCall;
        gameObject.SetActive(true);
    }

    private void onOkClick() {
        // Hiding comes first, so a callback that calls showMsg again leaves the new message
        // visible.
        gameObject.SetActive(false);
        if (action != null) {
            action();
        }
    }
}

/*
 * This test builds a UIQiDai panel, fills its private fields by reflection, and then opens and
 * closes it twice. It checks that each opening slides the xiong object to x = -1000 after 6 s, and
 * that closing stops the motion and puts it back at 0. The constructor clears timers left by other
 * tests, since the panel's motion depends on the ticks.
 */
using System.Reflection;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

// Panels built as the scene holds them: an inactive object whose serialized fields are filled before
// it is shown; the frames tick the timers as GameManager does.
public class UiPanelTests
{
    public UiPanelTests()
    {
        TimerManager.UnRegister();
    }

    static GameObject Child(GameObject parent)
    {
        GameObject child = new GameObject("child");
        child.transform.parent = parent.transform;
        return child;
    }

    static void Serialize(object panel, string field, object value)
    {
        // The fields are private instance fields; a wrong name makes GetField return null, and
        // SetValue then throws.
        panel.GetType().GetField(field, BindingFlags.Instance | BindingFlags.NonPublic).SetValue(panel, value);
    }

    static void Frames(float seconds)
    {
        // Each tick is 0.1 s, so Frames(6) runs 60 ticks.
        for (int i = 0; i < seconds * 10; i++)
        {
            Host.Step(0.1f);
            TimerManager.onTick();
        }
    }

    [Fact]
    public void QiDaiSlidesFromTheSameStartOnEachOpeningAndStopsWhenClosed()
    {
        GameObject panelObj = new GameObject("panel_qidai");
        // The object is made inactive before AddComponent, so the panel's fields are filled before
        // it first becomes active.
        panelObj.SetActive(false);
        UIQiDai panel = panelObj.AddComponent<UIQiDai>();
        GameObject xiong = Child(panelObj), img = Child(panelObj);
        img.AddComponent<Image>();
        Serialize(panel, "xiongSke", xiong);
        Serialize(panel, "imgQiDai", img);
        Serialize(panel, "show", Child(panelObj));
        Serialize(panel, "closeBtn", Child(panelObj).AddComponent<Button>());

        // A second opening has to reach the same place, which shows the slide restarts from its
        // start.
        for (int opening = 0; opening < 2; opening++)
        {
            panelObj.SetActive(true);
            Frames(6);
            // The comparison is to 0 decimal places.
            Assert.Equal(-1000, xiong.transform.localPosition.x, 0);
            panelObj.SetActive(false);
        }
        // After closing, neither the image alpha nor the position changes over 2 s of ticks.
        float alpha = img.GetComponent<Image>().color.a;
        Frames(2);
        Assert.Equal(alpha, img.GetComponent<Image>().color.a);
        Assert.Equal(0, xiong.transform.localPosition.x);
        Object.Destroy(panelObj);
    }
}

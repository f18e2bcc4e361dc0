/*
 * Creates and tracks snack-bar controllers. Start makes a bars folder, and Init adds one bar
 * backed by a new schoolGate runtime map level. It then tells the main UI about that bar and keeps
 * it for lookup by runtime id or by index.
 */
using System.Collections.Generic;
using UnityEngine;

public class GameManager_SnackBar : MonoBehaviour
{
    //所有BarContral够在此处挂起
    Transform barsTrans;
    List<Contral_SnackBar> _snackBars = new List<Contral_SnackBar>();

    // Start is called before the first frame update
    void Start()
    {
        GameObject barsFolder = new GameObject("bars");
        barsTrans = barsFolder.transform;
        barsFolder.transform.parent = gameObject.transform;
        barsFolder.transform.position = Vector3.zero;
        
    }

    /// <summary>
    /// 初始化 各个GameManager对象
    /// </summary>
    public void Init()
    {
        // Relies on Start having already created barsTrans.
        GameObject barObject = new GameObject("bar1");
        barObject.transform.parent = barsTrans;
        barObject.transform.position = Vector3.zero;

        Contral_SnackBar bar = barObject.AddComponent<Contral_SnackBar>();
        // The runtime level is registered and loaded before the bar is initialised with its id.
        long rtId = MakeAMapLevelRt();
        bar.InitSnackBar(rtId);
        GameManager.M_UI.MainUI.SetBar(rtId);

        _snackBars.Add(bar);
    }

    public long MakeAMapLevelRt()
    {
        MapLevelRt rt = new MapLevelRt("schoolGate");
        MapLevelLib.AddRt(rt);
        rt.load();
        return rt.ID;
    }

    public Contral_SnackBar GetBarContral(long id)
    {
        return _snackBars.Find(e => { return e.DataRtID == id; });
    }

    /// <summary>
    /// An int argument picks this index overload; a long picks the id lookup above.
    /// </summary>
    public Contral_SnackBar GetBarContral(int index)
    {
        if (_snackBars.Count > index)
        {
            return _snackBars[index];
        }
        return null;
    }

    public Contral_SnackBar GetUICurContral()
    {
        return GetBarContral(GameManager.M_UI.MainUI.CurBarId);
    }

}

/*
 * Describes one restaurant table or stove through points assigned in the inspector: seats, dish
 * points, serve points, and chef and pickup positions. Awake sets sprite sorting orders from world
 * height, gathers dish points and spawns world-space canvases for cook progress, a count tip and
 * unlock buttons. The Show and Set methods later toggle those canvases. Type infers the kind of
 * table from which points are assigned, and the cooking and speed-up calls start and stop the
 * smoke, lid shake and particle effects.
 */
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.Sprites;
using UnityEngine.UI;
using DG.Tweening;

public class Probe_Helper_Table : MonoBehaviour
{

    [Tooltip("可以落座的座位，普通桌子才会有")]
    [SerializeField] List<GameObject> _seats;

    /// <summary>
    /// Only _tables[0] sets the sorting order for props, lock, smoke and speed-up effects, so this
    /// list needs at least one entry whenever any of those are assigned.
    /// </summary>
    [SerializeField] List<GameObject> _tables;
    [SerializeField] Transform _stuff;
    [SerializeField] GameObject _lock;
    [SerializeField] List<Transform> _serveTrans;
    [SerializeField] Transform _chefTrans;
    [SerializeField] Transform _takeDishTrans;
    /// <summary>
    /// 将要添加的组件（进度条、数字提示）的位置
    /// </summary>
    [Header("UI添加位置")]
    [SerializeField] Transform _processBarTrans;
    [SerializeField] Transform _numTipTrans;
    [SerializeField] Transform _unlockBtnTrans;
    [Header("特效")]
    [SerializeField] ParticleSystem cookSmoke;
    // 加速特效节点
    [SerializeField] GameObject speedUpEffectNode;

    /// <summary>
    /// Awake fills this with every child of every table, table by table in list order, so dish
    /// index 0 is the first child of the first table.
    /// </summary>
    List<Transform> _dishTransList;

    Slider cookProcess;
    Transform countTxt;
    Button unlockButton;
    Button unlockAdButton;
    Tweener guogaiTweener;
    public List<GameObject> Seats
    {
        get { return _seats; }
    }
    public List<Transform> DishPoses
    {
        get { return _dishTransList; }
    }
    /// <summary>
    /// Returns the same list as DishPoses, so order points and dish points share indices.
    /// </summary>
    public List<Transform> OrderPoses
    {
        get { return _dishTransList; }
    }

    void Awake()
    {
        // Sorting order comes from world Y through Util_Normal.Y2SortingOrder, so sprites at the
        // same height get the same order.
        _dishTransList = new List<Transform>();
        foreach (GameObject table in _tables)
        {
            table.GetComponent<SpriteRenderer>().sortingOrder = Util_Normal.Y2SortingOrder(table.transform.position.y);
            for (int i = 0; i < table.transform.childCount; ++i)
            {
                _dishTransList.Add(table.transform.GetChild(i).transform);
            }
        }
        if (_seats != null)
        {
            foreach (GameObject table in _seats)
            {
                table.GetComponent<SpriteRenderer>().sortingOrder = Util_Normal.Y2SortingOrder(table.transform.position.y);
            }
        }
        if (_stuff != null)
        {
            foreach (SpriteRenderer sr in _stuff.GetComponentsInChildren<SpriteRenderer>())
            {
                // Props take the first table's order so they share its layer.
                sr.sortingOrder = _tables[0].GetComponent<SpriteRenderer>().sortingOrder;
            }
            // The lid shake loops forever (-1) and is paused at once; OnCookBegin and OnCookDone
            // resume and pause this one tween instead of creating new ones.
            guogaiTweener = _stuff.Find("guogai").DOShakeRotation(10, new Vector3(0, 0, 50), 90, 8, false);
            guogaiTweener.SetLoops(-1);
            guogaiTweener.Pause();
        }
        if (_lock != null)
        {
            // One above the table's order so the lock sprite draws over it.
            _lock.GetComponent<SpriteRenderer>().sortingOrder = Util_Normal.Y2SortingOrder(_tables[0].transform.position.y) + 1;
        }
        if (cookSmoke != null)
        {
            cookSmoke.GetComponent<Renderer>().sortingOrder = Util_Normal.Y2SortingOrder(_tables[0].transform.position.y);
        }
        if (speedUpEffectNode != null)
        {
            foreach (Renderer r in speedUpEffectNode.transform.GetComponentsInChildren<Renderer>())
            {
                r.sortingOrder = Util_Normal.Y2SortingOrder(_tables[0].transform.position.y);
            }
        }
        // 初始化 进度条
        if (_chefTrans != null && _processBarTrans != null)
        {
            // Only built when both a chef point and a bar position exist; otherwise cookProcess
            // stays null and the cook-progress setters do nothing.
            GameObject process = GameManager.M_Prefab.NewProcessCanvas(transform);
            process.transform.position = _processBarTrans.position;
            process.GetComponent<Canvas>().worldCamera = GameManager.MainCamera;
            process.SetActive(true);
            cookProcess = process.transform.Find("Slider").GetComponent<Slider>();
            cookProcess.gameObject.SetActive(false);
        }
        // 初始化 数字提示
        if (_numTipTrans != null)
        {
            GameObject numTip = GameManager.M_Prefab.NewNumTipCanvas(transform);
            numTip.transform.position = _numTipTrans.position;
            numTip.GetComponent<Canvas>().worldCamera = GameManager.MainCamera;
            numTip.SetActive(true);
            countTxt = numTip.transform.Find("Number");
            countTxt.gameObject.SetActive(false);
        }
        // 初始化 解锁按钮
        if (_unlockBtnTrans != null)
        {
            // Made with a null parent, so this canvas is not a child of the table.
            GameObject unlockTip = GameManager.M_Prefab.NewUnlockBtnCanvas(null);
            unlockTip.transform.position = _unlockBtnTrans.position;
            unlockTip.GetComponent<Canvas>().worldCamera = GameManager.MainCamera;
            unlockTip.SetActive(true);
            unlockButton = unlockTip.transform.Find("Button").GetComponent<Button>();
            // Both buttons start hidden until ShowUnlockButton is called.
            unlockButton.gameObject.SetActive(false);
            unlockAdButton = unlockTip.transform.Find("Unlock").GetComponent<Button>();
            unlockAdButton.gameObject.SetActive(false);
        }
    }

    public GameObject GetSeatByIndex(int index)
    {
        // Only the upper bound is checked: an index at or past the seat count returns null, and
        // callers must not pass a negative index.
        return index < _seats.Count ? _seats[index] : null;
    }

    public Vector3 GetSeatPosByIndex(int index)
    {
        return index < _seats.Count ? _seats[index].transform.position : Vector3.zero;
    }
    public int GetSeatSortingOrderByIndex(int index)
    {
        return index < _seats.Count ? _seats[index].GetComponent<SpriteRenderer>().sortingOrder : 0;
    }

    public int GetTableSortingOrder()
    {
        return _tables[0].GetComponent<SpriteRenderer>().sortingOrder;
    }
    public Vector3 GetDishPosByIndex(int index)
    {
        // Example: with two tables of three children each, index 4 is the second child of the
        // second table, and index 6 or above returns Vector3.zero.
        return index < _dishTransList.Count ? _dishTransList[index].position : Vector3.zero;
    }
    public Vector3 GetServePosByIndex(int index)
    {
        return index < _serveTrans.Count ? _serveTrans[index].position : Vector3.zero;

    }
    public int GetDishSortingOrderByIndex(int index)
    {
        // Uses the parent table's order, since dish points are children of a table.
        return index < _dishTransList.Count ? _dishTransList[index].parent.GetComponent<SpriteRenderer>().sortingOrder : 0;
    }
    public int GetDishTableSortingOrder()
    {
        return GetDishSortingOrderByIndex(0);
    }
    /// <summary>
    /// 返回服务员拿菜的位置
    /// </summary>
    /// <returns></returns>
    public Vector3 GetDishTakePos()
    {
        // Not null-checked, so only tables with _takeDishTrans assigned may call this.
        return _takeDishTrans.position;
    }

    #region 炉子/厨师/料理

    /// <summary>
    /// 返回桌子索引的位置
    /// </summary>
    /// <param name="index_t"></param>
    /// <returns></returns>
    public GameObject GetTableByIndex(int index_t)
    {
        return index_t < _tables.Count ? _tables[index_t] : null;
    }
    /// <summary>
    /// 是不是炉子
    /// </summary>
    /// <returns></returns>
    public bool IsStove()
    {
        return Type() == TableType.Stove;
    }

    /// <summary>
    /// 厨师的位置
    /// </summary>
    /// <returns></returns>
    public Vector3 ChefPos()
    {
        return _chefTrans != null ? _chefTrans.position : Vector3.zero;
    }

    // 料理的位置
    public Vector3 GetCookPos()
    {
        // A stove cooks at its first dish point.
        return GetDishPosByIndex(0);
    }

    public int GetCookPosSortingOrder()
    {
        return GetDishSortingOrderByIndex(0);
    }
    #endregion
    /// <summary>
    /// Tables without a progress bar ignore this call and ShowCookProcess.
    /// </summary>
    public void SetCookProcess(float process)
    {
        if (cookProcess != null)
            cookProcess.value = process;
    }
    public void ShowCookProcess(bool isVisible = true)
    {
        if (cookProcess != null)
            cookProcess.gameObject.SetActive(isVisible);
    }
    public void OnCookBegin()
    {
        // Unlike the progress bar, cookSmoke and guogaiTweener are used without null checks, so
        // only tables with smoke and _stuff set may call OnCookBegin and OnCookDone.
        ShowCookProcess(true);
        cookSmoke.Play();
        guogaiTweener.Play();
    }

    public void OnCookDone()
    {
        ShowCookProcess(false);
        cookSmoke.Stop();
        guogaiTweener.Pause();
    }
    /// <summary>
    /// 桌子类型
    /// </summary>
    /// <returns></returns>
    public TableType Type()
    {
        // Checks run in priority order: any seat makes the table Normal, then a chef point makes
        // it a Stove, then a take-dish point makes it a ServeTable, and with none of these it
        // stays OrderTable. For example, two seats plus a chef point gives Normal. _seats must not
        // be null here.
        TableType type = TableType.OrderTable;
        if (_seats.Count > 0)
        {
            type = TableType.Normal;
        }
        else if (_chefTrans != null)
        {
            type = TableType.Stove;
        }
        else if (_takeDishTrans != null)
        {
            type = TableType.ServeTable;
        }
        return type;
    }

    /// <summary>
    /// A mid gray that tints every sprite of a locked table.
    /// </summary>
    private Color lockColor = new Color(0.5294118f, 0.5294118f, 0.5294118f);

    public void SetTableLock(bool isLocked)
    {
        // _lock must be assigned. The tint reaches every SpriteRenderer under this object, and
        // unlocking resets them all to white, dropping any other tint.
        _lock.SetActive(isLocked);

        if(isLocked)
        {
            foreach (SpriteRenderer sr in transform.GetComponentsInChildren<SpriteRenderer>())
            {
                sr.color = lockColor;
            }
        }
        else 
        {
            foreach (SpriteRenderer sr in transform.GetComponentsInChildren<SpriteRenderer>())
            {
                sr.color = Color.white;
            }
        }
    }

    public void ShowNumTip(bool isVisible = true)
    {
        if (countTxt != null)
            countTxt.gameObject.SetActive(isVisible);
    }

    public void SetNumTip(int count)
    {
        if (countTxt != null)
            countTxt.Find("Text").GetComponent<Text>().text = count.ToString();
    }

    public void ShowUnlockButton(bool isVisible = true, int unlockConsume = 0)
    {
        // Example: with 500 money and a cost of 800, the button shows but cannot be clicked and
        // its glow is hidden. The default cost of 0 is interactive whenever money is not negative.
        bool isInteractive = GameManager.M_DataRt.PlayerData.MoneyAmount >= unlockConsume;
        if (unlockButton != null)
        {
            unlockButton.transform.Find("Text").GetComponent<Text>().text = BigNum.ToLargeNum(unlockConsume);
            unlockButton.gameObject.SetActive(isVisible);
            unlockButton.interactable = isInteractive;
            // The button must carry an EffectTableUnlock component, since the result is used
            // without a null check.
            EffectTableUnlock effet = unlockButton.GetComponent<EffectTableUnlock>();
            if (isInteractive) { effet.showEffect(); } else { effet.hideEffect(); }

        }
        if(unlockAdButton != null)
        {
            // The ad button shows and hides with the main button, but the money check never
            // changes its interactability.
            unlockAdButton.gameObject.SetActive(isVisible);
        }
    }

    public void SetUnlockButtonOnClick(UnityEngine.Events.UnityAction onClick)
    {
        if (unlockButton != null)
        { 
            // Clearing first keeps a single handler, so setting it up again does not stack clicks.
            unlockButton.onClick.RemoveAllListeners();
            unlockButton.onClick.AddListener(onClick);
        }
    }
    public void SetAdUnlockButtonClick(UnityEngine.Events.UnityAction onClick)
    {
        if (unlockAdButton != null)
        {
            // onClick runs only inside the callback passed to GameManager.AD.PlayeGameAd, not on
            // the click itself; this adds its listener without clearing earlier ones.
            unlockAdButton.onClick.AddListener(() =>
            {
                GameManager.AD.PlayeGameAd(() =>
                {
                    onClick();
                    Debug.Log("广告=====解锁桌子");
                });
            });
        }

    }

    public void OnSpeedUp()
    {
        if(speedUpEffectNode != null)
        {
            // Starts every particle system under the node, nested ones included; OnSpeedUpDone
            // stops the same set.
            foreach (ParticleSystem ps in speedUpEffectNode.transform.GetComponentsInChildren<ParticleSystem>())
            {
                ps.Play();
            }
        }
    }

    public void OnSpeedUpDone()
    {
        if(speedUpEffectNode!= null)
        {
            foreach (var ps in speedUpEffectNode.transform.GetComponentsInChildren<ParticleSystem>())
            {
                ps.Stop();
            }
        }

    }
}

/*
 * Drives the main in-game HUD. Awake shifts the top bar when the screen has a safe-area offset and
 * wires the dish, waiter, chef and customer upgrade buttons to handlers that upgrade the current
 * bar and then call RefreshAll. RefreshAll rereads the player's money, diamonds, level and
 * experience, plus the selected map's dish, waiter, chef and ad levels, and switches each panel's
 * Enable, Unable, Locked and MaxLevel children to match. The field curbarId, set through SetBar,
 * is the key every refresh and handler uses to look up the map runtime, so SetBar has to run
 * before the panels show the intended map. Coin bursts borrow nodes from a small pool, fly them to
 * the coin icon and refresh the money display when they finish.
 */
using System.Collections.Generic;
using DG.Tweening;
using UnityEngine;
using UnityEngine.UI;

public class UITemp : MonoBehaviour
{
    [SerializeField] private Text incomeRate;

    [SerializeField] private Text money;

    [SerializeField] private Text diamond;

    [SerializeField] private Text exp;

    [SerializeField] private Button upGradeBtn;

    [SerializeField] private GameObject expPanel;

    [SerializeField] private Image expProcessImg;

    [SerializeField] private GameObject dishesPanel;

    [SerializeField] private GameObject waiterPanel;

    [SerializeField] private GameObject chefPanel;

    [SerializeField] private GameObject customerPanel;

    [SerializeField] private Button speedUp;

    [SerializeField] private Button btnHead;

    [SerializeField] private GameObject upTab;

    [SerializeField] public ParticleSystem tipNewWaiterEffect;

    [SerializeField] public ParticleSystem tipNewChefEffect;

    /// <summary>
    /// Set only by InitNotchiOS, when the safe area has a positive Y offset; stays false otherwise.
    /// </summary>
    public bool HasNotch { get; set; }
    /// <summary>
    /// The safe-area Y offset in screen pixels, left at zero when no offset was found.
    /// </summary>
    public float NotchSize { get; set; }

    public long CurBarId => curbarId;

    /// <summary>
    /// Map id used by every refresh and click handler to fetch the MapLevelRt; it stays at its
    /// default until SetBar is called.
    /// </summary>
    private long curbarId;

    /// <summary>
    /// Rest height of the dish icons, taken in Awake from the last dish child visited; the upgrade
    /// animation lifts icons 80 units above it and returns them to it.
    /// </summary>
    private float dishIconY;

    void InitNotchiOS()
    {
        // Screen.safeArea is in pixels, so any positive Y origin counts as an offset; zero leaves
        // HasNotch and NotchSize untouched.
        float _notchY = Screen.safeArea.y;
        if (_notchY > 0)
        {
            HasNotch = true;
            NotchSize = _notchY;
        }
        Debug.Log("safe size:" + Screen.safeArea.x + "," + Screen.safeArea.y + ":" + Screen.safeArea.width + ":"+ Screen.safeArea.height);
    }
    private void Awake()
    {
        InitNotchiOS();
        if (HasNotch)
        {
            // Moves the top bar down by 0.3 world units, keeping x and z, so it clears the
            // reserved screen area.
            upTab.transform.position = new Vector3(upTab.transform.position.x,upTab.transform.position.y-0.3f,upTab.transform.position.z);
        }
        for (int i = 0; i < dishesPanel.transform.childCount; i++)
        {
            // Copies the loop counter because a C# for loop shares one variable across iterations;
            // without the copy every listener would see the final value of i.
            int index = i;
            GameObject dishPanel = dishesPanel.transform.GetChild(i).gameObject;
            GameObject upgradeBtn = dishPanel.transform.Find("Upgrade").Find("Enable").gameObject;
            upgradeBtn.GetComponent<Button>().onClick.AddListener(() =>
            {
                OnDishUpgradeClick(index);
                // Turning the click effect off and then on again restarts whatever plays when it
                // is enabled, even if the previous play has not ended.
                GameObject fx_anim_dianji = upgradeBtn.transform.Find("fx_dianji").gameObject;
                fx_anim_dianji.SetActive(false);
                fx_anim_dianji.SetActive(true);
            });
            GameObject icon = dishPanel.transform.Find("Icon").gameObject;
            dishIconY = icon.transform.localPosition.y;
        }

        GameObject upgradeWaiter = waiterPanel.transform.Find("Upgrade").Find("Enable").gameObject;
        GameObject upgradeChef = chefPanel.transform.Find("Upgrade").Find("Enable").gameObject;
        GameObject upgradeAd = customerPanel.transform.Find("Upgrade").Find("Enable").gameObject;

        upgradeWaiter.GetComponent<Button>().onClick.AddListener(() =>
        {
            OnWaiterUpgradeClick();
            GameObject fx_anim_dianji = upgradeWaiter.transform.Find("fx_dianji").gameObject;
            fx_anim_dianji.SetActive(false);
            fx_anim_dianji.SetActive(true);
        });
        upgradeChef.GetComponent<Button>().onClick.AddListener(() =>
        {
            OnChefUpgradeClick();
            GameObject fx_anim_dianji = upgradeChef.transform.Find("fx_dianji").gameObject;
            fx_anim_dianji.SetActive(false);
            fx_anim_dianji.SetActive(true);
        });
        upgradeAd.GetComponent<Button>().onClick.AddListener(() =>
        {
            OnAdUpgradeClick();
            GameObject fx_anim_dianji = upgradeAd.transform.Find("fx_dianji").gameObject;
            fx_anim_dianji.SetActive(false);
            fx_anim_dianji.SetActive(true);
        });
        upGradeBtn.onClick.AddListener(OnUpgradeExpLevelClick);
        // This sets the global Unity time scale to double speed for the whole game, and nothing in
        // this class sets it back.
        speedUp.onClick.AddListener(() => { Time.timeScale = 2; });
        transform.Find("ButtonTest").GetComponent<Button>().onClick.AddListener(OnTestClick);
        btnHead.onClick.AddListener(() =>
        {
            // Refreshes the person panel before it is shown, so it opens with current data.
            GameManager.M_UI.PersonUI.refresh();
            GameManager.M_UI.PersonUI.gameObject.SetActive(true);
        });
    }

    public void SetBar(long barId)
    {
        // Stores the id first because RefreshAll and every panel setter look the map up by
        // curbarId.
        curbarId = barId;
        RefreshAll();
    }

    public void RefreshAll()
    {
        RefreshMoney();
        RefreshAllButMoney();
    }

    public void RefreshMoney()
    {
        // Also decides whether the level-up button or the experience bar is shown, so it has to
        // run after any change to experience or level.
        money.text = BigNum.ToLargeNum(GameManager.M_DataRt.PlayerData.MoneyAmount);
        diamond.text = BigNum.ToLargeNum(GameManager.M_DataRt.PlayerData.DiamondAmount);
        exp.text = $"lv. {GameManager.M_DataRt.PlayerData.Level}";
        int nextLevel = GameManager.M_DataRt.PlayerData.Level + 1;
        long curExp = GameManager.M_DataRt.PlayerData.Exp;
        long needExp = RoleLib.getExp(nextLevel);
        // Uses the same test as OnUpgradeExpLevelClick, so the button only appears when that
        // handler will actually level up.
        if (curExp >= needExp)
        {
            expPanel.SetActive(false);
            upGradeBtn.gameObject.SetActive(true);
        }
        else
        {
            expPanel.SetActive(true);
            upGradeBtn.gameObject.SetActive(false);

            // The float cast avoids integer division; for example, 30 of 120 experience gives a
            // fill of 0.25.
            expProcessImg.fillAmount = (float) curExp / needExp;
        }
    }

    public void RefreshAllButMoney()
    {
        SetIncomePerMinu();
        SetDishes();
        SetWaiterPanel();
        SetChefPanel();
        SetCustomerPanel();
        // Runs after all panels are set and passes false to the bar's table unlock state on every
        // refresh.
        MapLevelLib.GetRtById(curbarId).Bar.SetTableUnlockState(false);
    }

    public void SetIncomePerMinu()
    {
        MapLevelRt rt = MapLevelLib.GetRtById(curbarId);

        incomeRate.text = $"{BigNum.ToLargeNum(rt.IncomePerMinu)}/分钟";
    }

    public void SetDishes()
    {
        int index = 0;

        MapLevelRt rt = MapLevelLib.GetRtById(curbarId);
        // Dish panels are matched to DishesList by child order, so the list needs at least as many
        // entries as there are dish panels.
        for (var i = 0; i < dishesPanel.transform.childCount; i++)
        {
            GameObject dishPanel = dishesPanel.transform.GetChild(i).gameObject;

            string dishId = rt.ProtoData.DishesList[i];
            DishesProto dishProto = DishesLib.GetProtoById(dishId);
            // A level of 0 means the dish is still locked: the Lock overlay is shown and the
            // upgrade button uses its Locked state.
            int level = rt.DishLevel[dishId];
            int maxLevel = dishProto.LevelUpList.Count;

            GameObject lockNode = dishPanel.transform.Find("Lock").gameObject;
            GameObject iconNode = dishPanel.transform.Find("Icon").gameObject;
            GameObject progress = dishPanel.transform.Find("Progress/Image").gameObject;
            GameObject upgradeBtn = dishPanel.transform.Find("Upgrade").gameObject;

            var currentSprite = GameManager.M_SpriteAtlas.GetSprite("food", dishProto.GetSprite(level));
            iconNode.GetComponent<Image>().sprite = currentSprite;

            int consume = dishProto.GetLevelUpConsume(level);
            lockNode.SetActive(level == 0);
            // The progress bar is hidden while the dish is locked and once it reaches the number
            // of entries in LevelUpList.
            progress.transform.parent.gameObject.SetActive(level > 0 && level!= maxLevel);
            // Fill counts levels within blocks of five, and a finished block shows as full: level
            // 7 gives 2/5 = 0.4, and levels 5 and 10 give 1.0.
            progress.GetComponent<Image>().fillAmount = (level % 5 == 0 ? 5 : level % 5) * 1.0f / 5;
            // When the upgrade is affordable (consume > 0 and money >= consume), Enable is shown.
            // When it is not affordable, Locked is shown at level 0 and Unable at higher levels. A
            // consume of 0 or less hides all three.
            upgradeBtn.transform.Find("Enable").gameObject.SetActive(consume > 0 &&
                                                                     !(GameManager.M_DataRt.PlayerData.MoneyAmount <
                                                                       consume));
            upgradeBtn.transform.Find("Locked").gameObject.SetActive(
                consume > 0 && GameManager.M_DataRt.PlayerData.MoneyAmount < consume && level == 0);
            upgradeBtn.transform.Find("Unable").gameObject.SetActive(
                consume > 0 && GameManager.M_DataRt.PlayerData.MoneyAmount < consume && level != 0);
            upgradeBtn.transform.Find("MaxLevel").gameObject.SetActive(level>=maxLevel);
            if (consume > 0)
            {
                // GetComponentsInChildren skips inactive objects by default, so the price is
                // written only to the labels that the lines above just made active.
                var priceItems = upgradeBtn.GetComponentsInChildren<Text>();
                foreach (var priceItem in priceItems)
                {
                    var _consume = $"x {BigNum.ToLargeNum(consume)}";
                    priceItem.text = _consume;
                }
            }
            var enableBtn = upgradeBtn.transform.Find("Enable").gameObject;
            var effect = enableBtn.GetComponent<EffectDishLevelUp>();
            // index advances only for affordable dishes, so their effects start 0.3 s apart: if
            // dishes 0 and 2 are enabled, their delays are 0 and 0.3 s.
            if (enableBtn.activeSelf)
            {
                effect.showEffect((float)(index++ *0.3));
            }
            else
            {
                effect.hideEffect();
            }
        }
    }

    public void SetWaiterPanel()
    {
        MapLevelRt rt = MapLevelLib.GetRtById(curbarId);
        int level = rt.WaiterLevel;
        int maxLevel = rt.ProtoData.MaxWaiterLevel;
        int upgradeConsume = rt.ProtoData.WaiterUpgradeConsume(level);
        int speedPct = rt.ProtoData.WaiterSpeedIncreasePct(level);
        int nextSpeedPct = rt.ProtoData.WaiterSpeedIncreasePct(level + 1);
        int waiterCount = rt.ProtoData.WaiterCount(level);
        int nextWaiterCount = rt.ProtoData.WaiterCount(level + 1);
        int maxSpeedPct = rt.ProtoData.WaiterSpeedIncreasePct(maxLevel);
        // enable and unable are mutually exclusive, and both are false when the upgrade cost is
        // zero or less.
        bool enable = upgradeConsume > 0 && !(GameManager.M_DataRt.PlayerData.MoneyAmount < upgradeConsume);
        bool unable = upgradeConsume > 0 && GameManager.M_DataRt.PlayerData.MoneyAmount < upgradeConsume;

        GameObject title = waiterPanel.transform.Find("Title").gameObject;
        GameObject num = waiterPanel.transform.Find("Num").gameObject;
        GameObject progressImg = waiterPanel.transform.Find("enable/Progress/Image").gameObject;
        GameObject progress = waiterPanel.transform.Find("enable/Progress").gameObject;
        // When the upgrade is unaffordable, the progress nodes under the visible "unable" branch
        // are used, so the bar updated below is the one on screen.
        if (unable)
        {
            progressImg = waiterPanel.transform.Find("unable/Progress/Image").gameObject;
            progress = waiterPanel.transform.Find("unable/Progress").gameObject;
        }
        waiterPanel.transform.Find("enable").gameObject.SetActive(enable);
        waiterPanel.transform.Find("unable").gameObject.SetActive(unable);
        waiterPanel.transform.Find("max").gameObject.SetActive(level == maxLevel);

        GameObject upgradeBtn = waiterPanel.transform.Find("Upgrade").gameObject;
        // If the next level adds waiters, the panel shows the next waiter count and hides the
        // progress bar. Otherwise, if it raises speed, it shows the next speed bonus and its
        // progress. If neither applies, the title and number are left as they were.
        if(nextWaiterCount > waiterCount)
        {
            title.GetComponent<Image>().sprite = GameManager.M_SpriteAtlas.GetSprite("ui", "copy_waiter_num");
            num.GetComponent<Text>().text = BigNum.ToLargeNum(nextWaiterCount);
            progress.gameObject.SetActive(false);
        }
        else if(nextSpeedPct > speedPct)
        {
            title.GetComponent<Image>().sprite = GameManager.M_SpriteAtlas.GetSprite("ui", "copy_waiter");
            num.GetComponent<Text>().text = $"+{nextSpeedPct}%";
            progress.gameObject.SetActive(true);
            progressImg.GetComponent<Image>().fillAmount = rt.ProtoData.WaiterLvlUpPro(level);
        }

        // At max level this overrides the branch above so the panel shows the current speed bonus,
        // because there is no next level to preview.
        if (level == maxLevel)
        {
            title.GetComponent<Image>().sprite = GameManager.M_SpriteAtlas.GetSprite("ui", "copy_waiter");
            num.GetComponent<Text>().text = $"+{speedPct}%";
        }
        upgradeBtn.transform.Find("Enable").gameObject.SetActive(enable);
        upgradeBtn.transform.Find("Unable").gameObject.SetActive(unable);
        upgradeBtn.transform.Find("MaxLevel").gameObject.SetActive(level == maxLevel);
        var priceItems = upgradeBtn.transform.GetComponentsInChildren<Text>();
        foreach (var priceItem in priceItems)
        {
            priceItem.text = BigNum.ToLargeNum(upgradeConsume);
        }

        var enableBtn = upgradeBtn.transform.Find("Enable").gameObject;
        var effect = enableBtn.GetComponent<EffectMapLevelUp>();
        // The effect is hidden first and then shown again if the button is enabled, which restarts
        // it with a 0.3 s delay on every refresh.
        effect.hideEffect();
        if (enableBtn.activeSelf)
        {
            effect.showEffect(0.3f);
        }
    }
    /// <summary>
    /// Follows the same layout and rules as SetWaiterPanel, but for chefs; its effect delay of 0.6
    /// s sits between the waiter (0.3 s) and customer (0.9 s) delays.
    /// </summary>
    public void SetChefPanel()
    {
        MapLevelRt rt = MapLevelLib.GetRtById(curbarId);
        int level = rt.ChefLevel;
        int maxLevel = rt.ProtoData.MaxChefLevel;
        int upgradeConsume = rt.ProtoData.ChefUpgradeConsume(level);
        int speedPct = rt.ProtoData.ChefSpeedIncreasePct(level);
        int nextSpeedPct = rt.ProtoData.ChefSpeedIncreasePct(level + 1);
        int maxSpeedPct = rt.ProtoData.ChefSpeedIncreasePct(maxLevel);
        int chefCount = rt.ProtoData.ChefCount(level);
        int nextChefCount = rt.ProtoData.ChefCount(level + 1);
        bool enable = upgradeConsume > 0 && !(GameManager.M_DataRt.PlayerData.MoneyAmount < upgradeConsume);
        bool unable = upgradeConsume > 0 && GameManager.M_DataRt.PlayerData.MoneyAmount < upgradeConsume;

        GameObject title = chefPanel.transform.Find("Title").gameObject;
        GameObject num = chefPanel.transform.Find("Num").gameObject;
        GameObject progressImg = chefPanel.transform.Find("enable/Progress/Image").gameObject;
        GameObject progress = chefPanel.transform.Find("enable/Progress").gameObject;
        if (unable)
        {
            progressImg = chefPanel.transform.Find("unable/Progress/Image").gameObject;
            progress = chefPanel.transform.Find("unable/Progress").gameObject;
        }

        chefPanel.transform.Find("enable").gameObject.SetActive(enable);
        chefPanel.transform.Find("unable").gameObject.SetActive(unable);
        chefPanel.transform.Find("max").gameObject.SetActive(level == maxLevel);

        GameObject upgradeBtn = chefPanel.transform.Find("Upgrade").gameObject;

        // A higher chef count at the next level takes priority over a speed increase when choosing
        // what to preview.
        if(nextChefCount > chefCount)
        {
            title.GetComponent<Image>().sprite = GameManager.M_SpriteAtlas.GetSprite("ui", "copy_cook_num");
            num.GetComponent<Text>().text = nextChefCount.ToString();
            progress.gameObject.SetActive(false);
        }
        else if(nextSpeedPct > speedPct)
        {
            title.GetComponent<Image>().sprite = GameManager.M_SpriteAtlas.GetSprite("ui", "copy_cook");
            num.GetComponent<Text>().text = $"+{nextSpeedPct}%";
            progress.gameObject.SetActive(true);
            progressImg.GetComponent<Image>().fillAmount = rt.ProtoData.ChefLvlUpPro(level);
        }

        // At max level the title and number switch to the current speed bonus.
        if (level == maxLevel)
        {
            title.GetComponent<Image>().sprite = GameManager.M_SpriteAtlas.GetSprite("ui", "copy_cook");
            num.GetComponent<Text>().text = $"+{speedPct}%";
        }
        upgradeBtn.transform.Find("Enable").gameObject.SetActive(enable);
        upgradeBtn.transform.Find("Unable").gameObject.SetActive(unable);
        upgradeBtn.transform.Find("MaxLevel").gameObject.SetActive(level == maxLevel);
        var priceItems = upgradeBtn.transform.GetComponentsInChildren<Text>();
        foreach (var priceItem in priceItems)
        {
            priceItem.text = upgradeConsume.ToString();
            
        }
        var enableBtn = upgradeBtn.transform.Find("Enable").gameObject;
        var effect = enableBtn.GetComponent<EffectMapLevelUp>();
        if (enableBtn.activeSelf)
        {
            effect.showEffect(0.6f);
        }
        else
        {
            effect.hideEffect();
        }
    }
    /// <summary>
    /// Same enable, unable and max switching as the other panels, but the customer panel has only a
    /// number and a progress fill, with no title sprite or count branch.
    /// </summary>
    public void SetCustomerPanel()
    {
        MapLevelRt rt = MapLevelLib.GetRtById(curbarId);
        int level = rt.AdLevel;
        int maxLevel = rt.ProtoData.MaxAdLevel;
        int upgradeConsume = rt.ProtoData.AdUpgradeConsume(level);
        int speedPct = rt.ProtoData.CustomerProSpeedIncreasePct(level);
        int nextSpeedPct = rt.ProtoData.CustomerProSpeedIncreasePct(level + 1);
        int maxSpeedPct = rt.ProtoData.CustomerProSpeedIncreasePct(maxLevel);
        bool enable = upgradeConsume > 0 && !(GameManager.M_DataRt.PlayerData.MoneyAmount < upgradeConsume);
        bool unable = upgradeConsume > 0 && GameManager.M_DataRt.PlayerData.MoneyAmount < upgradeConsume;

        GameObject num = customerPanel.transform.Find("Num").gameObject;
        GameObject progressImg = customerPanel.transform.Find("enable/Progress/Image").gameObject;
        if (unable)
        {
            progressImg = customerPanel.transform.Find("unable/Progress/Image").gameObject;
        }

        customerPanel.transform.Find("enable").gameObject.SetActive(enable);
        customerPanel.transform.Find("unable").gameObject.SetActive(unable);
        customerPanel.transform.Find("max").gameObject.SetActive(level == maxLevel);

        GameObject upgradeBtn = customerPanel.transform.Find("Upgrade").gameObject;
        // Adds 100 to both sides so the bar is never empty: a bonus of 20 with a max of 100 gives
        // 120/200 = 0.6, and level 0 with no bonus gives 100/200 = 0.5.
        progressImg.GetComponent<Image>().fillAmount =(speedPct+100)*1.0f /(maxSpeedPct+100);
        num.GetComponent<Text>().text = $"+{nextSpeedPct}%";
        if (level == maxLevel)
        {
            num.GetComponent<Text>().text = $"+{speedPct}%";
        }
        upgradeBtn.transform.Find("Enable").gameObject.SetActive(enable);
        upgradeBtn.transform.Find("Unable").gameObject.SetActive(unable);
        upgradeBtn.transform.Find("MaxLevel").gameObject.SetActive(level == maxLevel);
        var priceItems = upgradeBtn.transform.GetComponentsInChildren<Text>();
        foreach (var priceItem in priceItems)
        {
            priceItem.text = BigNum.ToLargeNum(upgradeConsume);
        }
        var enableBtn = upgradeBtn.transform.Find("Enable").gameObject;
        var effect = enableBtn.GetComponent<EffectMapLevelUp>();
        if (enableBtn.activeSelf)
        {
            effect.showEffect(0.9f);
        }
        else
        {
            effect.hideEffect();
        }
    }

    public void OnDishUpgradeClick(int index)
    {
        MapLevelRt rt = MapLevelLib.GetRtById(curbarId);
        if (rt != null && rt.Bar != null)
        {
            // The button index selects the dish through DishesList in the same child order that
            // SetDishes uses.
            string dishName = rt.ProtoData.DishesList[index];
            DishesProto dishProto = DishesLib.GetProtoById(dishName);
            // The old level and price are captured before the upgrade so the change can be
            // measured after it.
            int oldLevel = rt.DishLevel[dishName];
            long oldPrice = rt.GetDishPrice(dishName);

            rt.Bar.OnDishUpgrade(index);

            // Refreshes before reading the new level, so the panels already show the upgraded
            // state while the animation below plays.
            RefreshAll();

            int currLevel = rt.DishLevel[dishName];
            // The long price difference is cast to int for the tip; for example, a price going
            // from 100 to 150 shows "+50".
            int priceAdd = (int)(rt.GetDishPrice(dishName) - oldPrice);
            // The full icon animation plays when the dish sprite changes between levels or when
            // the dish is first unlocked; otherwise only the price tip appears.
            if (dishProto.GetSprite(oldLevel) != dishProto.GetSprite(currLevel) || oldLevel == 0 && currLevel == 1)
            {
                GameObject dishPanel = dishesPanel.transform.GetChild(index).gameObject;
                GameObject icon = dishPanel.transform.Find("Icon").gameObject;
                Sequence seq = DOTween.Sequence();
                // Scales the icon to 2 and lifts it 80 units above dishIconY over 0.3 s, then
                // holds for 1 s. The timer turns the level-up effect on right as the lift ends.
                seq.Append(icon.transform.DOScale(2, 0.3f));
                seq.Join(icon.transform.DOLocalMoveY(dishIconY + 80, 0.3f));
                TimerManager.Register(0.3f,
                    (p) => { icon.transform.Find("fx_shengji_04").gameObject.SetActive(true); });
                seq.AppendInterval(1);
                seq.OnComplete(() =>
                {
                    icon.transform.Find("fx_shengji_04").gameObject.SetActive(false);
                    // After the hold, the effect is turned off, the icon returns to scale 1 at
                    // dishIconY over 0.1 s, and only then does the price tip appear.
                    Sequence scaleSeq = DOTween.Sequence();
                    scaleSeq.Append(icon.transform.DOScale(1, 0.1f));
                    scaleSeq.Join(icon.transform.DOLocalMoveY(dishIconY, 0.1f));
                    scaleSeq.OnComplete(() =>
                    {
                        if (priceAdd > 0)
                        {
                            tipAddPrice(dishPanel, priceAdd);
                        }
                    });
                    scaleSeq.Play();
                });

                seq.Play();
            }
            else
            {
                if (priceAdd > 0)
                {
                    tipAddPrice(dishesPanel.transform.GetChild(index).gameObject, priceAdd);
                }
            }
        }
    }

    private static void tipAddPrice(GameObject dishPanel, int priceAdd)
    {
        // Assumes the tip rests at local Y 0: it rises to 80 over one second, then is put back at
        // 0 and hidden so the next call starts from the same place.
        GameObject tip = dishPanel.transform.Find("tipAdd").gameObject;
        tip.gameObject.SetActive(true);
        tip.GetComponent<Text>().text = "+" + BigNum.ToLargeNum(priceAdd);
        Sequence seqTip = DOTween.Sequence();
        seqTip.Append(tip.transform.DOLocalMoveY(80, 1));
        seqTip.OnComplete(() =>
        {
            tip.transform.localPosition = new Vector3(tip.transform.localPosition.x, 0, tip.transform.localPosition.z);
            tip.gameObject.SetActive(false);
        });
        seqTip.Play();
    }

    /// <summary>
    /// Does nothing when the map or its bar is missing; otherwise it upgrades waiters and refreshes
    /// every panel, since money changed.
    /// </summary>
    public void OnWaiterUpgradeClick()
    {
        MapLevelRt rt = MapLevelLib.GetRtById(curbarId);
        if (rt != null && rt.Bar != null)
        {
            rt.Bar.OnWaiterUpgrade();
            RefreshAll();
        }
    }

    /// <summary>
    /// Same guard and refresh as the waiter handler, but calls the chef upgrade.
    /// </summary>
    public void OnChefUpgradeClick()
    {
        MapLevelRt rt = MapLevelLib.GetRtById(curbarId);
        if (rt != null && rt.Bar != null)
        {
            rt.Bar.OnChefUpgrade();

            RefreshAll();
        }
    }

    /// <summary>
    /// Same guard and refresh as the waiter handler, but calls the ad upgrade that the customer
    /// panel shows.
    /// </summary>
    public void OnAdUpgradeClick()
    {
        MapLevelRt rt = MapLevelLib.GetRtById(curbarId);
        if (rt != null && rt.Bar != null)
        {
            rt.Bar.OnAdUpgrade();

            RefreshAll();
        }
    }

    public void OnUpgradeExpLevelClick()
    {
        // Rechecks the experience requirement here as well, so a click is ignored unless the
        // player has at least the amount RoleLib.getExp gives for the next level.
        int nextLevel = GameManager.M_DataRt.PlayerData.Level + 1;
        long exp = GameManager.M_DataRt.PlayerData.Exp;
        long needExp = RoleLib.getExp(nextLevel);
        if (exp >= needExp)
        {
            // Experience is spent before Level increases, and RefreshMoney then recomputes the bar
            // against the following level.
            GameManager.M_DataRt.PlayerData.CostExp(needExp);
            GameManager.M_DataRt.PlayerData.Level++;
            RefreshMoney();

            AudioManager.Am.PlaySound("Sound/shengji");
            MapLevelRt rt = MapLevelLib.GetRtById(curbarId);
            if (rt != null && rt.Bar != null)
            {
                // The result of checkPassLevel(true) is passed straight to the upgrade popup,
                // which opens only when a map with a bar is loaded.
                var _bull = rt.checkPassLevel(true);
                GameManager.M_UI.UpgradeUI.show(_bull);
            }
        }
    }

    public void PlayMoneyAction(Vector3 worldPos)
    {
        // Converts the world position to a screen point with the main camera, then to a point
        // local to the UI canvas rectangle. The coins start from there.
        Vector3 posBorn = RectTransformUtility.WorldToScreenPoint(GameManager.MainCamera, worldPos);

        RectTransformUtility.ScreenPointToLocalPointInRectangle(GameManager.UICanvas.GetComponent<RectTransform>()
            , posBorn, GameManager.MainCamera, out var localpoint);


        PlayChargeAction(localpoint);
    }

    /// <summary>
    /// 播放收钱动画
    /// </summary>
    public void PlayChargeAction(Vector3 posStart)
    {
        // Each call launches five coins. Each coin arcs sideways from the start point, then flies
        // to the coin icon, and only the coin with index 4 refreshes the money text when it
        // completes.
        for (int i = 0; i < 5; i++)
        {
            int index = i;
            //创建一个节点
            GameObject newNode = NewActionNode(posStart);

            //随机一个X位置
            float endPosX = Random.Range(-150, 150) + posStart.x;

            //确保运动到顶点的高度
            float endPosY = Random.Range(30, 200);

            //计算时长
            float duration = endPosY * 0.8f / 200;
            // The arc height sets the timing: an offset of 100 gives a duration of 0.4 s, with 0.2
            // s up and 0.2 s back down.
            float durationBack = duration * 0.5f;

            // The arc height is added to the start Y only after the timing is computed, so the
            // duration depends on the offset and not on the absolute position.
            endPosY += posStart.y;


            //计算终点位置
            Vector3 endposition = transform.Find("UpTab/coinPanel/Icon").TransformPoint(new Vector3(0,0,0));

            // Converts the coin icon's world origin into this object's local space, the space the
            // local tweens below move in.
            endposition = transform.InverseTransformPoint(endposition);
            //设置动画是DOTween
            Sequence seq = DOTween.Sequence();
            // The sideways move and the Y rotation last for the whole duration, while the two
            // vertical halves overlap them, so the coin goes up and comes back to the start
            // height. The move to the icon then takes another 0.8 s.
            seq.Append(newNode.transform.DOLocalMoveX(endPosX, duration).SetEase(Ease.Linear));
            seq.Insert(0, newNode.transform.DOLocalRotateQuaternion(Quaternion.Euler(0, 180, 0), duration));
            seq.Insert(0, newNode.transform.DOLocalMoveY(endPosY, durationBack).SetEase(Ease.OutCirc));
            seq.Insert(durationBack, newNode.transform.DOLocalMoveY(posStart.y, durationBack).SetEase(Ease.InCirc));

            seq.Append(newNode.transform.DOLocalMove(endposition, 0.8f));
            // The rotation back to 0 starts when the arc ends, so it overlaps the first part of
            // the flight to the icon.
            seq.Insert(duration, newNode.transform.DOLocalRotateQuaternion(Quaternion.Euler(0, 0, 0), durationBack));

            //动画结束后销毁节点
            seq.onComplete = () =>
            {
                DestroyActionNode(newNode);
                if (index == 4)
                {
                    RefreshMoney();
                }
            };
        }
    }

    //对象池
    Queue<GameObject> actionNodePool = new Queue<GameObject>();
    /// <summary>
    /// Returned nodes are kept until the queue holds more than 100; after that, returned nodes are
    /// destroyed instead of being queued.
    /// </summary>
    int maxSizePool = 100;
    /// <summary>
    /// Reuses a pooled node when one is free, otherwise clones the ActionNode template under the
    /// same parent. Position and rotation are reset every time, because pooled nodes keep their
    /// last transform.
    /// </summary>
    public GameObject NewActionNode(Vector3 posBorn)
    {
        GameObject newNode = null;

        if (actionNodePool.Count > 0)
        {
            //存在空闲节点
            newNode = actionNodePool.Dequeue();
        }
        else
        {
            //源头
            GameObject node = transform.Find("ActionNode").gameObject;
            //创建一个节点
            newNode = Instantiate(node, transform.Find("ActionNode").parent);
        }

        newNode.transform.localPosition = posBorn;
        newNode.transform.localRotation = Quaternion.Euler(0, 0, 0);
        newNode.SetActive(true);

        return newNode;
    }

    public void DestroyActionNode(GameObject theNode)
    {
        // The node is deactivated in both branches, so it disappears at once whether it is pooled
        // or destroyed.
        theNode.SetActive(false);

        if (actionNodePool.Count > maxSizePool)
        {
            //超出最大限制数，则销毁
            Object.Destroy(theNode);
        }
        else
        {
            //缓存
            actionNodePool.Enqueue(theNode);
        }
    }

    public long getIncomePerMinu()
    {
        // Returns the per-minute income of the map selected by SetBar, the same value
        // SetIncomePerMinu shows.
        return MapLevelLib.GetRtById(curbarId).IncomePerMinu;
    }

    public void OnTestClick()
    {
        // Forwards the ButtonTest click to the SDK's test call.
        GameManager.M_SDK.DoTest();
    }
}

/*
 * Acts as the scene's root locator. Start records the single instance, attaches the sub-managers
 * as components and starts a coroutine that initializes them over successive frames behind a
 * loading screen. The static M_* properties read through instance, so they work only after Start
 * has run. Update drives TimerManager every frame, and the ad object is created during loading
 * only when AdSDK.IsAd() is true.
 */
using System.Collections;
using System.Collections.Generic;
using DG.Tweening;
using UnityEngine;


public class GameManager : MonoBehaviour
{
    private static GameManager instance;
    [SerializeField]
    public Camera cameraMain;
    [SerializeField]
    public Canvas uiCanvas;
    [SerializeField]
    private Transform transSDK;
    private GameManager_Database databaseManager;
    private GameManager_DataRt dataRtManager;
    private GameManager_Animation animationManager;
    private GameManager_UI uiManager;
    private GameManager_Move moveManager;
    private GameManager_Prefab prefabManager;
    private GameManager_SnackBar snackBarManager;
    private GameManager_SpriteAtlas spriteAtlasManager;
    private GameManager_SDK sdkManager;
    public static GameManager_UI M_UI { get { return instance.uiManager; } }
    public static GameManager_Animation M_Animation { get { return instance.animationManager; } }
    public static GameManager_Database M_Database { get { return instance.databaseManager; } }
    public static GameManager_Move M_Move { get { return instance.moveManager; } }
    public static GameManager_Prefab M_Prefab { get { return instance.prefabManager; } }
    public static GameManager_SnackBar M_SnackBar { get { return instance.snackBarManager; } }
    public static GameManager_DataRt M_DataRt { get { return instance.dataRtManager; } }
    public static GameManager_SpriteAtlas M_SpriteAtlas { get { return instance.spriteAtlasManager; } }

    public static GameManager_SDK M_SDK { get {return instance.sdkManager;} }
    public static Camera MainCamera { get { return instance.cameraMain; } }
    public static Canvas UICanvas { get { return instance.uiCanvas; } }
    public static AdSDK AD{get;set;}
    // Start is called before the first frame update
    void Start()
    {
        instance = this;
        // Load Managers
        uiManager = this.gameObject.AddComponent<GameManager_UI>();
        databaseManager = this.gameObject.AddComponent<GameManager_Database>();
        dataRtManager = this.gameObject.AddComponent<GameManager_DataRt>();

        prefabManager = this.gameObject.AddComponent<GameManager_Prefab>();
        animationManager = this.gameObject.AddComponent<GameManager_Animation>();
        moveManager = this.gameObject.AddComponent<GameManager_Move>();
        spriteAtlasManager = this.gameObject.AddComponent<GameManager_SpriteAtlas>();
        snackBarManager = this.gameObject.AddComponent<GameManager_SnackBar>();
        // The SDK manager is not added here but taken from the transSDK object, so that object
        // must carry a GameManager_SDK component.
        sdkManager=transSDK.GetComponent<GameManager_SDK>();
        Application.targetFrameRate = 60;

        StartCoroutine(LoadInit());
    }

    /// <summary>
    /// Each yield return null pushes the next step to a later frame so the loading screen can
    /// redraw. Progress runs 0.1, 0.3, 0.5, 0.7 and 0.9, then 0.95 only when ads are enabled, in
    /// the fixed order UI, Database, DataRt, Prefab, SpriteAtlas, SnackBar.
    /// </summary>
    IEnumerator LoadInit()
    {
        M_UI.Init();
        M_UI.LoadingUI.gameObject.SetActive(true);
        yield return null;

        M_UI.LoadingUI.SetProgress(0.1f);

        M_Database.Init();
        yield return null;

        M_UI.LoadingUI.SetProgress(0.3f);
        M_DataRt.Init();
        yield return null;

        M_UI.LoadingUI.SetProgress(0.5f);
        M_Prefab.Init();
        yield return null;


        M_UI.LoadingUI.SetProgress(0.7f);
        M_SpriteAtlas.Init();
        yield return null;

        M_UI.LoadingUI.SetProgress(0.9f);
        M_SnackBar.Init();

        if (AdSDK.IsAd())
        {
            M_UI.LoadingUI.SetProgress(0.95f);
            AD=new AdSDK();
            AD.LoadRewardAd();
        }
        M_UI.LoadingUI.gameObject.SetActive(false);

    }

    // Update is called once per frame
    void Update()
    {
        // Advances registered timers, including the delayed offline-reward popup set up while
        // loading the save.
        TimerManager.onTick();

    }
    static GameManager()
    {
    }
    /// <summary>
    /// Requires AD, which loading sets only when AdSDK.IsAd() was true. The coroutine runs on the
    /// GameManager instance.
    /// </summary>
    public static void loadNewAd()
    {
        instance.StartCoroutine(AD.loadVideo());
    }
}

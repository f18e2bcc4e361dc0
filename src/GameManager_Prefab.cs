/*
 * Keeps templates for characters, orders and world-space canvases, and clones them on request.
 * Init instantiates each template once under a new assets child and deactivates it, so those
 * templates sit inactive in the scene and their clones start inactive too. UI panels are kept as
 * the loaded prefab assets instead, one for each UIPanelType value that has a prefab of the same
 * name. Init must run before any New method, because the dictionaries are null until then.
 */
using System.Collections.Generic;
using UnityEngine;

public class GameManager_Prefab : MonoBehaviour
{

    /// <summary>
    /// Inactive template instances keyed by the prefab names listed in the Load methods.
    /// </summary>
    Dictionary<string, GameObject> prefab_customers;
    Dictionary<string, GameObject> prefab_chefs;
    Dictionary<string, GameObject> prefab_waiters;
    Dictionary<UIPanelType, GameObject> prefab_panels;

    /// <summary>
    /// Serialized, but Init replaces it with its own inactive instance of the order prefab.
    /// </summary>
    [SerializeField]
    GameObject prefab_order;

    [SerializeField]
    GameObject prefab_processCanvas;
    [SerializeField]
    GameObject prefab_numTipCanvas;
    [SerializeField]
    GameObject prefab_talkBoxCanvas;
    [SerializeField]
    GameObject prefab_unlockButtonCanvas;

    // Start is called before the first frame update
    void Start()
    {

    }

    public void Init()
    {


        // Every template instance is parented to this folder object below the manager.
        GameObject assetFolder = new GameObject("assets");
        assetFolder.transform.parent = gameObject.transform;

        LoadCustomers(assetFolder.transform);

        LoadWaiters(assetFolder.transform);

        LoadChefs(assetFolder.transform);

        LoadWorldCanvasPrefab(assetFolder.transform);

        LoadUIPanelsPrefab();

        // Reports halfway progress on the loading screen once the character, canvas and panel
        // templates are in; this needs the UI manager's LoadingUI to be set.
        GameManager.M_UI.LoadingUI.SetProgress(0.5f);

        GameObject res = (GameObject)Resources.Load("Prefabs/Orders/Prefab_Order");
        prefab_order = Object.Instantiate(res, assetFolder.transform);
        prefab_order.SetActive(false);

    }

    public void LoadCustomers(Transform parent)
    {
        prefab_customers = new Dictionary<string, GameObject>();
        string[] customerNames = { "Prefab_CustomerPig", "Prefab_CustomerFox", "Prefab_CustomerDog", "Prefab_CustomerDuck" };
        foreach (string name in customerNames)
        {
            // A name with no prefab makes Resources.Load return null and Instantiate throw, which
            // stops the rest of Init.
            GameObject t = Object.Instantiate((GameObject)Resources.Load("Prefabs/Customers/" + name), parent);
            t.SetActive(false);
            // The key is the plain prefab name, the same string NewCustomer expects.
            prefab_customers.Add(name, t);
        }
    }

    public void LoadWaiters(Transform parent)
    {
        prefab_waiters = new Dictionary<string, GameObject>();
        string[] waiterNames = { "Prefab_WaiterXiaobai", "Prefab_WaiterXiaohei" };
        foreach (string name in waiterNames)
        {
            GameObject t = Object.Instantiate((GameObject)Resources.Load("Prefabs/Waiters/" + name), parent);
            t.SetActive(false);
            prefab_waiters.Add(name, t);
        }
    }

    public void LoadChefs(Transform parent)
    {
        prefab_chefs = new Dictionary<string, GameObject>();
        string[] chefNames = { "Prefab_ChefChuixue", "Prefab_ChefDabai", "Prefab_ChefLaoluo", "Prefab_ChefLaowu" };
        foreach (string name in chefNames)
        {
            GameObject t = Object.Instantiate((GameObject)Resources.Load("Prefabs/Chefs/" + name), parent);
            t.SetActive(false);
            prefab_chefs.Add(name, t);
        }
    }

    public void LoadWorldCanvasPrefab(Transform parent)
    {
        GameObject processCanvas = (GameObject)Resources.Load("Prefabs/UI/Prefab_ProcessCanvas");
        GameObject numTipCanvas = (GameObject)Resources.Load("Prefabs/UI/Prefab_NumTipCanvas");
        GameObject talkBoxCanvas = (GameObject)Resources.Load("Prefabs/UI/Prefab_TalkBoxCanvas");
        GameObject unlockButtonCanvas = (GameObject)Resources.Load("Prefabs/UI/Prefab_TableUnlockCanvas");

        prefab_processCanvas = Object.Instantiate(processCanvas, parent);
        prefab_numTipCanvas = Object.Instantiate(numTipCanvas, parent);
        prefab_talkBoxCanvas = Object.Instantiate(talkBoxCanvas, parent);
        prefab_unlockButtonCanvas = Object.Instantiate(unlockButtonCanvas, parent);

        prefab_processCanvas.SetActive(false);
        prefab_numTipCanvas.SetActive(false);
        prefab_talkBoxCanvas.SetActive(false);
        prefab_unlockButtonCanvas.SetActive(false);
    }

    public void LoadUIPanelsPrefab()
    {
        prefab_panels = new Dictionary<UIPanelType, GameObject>();
        foreach (UIPanelType v in System.Enum.GetValues(typeof(UIPanelType)))
        {
            // Looks for a prefab named exactly like the enum value, so UIPanelType.none would need
            // Prefabs/UI/none; values with no prefab are skipped, and NewPanel returns null for
            // them.
            GameObject prefab = Resources.Load<GameObject>("Prefabs/UI/" + v);
            if (prefab != null)
            {
                prefab_panels.Add(v, prefab);
            }
        }
    }

    /// <summary>
    /// Returns an inactive clone at the scene root, or null for an unknown name; the caller has to
    /// activate and place it.
    /// </summary>
    public GameObject NewCustomer(string name)
    {
        if (!prefab_customers.ContainsKey(name))
        {
            return null;
        }
        return Object.Instantiate(prefab_customers[name]);
    }

    public GameObject NewChef(string name)
    {
        if (!prefab_chefs.ContainsKey(name))
        {
            return null;
        }
        return Object.Instantiate(prefab_chefs[name]);
    }

    public GameObject NewWaiter(string name)
    {
        if (!prefab_waiters.ContainsKey(name))
        {
            return null;
        }
        return Object.Instantiate(prefab_waiters[name]);
    }

    /// <summary>
    /// Without a parent the clone goes to the scene root; with one it becomes that transform's
    /// child. Either way it is inactive, like its template.
    /// </summary>
    public GameObject NewOrder(Transform parent = null)
    {
        if (prefab_order != null)
        {
            if(parent != null)
            {
                return Object.Instantiate(prefab_order, parent);
            }
            return Object.Instantiate(prefab_order);
            
        }
        return null;
    }

    /// <summary>
    /// Same pattern as the others; only this one logs when its template is missing.
    /// </summary>
    public GameObject NewProcessCanvas(Transform parent = null)
    {
        if (prefab_processCanvas != null)
        {
            if (parent != null)
            {
                return Object.Instantiate(prefab_processCanvas, parent);
            }
            return Object.Instantiate(prefab_processCanvas);
        }
        else
        {
            Debug.Log("WorldCanvas Process isNull");
        }
        return null;
    }

    public GameObject NewNumTipCanvas(Transform parent = null)
    {
        if (prefab_numTipCanvas != null)
        {
            if (parent != null)
            {
                return Object.Instantiate(prefab_numTipCanvas, parent);
            }
            return Object.Instantiate(prefab_numTipCanvas);
        }
        return null;
    }

    /// <summary>
    /// Clones the talk-box canvas template.
    /// </summary>
    public GameObject NewOrderCanvas(Transform parent = null)
    {
        if (prefab_talkBoxCanvas != null)
        {
            if (parent != null)
            {
                return Object.Instantiate(prefab_talkBoxCanvas, parent);
            }
            return Object.Instantiate(prefab_talkBoxCanvas);
        }
        return null;
    }

    public GameObject NewUnlockBtnCanvas(Transform parent = null)
    {
        if (prefab_unlockButtonCanvas != null)
        {
            if (parent != null)
            {
                return Object.Instantiate(prefab_unlockButtonCanvas, parent);
            }
            return Object.Instantiate(prefab_unlockButtonCanvas);
        }
        return null;
    }

    /// <summary>
    /// Panels are cloned straight from the prefab asset, so unlike the other New methods they come
    /// out in the asset's own active state.
    /// </summary>
    public GameObject NewPanel(UIPanelType uiType)
    {
        if (prefab_panels.ContainsKey(uiType))
        {
            return Object.Instantiate(prefab_panels[uiType]);
        }
        return null;
    }

}

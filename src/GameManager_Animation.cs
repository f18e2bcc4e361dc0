/*
 * Plays short DOTween flights of dish icons between two points for three order stages: received,
 * cooking started and cooking finished. Nodes are order prefabs kept under an ActionNodes child.
 * GetNode reuses a pooled node or creates one, and each tween's completion runs the caller's
 * callback and then returns the node through DestroyNode, which keeps up to 30 inactive nodes.
 */
using System.Collections.Generic;
using DG.Tweening;
using UnityEngine;
using UnityEngine.Events;

public class GameManager_Animation : MonoBehaviour
{

    List<GameObject> moveNodes = new List<GameObject>();
    Transform nodesParent;
    Queue<GameObject> pool = new Queue<GameObject>();
    /// <summary>
    /// Pool cap: nodes released beyond this count are destroyed rather than kept.
    /// </summary>
    private const int sizeMax = 30;
    private void Awake()
    {

        // The parent is created once in Awake so that pooled and newly created nodes stay grouped
        // under one transform.
        var newObj = new GameObject("ActionNodes");
        newObj.transform.parent = gameObject.transform;
        newObj.transform.position = Vector3.zero;
        nodesParent = newObj.transform;
    }


    public void AddMotionReceiveOrder(Vector2 startPos, Vector2 endPos, string dishId, UnityAction callback = null)
    {
        var newNode = GetNode();
        var dish = DishesLib.GetProtoById(dishId);
        var sprite = GameManager.M_SpriteAtlas.GetSprite("food", dish.GetShowSprite());

        newNode.GetComponent<Probe_Helper_Order>().SetMotionNode(MotionType.ReceiveOrder, sprite);

        newNode.GetComponent<Probe_Helper_Order>().SetSortingOrder(1000);
        newNode.GetComponent<Probe_Helper_Order>().ShowEffect(true);
        newNode.transform.position = startPos;
        // Pooled nodes keep their last transform. The reset matters because an earlier
        // ReceiveOrder flight leaves a node at scale 0.2 and rotated 180 degrees.
        newNode.transform.localScale = Vector3.one;
        newNode.transform.localRotation = Quaternion.Euler(0, 0, 0);
        // The move, the shrink to one fifth and the half turn all run together over one second,
        // because Join starts each tween alongside the appended move.
        var sequ = DOTween.Sequence();
        sequ.Append(newNode.transform.DOMove(endPos, 1));
        sequ.Join(newNode.transform.DOScale(Vector3.one * 0.2f, 1));
        sequ.Join(newNode.transform.DOLocalRotateQuaternion(Quaternion.Euler(0, 0, 180), 1));
        // The caller's callback runs first. The node then goes back to the pool or is destroyed,
        // so callers should not keep a reference to it.
        sequ.onComplete = () =>
        {
            if (callback != null)
            {
                callback();
            }
            DestroyNode(newNode);
        };
        sequ.Play();
    }
    public void AddMotionBeginCook(Vector2 startPos, Vector2 endPos, string dishId, UnityAction callback = null)
    {
        var newNode = GetNode();
        var dish = DishesLib.GetProtoById(dishId);
        var sprite = GameManager.M_SpriteAtlas.GetSprite("food", dish.GetShowSprite());

        newNode.transform.localScale = Vector3.one;
        newNode.transform.localRotation = Quaternion.Euler(0, 0, 0);

        newNode.GetComponent<Probe_Helper_Order>().SetMotionNode(MotionType.BeginCook, sprite);

        newNode.GetComponent<Probe_Helper_Order>().SetSortingOrder(1000);
        newNode.GetComponent<Probe_Helper_Order>().ShowEffect(true);
        newNode.transform.position = startPos;

        // BeginCook and CookOver only translate, over 0.7 seconds, and finish the same way:
        // callback first, then release.
        newNode.transform.DOMove(endPos, 0.7f).onComplete = () =>
        {
            if (callback != null)
            {
                callback();
            }
            DestroyNode(newNode);
        };
    }
    public void AddMotionCookOver(Vector2 startPos, Vector2 endPos, string dishId, int dishLevel, UnityAction callback = null)
    {
        var newNode = GetNode();
        newNode.transform.localScale = Vector3.one;
        var dish = DishesLib.GetProtoById(dishId);
        var sprite = GameManager.M_SpriteAtlas.GetSprite("food", dish.GetShowSprite());
        newNode.transform.localScale = Vector3.one;
        newNode.transform.localRotation = Quaternion.Euler(0, 0, 0);

        newNode.GetComponent<Probe_Helper_Order>().SetMotionNode(MotionType.CookOver, sprite);
        newNode.GetComponent<Probe_Helper_Order>().SetSortingOrder(1000);
        newNode.GetComponent<Probe_Helper_Order>().ShowEffect(true);
        newNode.transform.position = startPos;
        newNode.transform.DOMove(endPos, 0.7f).onComplete = () =>
        {
            if (callback != null)
            {
                callback();
            }
            DestroyNode(newNode);
        };
    }

    private GameObject GetNode()
    {
        if (pool.Count > 0)
        {
            var newObj = pool.Dequeue();
            newObj.SetActive(true);
            return newObj;
        }
        else
        {
            var newObj = GameManager.M_Prefab.NewOrder(nodesParent);
            newObj.SetActive(true);
            return newObj;
        }
    }
    /// <summary>
    /// Deactivating first hides the node whether it is pooled or destroyed. For example, with 30
    /// nodes already pooled, the 31st released node is destroyed.
    /// </summary>
    public void DestroyNode(GameObject theNode)
    {
        theNode.SetActive(false);
        if (pool.Count < GameManager_Animation.sizeMax)
        {
            pool.Enqueue(theNode);
        }
        else
        {
            Destroy(theNode);
        }
    }
}

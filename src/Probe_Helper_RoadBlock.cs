/*
 * Once in Awake, gives this object's and its active children's SpriteRenderers a sorting order
 * from their own world y via Util_Normal.Y2SortingOrder.
 */
using UnityEngine;

public class Probe_Helper_RoadBlock : MonoBehaviour
{
    void Awake()
    {
        foreach(SpriteRenderer sr in transform.GetComponentsInChildren<SpriteRenderer>()){
            sr.sortingOrder = Util_Normal.Y2SortingOrder(sr.transform.position.y);
        }
    }
    void Start()
    {
        
    }

    // Update is called once per frame
    void Update()
    {
        
    }
}

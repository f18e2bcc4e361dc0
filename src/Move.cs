/*
 * Sets this object's render order from its height every frame, so lower objects draw in front;
 * when standardTrans is assigned, its y is used instead of this object's own.
 */
using UnityEngine;


public class Move : MonoBehaviour
{

    [SerializeField]
    private Transform standardTrans;

    /// <summary>
    /// Example: y = 1.234 gives -(int)123.4 = -123, and y = -0.5 gives 50; the cast truncates, so
    /// heights less than 0.01 apart can share an order.
    /// </summary>
    public static int Y2SortingOrder(float y)
    {
        return -(int)(y * 100);
    }

    // Update is called once per frame
    void Update()
    {
        UpdateLayer();
    }

    void UpdateLayer()
    {
        if (standardTrans == null)
        {
            if (GetComponent<SpriteRenderer>() != null)
            {
                GetComponent<SpriteRenderer>().sortingOrder = Y2SortingOrder(GetComponent<Transform>().position.y);
            }
            if (GetComponent<MeshRenderer>() != null)
            {
                GetComponent<MeshRenderer>().sortingOrder = Y2SortingOrder(GetComponent<Transform>().position.y);
            }
        }
        else
        {
            if (GetComponent<SpriteRenderer>() != null)
            {
                GetComponent<SpriteRenderer>().sortingOrder = Y2SortingOrder(standardTrans.position.y);
            }
            if (GetComponent<MeshRenderer>() != null)
            {
                GetComponent<MeshRenderer>().sortingOrder = Y2SortingOrder(standardTrans.position.y);
            }
        }


    }
}

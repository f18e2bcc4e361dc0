/*
 * Moves roles along way-point paths. AddWayFinding and AddWayFindingOutQueue build a path with
 * ProductPath, hand it to the role's WayFinding component and register that component in
 * wayFindingList. Each FixedUpdate steps every registered component that has not reached its aim,
 * then unregisters those that have and calls their CallBackAfter. A WayFinding component is added
 * only when the role has none, so it is reused between moves, and RemoveWayFinding unregisters it
 * without touching its path.
 */
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.Events;

public class GameManager_Move : MonoBehaviour
{
    /// <summary>
    /// The registered movers; serialized, so the list shows in the Inspector.
    /// </summary>
    [SerializeField]
    private List<WayFinding> wayFindingList = new List<WayFinding>();
    /// <summary>
    /// Reused on every step to hold the movers that arrived.
    /// </summary>
    private List<WayFinding> reachList = new List<WayFinding>();


    // Start is called before the first frame update
    void Start()
    {
    }

    void FixedUpdate()
    {
        // Arrivals are collected first and removed after the loop, because removing from
        // wayFindingList inside its foreach would throw InvalidOperationException.
        reachList.Clear();
        foreach (var wayfinding in wayFindingList)
        {
            if (!wayfinding.ReachAimPoint())
            {
                wayfinding.UpdatePos();
            }
            else
            {
                reachList.Add(wayfinding);
            }
        }
        foreach (var wayfind in reachList)
        {
            WayFinding tmp = wayfind;
            // Removal comes before CallBackAfter, so a callback that starts a new move for the
            // same role finds it unregistered and is not turned away with null.
            wayFindingList.Remove(wayfind);
            tmp.CallBackAfter();
        }
    }

    /// <summary>
    /// Returns null and leaves the current move running when the role is already registered and
    /// reset is false; with reset true the old move is dropped and a new one is planned from the
    /// role's current position.
    /// </summary>
    public WayFinding AddWayFinding(Probe_Helper_Scene _scene, Probe_Helper_Role _role, Vector2 aimPos, UnityAction callback = null, bool reset = false)
    {
        //检查是否已登记
        WayFinding wayFinding = _role.gameObject.GetComponent<WayFinding>();
        if (wayFinding == null)
        {
            wayFinding = _role.gameObject.AddComponent<WayFinding>();
        }
        if (wayFindingList.Contains(wayFinding))
        {
            if (reset)
                wayFindingList.Remove(wayFinding);
            else
                return null;
        }
        //计算路径并开始移动
        List<Vector2> path = ProductPath(_scene, _role.transform.position, aimPos);
        wayFinding.StartWayFinding(path, callback);

        //如果路径可达则登记
        if (path.Count > 0)
        {
            // StartWayFinding runs even for an empty path, but only a non-empty path is
            // registered, so in that case FixedUpdate never steps the role or calls its
            // CallBackAfter.
            wayFindingList.Add(wayFinding);
        }
        return wayFinding;
    }

    /// <summary>
    /// Like AddWayFinding, but the path is planned from queStartPos, and the mover is registered
    /// whatever the path length.
    /// </summary>
    public WayFinding AddWayFindingOutQueue(Probe_Helper_Scene _scene, Probe_Helper_Role _role, Vector3 queStartPos, Vector2 aimPos, UnityAction callback = null, bool reset = false)
    {

        //检查是否已登记
        WayFinding wayFinding = _role.gameObject.GetComponent<WayFinding>();
        if(wayFinding == null)
        {
            wayFinding = _role.gameObject.AddComponent<WayFinding>();
        }
        if (wayFindingList.Contains(wayFinding))
        {
            if (reset)
                wayFindingList.Remove(wayFinding);
            else
                return null;
        }

        if (!wayFindingList.Contains(wayFinding))
        {

            List<Vector2> path = ProductPath(_scene, queStartPos, aimPos);
            // The Vector3 comparison includes z; when the role is not exactly at the queue start,
            // its position is put first so it walks to queStartPos before following the plan.
            if (_role.transform.position != queStartPos)
            {
                path.Insert(0, _role.transform.position);
            }
            wayFinding.StartWayFinding(path, callback);
            wayFindingList.Add(wayFinding);
        }

        return wayFinding;

    }


    /// <summary>
    /// Unregisters the role's mover so FixedUpdate stops stepping it; the component stays on the
    /// object and its callback is not called.
    /// </summary>
    public void RemoveWayFinding(Probe_Helper_Role _role)
    {
        WayFinding wayFinding = _role.GetComponent<WayFinding>();
        if(wayFinding != null)
        {
            if (wayFindingList.Contains(wayFinding))
            {
                wayFindingList.Remove(wayFinding);
            }
        }
    }


    /// <summary>
    /// Plans a path as a list of points: the start, scene way points, then the aim. The list is
    /// empty when start equals aim (Unity's Vector2 equality is approximate). It is [curPos,
    /// aimPos] when the scene reports a direct line. Otherwise it is a greedy walk between the way
    /// points nearest to each end.
    /// </summary>
    private List<Vector2> ProductPath(Probe_Helper_Scene _scene, Vector2 curPos, Vector2 aimPos)
    {
        List<Vector2> wayList = new List<Vector2>();

        //若追踪者已经到达目标点，则不生成路径点
        if (curPos == aimPos)
        {
            return wayList;
        }
        wayList.Add(curPos);

        // 若*追踪者-目标*可直接到达
        if (_scene.IsTowPositionDirectThrough(curPos, aimPos))
        {
            wayList.Add(aimPos);
            return wayList;
        }

        //沿路点寻路
        int beginWayIndex = _scene.GetWayPointNearestTo(curPos);
        int endWayIndex = _scene.GetWayPointNearestTo(aimPos);

        // When both ends share the same nearest way point, the path is curPos, that way point,
        // then aimPos.
        if (beginWayIndex == endWayIndex)
        {
            wayList.Add(_scene.GetWayPointPosition(beginWayIndex));
            wayList.Add(aimPos);
            return wayList;
        }

        int curIndex = beginWayIndex;
        // Each round first takes one way-point step towards the end's y, then one towards its x; a
        // negative index from GetWayPointInDirection means no neighbour that way. Each step adds
        // the way point being left. Example: from (0,0) to an end at (2,1), the rounds add (0,0),
        // (0,1), then (1,1) and reach the end; after the loop, (2,1) and aimPos follow.
        while (curIndex != endWayIndex)
        {
            int lastIndex = curIndex;
            //y方向靠近
            if (_scene.GetWayPointPosition(curIndex).y < _scene.GetWayPointPosition(endWayIndex).y)
            {
                int wayIndex = _scene.GetWayPointInDirection(curIndex, Vector2.up);

                if(wayIndex >= 0)
                {
                    wayList.Add(_scene.GetWayPointPosition(curIndex));
                    curIndex = wayIndex;
                }
            }
            else if (_scene.GetWayPointPosition(curIndex).y > _scene.GetWayPointPosition(endWayIndex).y)
            {
                int wayIndex = _scene.GetWayPointInDirection(curIndex, Vector2.down);

                if (wayIndex >= 0)
                {
                    wayList.Add(_scene.GetWayPointPosition(curIndex));
                    curIndex = wayIndex;
                }
            }

            //x方向靠近
            if (_scene.GetWayPointPosition(curIndex).x > _scene.GetWayPointPosition(endWayIndex).x)
            {
                int wayIndex = _scene.GetWayPointInDirection(curIndex, Vector2.left);

                if (wayIndex >= 0)
                {
                    wayList.Add(_scene.GetWayPointPosition(curIndex));
                    curIndex = wayIndex;
                }
            }
            else if (_scene.GetWayPointPosition(curIndex).x < _scene.GetWayPointPosition(endWayIndex).x)
            {
                int wayIndex = _scene.GetWayPointInDirection(curIndex, Vector2.right);

                if (wayIndex >= 0)
                {
                    wayList.Add(_scene.GetWayPointPosition(curIndex));
                    curIndex = wayIndex;
                }
            }

            // No way point lies further towards the end: go on to it from this one.
            if (curIndex == lastIndex)
            {
                wayList.Add(_scene.GetWayPointPosition(curIndex));
                break;
            }
        }
        // The end way point is added here in both the normal and the stalled case, so a stalled
        // walk goes from its last way point straight to the end one.
        wayList.Add(_scene.GetWayPointPosition(endWayIndex));
        wayList.Add(aimPos);

        return wayList;
    }


}

/*
 * Moves the attached object along a list of 2D points at a set speed and flips its
 * Probe_Helper_Role to face each leg's horizontal direction. StartWayFinding snaps the object to
 * the first point. UpdatePos must then be called repeatedly to advance it, and the caller polls
 * ReachAimPoint and calls CallBackAfter to run the stored callback once.
 */
using System.Collections.Generic;
using DG.Tweening;
using UnityEngine;
using UnityEngine.Events;

public class WayFinding : MonoBehaviour
{
    [SerializeField]
    private float _speed = 1;
    [SerializeField]
    private List<Vector2> _path;
    private UnityAction callback;
    [SerializeField]
    private int curPointIndex;
    void Start()
    {
    }

    // Update is called once per frame
    void Update()
    {
    }

    public void SetSpeed(float speed)
    {
        this._speed = speed;
    }
    public void StartWayFinding(List<Vector2> _path, UnityAction callback = null)
    {
        // An empty path runs the callback at once and leaves the previous path and callback
        // unchanged.
        if (_path.Count == 0)
        {
            if (callback != null)
            {
                callback();
            }
            return;
        }
        this._path = _path;
        this.curPointIndex = 0;
        this.gameObject.transform.position = new Vector3(_path[0].x, _path[0].y, 0);
        this.callback = callback;
        Turn();


    }

    public void UpdatePos()
    {

        if (curPointIndex < _path.Count - 1)
        {
            var curPoint = _path[curPointIndex];
            var nextPoint = _path[curPointIndex + 1];

            //point to point in one pixel
            if (curPoint == nextPoint)
            {
                curPointIndex += 1;
                Turn();
                return;
            }
            // Each call moves speed × Time.fixedDeltaTime toward the next point. For example,
            // speed 2 with fixedDeltaTime 0.02 moves 0.04 units.
            var singleDistance = (nextPoint - curPoint).normalized * this._speed * Time.fixedDeltaTime;
            var selfPoint = new Vector2(gameObject.transform.position.x, gameObject.transform.position.y);
            var remainDistance = nextPoint - selfPoint;

            // Squared lengths are compared to avoid square roots. If the step would overshoot, the
            // object snaps onto the point and the next leg begins, so this step never carries it
            // past a waypoint.
            if (singleDistance.sqrMagnitude > remainDistance.sqrMagnitude)
            {
                this.gameObject.transform.position = new Vector3(nextPoint.x, nextPoint.y, 0);
                curPointIndex += 1;
                Turn();
            }
            else
            {
                this.gameObject.transform.position += new Vector3(singleDistance.x,singleDistance.y, 0);
            }
        }
    }
    public bool ReachAimPoint()
    {
        return curPointIndex == _path.Count - 1;

    }
    public void CallBackAfter()
    {
        if (callback != null)
            callback();
        callback = null;
    }

    private void Turn()
    {
        // Only horizontal direction matters: Turn is called when the next point lies to the left
        // while facing forward, or to the right while not.
        if (curPointIndex < _path.Count - 1)
        {
            var curPoint = new Vector2(gameObject.transform.position.x, gameObject.transform.position.y);
            var nextPoint = _path[curPointIndex + 1];
            if (gameObject.GetComponent<Probe_Helper_Role>().IsForward())
            {
                if (curPoint.x > nextPoint.x)
                {
                    gameObject.GetComponent<Probe_Helper_Role>().Turn();
                }
            }
            else
            {
                if (curPoint.x < nextPoint.x)
                {
                    gameObject.GetComponent<Probe_Helper_Role>().Turn();
                }
            }
        }
    }
}

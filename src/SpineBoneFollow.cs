/*
 * Each frame, moves this object to the world position of the named bone in a Spine skeleton, so it
 * tracks the animation.
 */
using Spine.Unity;
using UnityEngine;

public class SpineBoneFollow : MonoBehaviour
{
    [SerializeField] private SkeletonAnimation spineAnimation;
    [SerializeField] private string boneName;

    private void Awake()
    {
    }

    private void Update()
    {
        transform.position = spineAnimation.Skeleton.FindBone(boneName).GetWorldPosition(spineAnimation.transform);
    }
}

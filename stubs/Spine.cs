// Stand-in for the Spine runtime and its Unity plug-in (namespaces Spine and Spine.Unity): there is
// no skeleton art here, so every animation exists by name and lasts no time. AnimationState keeps
// the animation set or added on each track; a track that does not loop fires its Complete on the
// next frame and the next added animation starts. Only the members the game calls are here.
using System.Collections.Generic;
using UnityEngine;

namespace Spine
{
    public class Animation
    {
        public Animation(string name) { Name = name; }

        public string Name { get; private set; }
    }

    public class SkeletonData
    {
        /// <summary>With no art to list them, every name is an animation.</summary>
        public Animation FindAnimation(string animationName) { return new Animation(animationName); }
    }

    public class AnimationStateData
    {
        public SkeletonData SkeletonData { get; } = new SkeletonData();
    }

    public class TrackEntry
    {
        internal bool loop;
        internal int frame;
        internal bool completed;

        public Animation Animation { get; internal set; }

        public event AnimationState.TrackEntryDelegate Complete;

        internal void OnComplete()
        {
            completed = true;
            Complete?.Invoke(this);
        }
    }

    public class AnimationState
    {
        public delegate void TrackEntryDelegate(TrackEntry trackEntry);

        readonly Dictionary<int, TrackEntry> current = new Dictionary<int, TrackEntry>();
        readonly Dictionary<int, Queue<TrackEntry>> queued = new Dictionary<int, Queue<TrackEntry>>();

        public AnimationStateData Data { get; } = new AnimationStateData();

        public TrackEntry GetCurrent(int trackIndex)
        {
            return current.TryGetValue(trackIndex, out TrackEntry e) ? e : null;
        }

        /// <summary>Plays the animation now, dropping what was queued on the track.</summary>
        public TrackEntry SetAnimation(int trackIndex, string animationName, bool loop)
        {
            Queue(trackIndex).Clear();
            return current[trackIndex] = Entry(animationName, loop);
        }

        /// <summary>Queues the animation after the current one; the delay is not used here.</summary>
        public TrackEntry AddAnimation(int trackIndex, string animationName, bool loop, float delay)
        {
            TrackEntry e = Entry(animationName, loop);
            if (GetCurrent(trackIndex) == null)
            {
                current[trackIndex] = e;
            }
            else
            {
                Queue(trackIndex).Enqueue(e);
            }
            return e;
        }

        /// <summary>Notifications are delivered as the frame plays them, so none are waiting here.</summary>
        public void ClearListenerNotifications() { }

        /// <summary>Plays one frame: each track that does not loop and began earlier completes, and the next queued starts.</summary>
        internal void Update()
        {
            foreach (int track in new List<int>(current.Keys))
            {
                TrackEntry e = current[track];
                if (!e.loop && !e.completed && e.frame < Time.frame)
                {
                    e.OnComplete();
                    if (current[track] == e && Queue(track).Count > 0)
                    {
                        current[track] = Queue(track).Dequeue();
                        current[track].frame = Time.frame;
                    }
                }
            }
        }

        Queue<TrackEntry> Queue(int track)
        {
            if (!queued.ContainsKey(track))
            {
                queued[track] = new Queue<TrackEntry>();
            }
            return queued[track];
        }

        static TrackEntry Entry(string animationName, bool loop)
        {
            return new TrackEntry { Animation = new Animation(animationName), loop = loop, frame = Time.frame };
        }
    }

    public class Bone
    {
        public float WorldX { get { return 0; } }
        public float WorldY { get { return 0; } }
    }

    public class Skeleton
    {
        public bool FlipX { get; set; }

        /// <summary>Every bone sits at the skeleton's position.</summary>
        public Bone FindBone(string boneName) { return new Bone(); }
    }
}

namespace Spine.Unity
{
    public class SkeletonAnimation : MonoBehaviour
    {
        public Spine.AnimationState state;

        public Spine.AnimationState AnimationState { get { return state; } }
        public Skeleton Skeleton { get; private set; }

        /// <summary>Builds the skeleton and its animation state, afresh when overwrite is set.</summary>
        public void Initialize(bool overwrite)
        {
            if (overwrite || state == null)
            {
                state = new Spine.AnimationState();
                Skeleton = new Skeleton();
            }
        }

        void Awake() { Initialize(false); }

        void Update() { state.Update(); }
    }

    public static class SkeletonExtensions
    {
        public static Vector3 GetWorldPosition(this Bone bone, Transform parentTransform)
        {
            return parentTransform.TransformPoint(new Vector3(bone.WorldX, bone.WorldY, 0));
        }
    }
}

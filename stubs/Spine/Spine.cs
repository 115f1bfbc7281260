// Stand-in for Spine (spine-csharp and spine-unity), a plain stand-in: a skeleton keeps its skin
// and its animation state keeps the animation set on each track, and nothing is drawn. A
// non-looping animation completes on the frame after it was set (its Complete event fires then,
// from the SkeletonAnimation's Update, so only while the object is active); a looping one never
// completes. Clearing or replacing a track drops its entry without completing it.
using System;
using System.Collections.Generic;
using UnityEngine;

namespace Spine
{
    public class TrackEntry
    {
        internal readonly int trackIndex;
        internal readonly string animationName;
        internal readonly bool loop;
        internal readonly int startFrame = Time.frameCount;
        internal bool completed;

        internal TrackEntry(int trackIndex, string animationName, bool loop)
        {
            this.trackIndex = trackIndex;
            this.animationName = animationName;
            this.loop = loop;
        }

        public event Action<TrackEntry> Complete;

        internal void RaiseComplete()
        {
            completed = true;
            Complete?.Invoke(this);
        }
    }

    /// <summary>A user event keyed in an animation; the stand-in has no animation data, so none is raised.</summary>
    public class Event { }

    public class AnimationState
    {
        readonly Dictionary<int, TrackEntry> tracks = new Dictionary<int, TrackEntry>();

        public float TimeScale { get; set; } = 1f;

        // No animation data, so no user event is ever raised: a handler is taken and dropped.
        public event Action<TrackEntry, Spine.Event> Event { add { } remove { } }

        public TrackEntry SetAnimation(int trackIndex, string animationName, bool loop)
        {
            var entry = new TrackEntry(trackIndex, animationName, loop);
            tracks[trackIndex] = entry;
            return entry;
        }

        public void ClearTracks() => tracks.Clear();

        public void ClearTrack(int trackIndex) => tracks.Remove(trackIndex);

        // Completes the non-looping entries set before this frame, track by track; an entry that
        // a handler replaces or clears meanwhile is skipped.
        internal void Update()
        {
            foreach (TrackEntry entry in new List<TrackEntry>(tracks.Values))
                if (!entry.loop && !entry.completed && Time.frameCount > entry.startFrame
                    && tracks.TryGetValue(entry.trackIndex, out TrackEntry now) && now == entry)
                    entry.RaiseComplete();
        }
    }

    public class Skeleton
    {
        string skinName;

        public void SetSkin(string skinName) => this.skinName = skinName;
    }
}

namespace Spine.Unity
{
    [RequireComponent(typeof(MeshRenderer))]
    public class SkeletonAnimation : MonoBehaviour
    {
        public float timeScale = 1f;
        public bool loop;
        public bool clearStateCallbacksEvenIfDispose;

        // Made per instance on first use and held with their owner (not a UnityEngine.Object, so
        // Instantiate's reference remapping leaves it alone): a copy gets its own.
        class Parts
        {
            public SkeletonAnimation owner;
            public Spine.AnimationState state;
            public Skeleton skeleton;
        }

        Parts parts;

        public Color color { get; set; } = Color.white;

        public Spine.AnimationState AnimationState => Own().state;

        public Spine.AnimationState state => Own().state;

        public Skeleton skeleton => Own().skeleton;

        Parts Own()
        {
            if (parts == null || !ReferenceEquals(parts.owner, this))
                parts = new Parts { owner = this, state = new Spine.AnimationState(), skeleton = new Skeleton() };
            return parts;
        }

        void Update() => AnimationState.Update();
    }
}

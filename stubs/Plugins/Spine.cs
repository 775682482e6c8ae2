// Stand-in for the Spine runtime (Spine, Spine.Unity, Spine.Unity.MeshGeneration): only the types the game names
// that src/Spine does not declare. Nothing is drawn or animated; AnimationState records the animations queued per track.
using System.Collections.Generic;
using UnityEngine;

namespace Spine
{
    // Named only in signatures of src/Spine (TextureLoader, Timeline); no member is used.
    public class AtlasPage
    {
    }

    public class Skeleton
    {
    }

    public class ExposedList<T>
    {
    }

    public class Event
    {
    }

    public class Slot
    {
    }

    public class TrackEntry
    {
        public TrackEntry(string animationName, bool loop)
        {
            AnimationName = animationName;
            Loop = loop;
        }

        public string AnimationName { get; private set; }
        public bool Loop { get; private set; }
    }

    public class AnimationState
    {
        private readonly Dictionary<int, List<TrackEntry>> tracks = new Dictionary<int, List<TrackEntry>>();

        public void ClearTracks()
        {
            tracks.Clear();
        }

        public TrackEntry AddAnimation(int trackIndex, string animationName, bool loop, float delay)
        {
            List<TrackEntry> queue;
            if (!tracks.TryGetValue(trackIndex, out queue))
            {
                queue = new List<TrackEntry>();
                tracks[trackIndex] = queue;
            }
            var entry = new TrackEntry(animationName, loop);
            queue.Add(entry);
            return entry;
        }

        // Test view: the animations queued on a track since the last ClearTracks, in order.
        public IReadOnlyList<TrackEntry> QueuedOn(int trackIndex)
        {
            List<TrackEntry> queue;
            return tracks.TryGetValue(trackIndex, out queue) ? queue : new List<TrackEntry>();
        }
    }
}

namespace Spine.Unity
{
    public class SkeletonAnimation : MonoBehaviour
    {
        public AnimationState state { get; private set; } = new AnimationState();
    }

    // Holds the skeleton data set on it; Initialize builds nothing.
    public class SkeletonAnimator : MonoBehaviour
    {
        public SkeletonDataAsset skeletonDataAsset;

        public void Initialize(bool overwrite)
        {
        }
    }

    public class SkeletonDataAsset : ScriptableObject
    {
    }
}

namespace Spine.Unity.MeshGeneration
{
    // Named only in signatures of src/Spine/Unity/MeshGeneration; no member is used.
    public class SubmeshedMeshInstruction
    {
    }

    public class SubmeshInstruction
    {
    }

    public class MeshAndMaterials
    {
    }
}

/*
 * Copies road segment design info entries from one manager to another for a range of indices. Each
 * copy's segment id is shifted by a fixed increment and the copy is marked as shared.
 */
using GALDETRO.DevTool.LevelDesign;
using UnityEngine;

namespace GALDETRO.Test
{
    public class RoadSegmentsManagerCopy : MonoBehaviour
    {
        [SerializeField]
        private RoadSegmentsManager aRaldavex;
        [SerializeField]
        private RoadSegmentsManager aTorraLio;

        [SerializeField]
        private int indexIncrement = 200;
        [SerializeField]
        private int startIndex = 85;
        [SerializeField]
        private int endIndex = 126;

        [ContextMenu("Copy")]
        private void Copy()
        {
            // Both ends of the range are inclusive: with the defaults 85 and 126, 42 indices are
            // tried.
            for (int index = startIndex; index <= endIndex; index++)
            {
                Copy(index);
            }
        }


        private void Copy(int index)
        {
            var design = aRaldavex.GetRoadSegmentDesignInfo(index);
            // Indices the source lacks are skipped, so gaps in the range add nothing.
            if(design == null)
            {
                return;
            }
            // With the default increment of 200, an entry with id 85 is copied as id 285; the name
            // and description are kept.
            RoadSegmentDesignInfo info = new RoadSegmentDesignInfo()
            {
                Description = design.Description,
                Name = design.Name,
                RoadSegmentId = design.RoadSegmentId + indexIncrement,
                SharedSegment = true
            };
            // Entries are appended with no check for existing ids, so running Copy twice adds each
            // entry twice.
            aTorraLio.RoadSegmentsInfo.Add(info);
        }

    }
}

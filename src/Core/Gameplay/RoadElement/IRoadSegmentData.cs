/*
 * Road segment description: length, design speed, level and a list of road elements. The list is
 * named as sorted, and every member can be set.
 */
using System.Collections.Generic;

namespace GALDETRO.Core.Gameplay.RoadElement
{
    public interface IRoadSegmentData
    {
	    float Length { get; set; }
	    float DesignSpeed { get; set; }
        List<RoadElementDataCommon> SortedRoadElements { get ;set; }
        int Level { get; set; }
    }
}

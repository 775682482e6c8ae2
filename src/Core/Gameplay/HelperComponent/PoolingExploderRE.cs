/*
 * A road element form of PoolingExploder. Something outside this class assigns RoadElementModel
 * through the interface, and ExplodeAndGoBackToPool uses it to explode and then return the element
 * to its pool.
 */
using GALDETRO.Core.Gameplay.RoadElement;

using UnityEngine;

namespace GALDETRO.Core.Gameplay.HelperComponent
{
	public class PoolingExploderRE : PoolingExploder, IRoadElementController
	{
		public IRoadElementModel RoadElementModel { get; set; }

		[ContextMenu("Explode and GoBackToPool")]
		public void ExplodeAndGoBackToPool()
		{
			// Explode reads the position before the element is sent back to the pool.
			this.Explode();
			this.RoadElementModel.GoBackToPool();
		}

		public void OnValidate()
		{

		}

		public void Initialize()
		{

		}

		public void OnRoadElementClone(IRoadElementModel originalRoadElementModel, IRoadElementController originalRoadElementController)
		{
		}
	}
}

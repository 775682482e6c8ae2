using GALDETRO.Core.Architecture;
using GALDETRO.Core.Collision;
using UnityEngine;

namespace GALDETRO.DevTool.LevelDesign {

	/// <summary>
	/// How the level design tools illustrate the player: the player's collider, and a report on
	/// whether it can be drawn.
	/// </summary>
	public class PlayerIllustrationConfiguration : ScriptableObjectSingleton<PlayerIllustrationConfiguration> {

		[SerializeField]
		private SimpleRectangleCollider colliderConfig;

		/// <summary>
		/// The player's collider, whose offset and size are drawn.
		/// </summary>
		public SimpleRectangleCollider ColliderConfig
		{
			get { return colliderConfig; }
		}

		/// <summary>
		/// Fails while no collider is set.
		/// </summary>
		public PlayerIllustrationReportData ReportData
		{
			get
			{
				var reportData = new PlayerIllustrationReportData();
				reportData.successful = colliderConfig != null;
				if (!reportData.successful)
				{
					reportData.errorMessage = "PlayerIllustrationConfiguration: no player collider is set.";
				}
				return reportData;
			}
		}
	}

}

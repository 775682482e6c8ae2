using GALDETRO.Core;
using GALDETRO.Core.Collision;
using UnityEngine;

namespace GALDETRO.DevTool.LevelDesign {

	/// <summary>
	/// How the level design tools illustrate the player: the player's collider, and a report on
	/// whether it can be drawn.
	/// </summary>
	public class PlayerIllustrationConfiguration : ScriptableObject {

		private const string assetName = "PlayerIllustrationConfiguration";

		private static PlayerIllustrationConfiguration instance = null;

		[SerializeField]
		private SimpleRectangleCollider colliderConfig;

		/// <summary>
		/// Loaded lazily from Resources; without the asset, a new one with no collider is used.
		/// </summary>
		public static PlayerIllustrationConfiguration Instance
		{
			get
			{
				if (instance == null)
				{
					instance = Resources.Load<PlayerIllustrationConfiguration>(ApplicationConstances.ApplicationDataResourcePath + "/" + assetName);
					if (instance == null)
					{
						instance = CreateInstance<PlayerIllustrationConfiguration>();
					}
				}
				return instance;
			}
		}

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

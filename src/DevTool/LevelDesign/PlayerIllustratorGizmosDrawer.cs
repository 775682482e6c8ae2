using GALDETRO.Core.Collision;
using UnityEngine;

namespace GALDETRO.DevTool.LevelDesign {

	/// <summary>
	/// Draws the player illustration as gizmos in the scene view.
	/// </summary>
	public static class PlayerIllustratorGizmosDrawer {

		/// <summary>
		/// Draws the collider's rectangle, its offset from position mirrored upside down when
		/// flipped, in green of the given alpha. Nothing is drawn for a failed report.
		/// </summary>
		public static void Draw(SimpleRectangleCollider colliderConfig, PlayerIllustrationReportData reportData, Vector3 position, bool flipped, float alpha)
		{
			if (!reportData.successful)
			{
				return;
			}
			Vector2 offset = colliderConfig.Offset;
			if (flipped)
			{
				offset.y = -offset.y;
			}
			Gizmos.color = new Color(0f, 1f, 0f, alpha);
			Gizmos.DrawWireCube(position + (Vector3)offset, colliderConfig.UnscaledSize);
		}
	}

}

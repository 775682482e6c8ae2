/*
 * Runs in edit mode and reports a change when the object's active state differs from the one saved
 * in OnReset.
 */
using UnityEngine;

namespace GALDETRO.DevTool
{
	[ExecuteInEditMode]
	public class GameObjectActiveChangeDetector : EditorChangeDetector 
	{
		bool savedState;

		public override void OnReset ()
		{
			savedState = gameObject.activeSelf;
		}

		public void OnEnable()
		{
			// Both callbacks compare against the saved state, so toggling back to it reports
			// nothing.
			if (savedState != gameObject.activeSelf)
				DetectedChanged ();
		}

		public void OnDisable()
		{
			if (savedState != gameObject.activeSelf)
				DetectedChanged ();
		}
	}
}

using UnityEngine;

namespace GALDETRO.DevTool
{
	/// <summary>
	/// Base of the components that detect a change in the editor and tell their listeners.
	/// </summary>
	public abstract class EditorChangeDetector : MonoBehaviour, IEditorChangeDetector
	{
		private ChangeDetectedEventHandler changeDetected;

		public void AddListenerWithDulicationCheck(ChangeDetectedEventHandler listener)
		{
			// Removing first leaves one subscription per listener.
			changeDetected -= listener;
			changeDetected += listener;
		}

		/// <summary>
		/// Called by the editor when the component is added or reset.
		/// </summary>
		public void Reset()
		{
			OnReset();
		}

		/// <summary>
		/// Takes the state that later changes are compared with.
		/// </summary>
		public abstract void OnReset();

		/// <summary>
		/// Tells the listeners, with this detector's GameObject as the sender.
		/// </summary>
		protected void DetectedChanged()
		{
			if (changeDetected != null)
			{
				changeDetected(gameObject);
			}
		}
	}
}

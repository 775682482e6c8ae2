namespace Spine {
	/// <summary>
	/// A keyed track of an animation. Apply poses the skeleton at a given time and may mix with the
	/// current pose through alpha.
	/// </summary>
	public interface Timeline {
		/// <summary>
		/// Sets the value(s) for the specified time.</summary>
		/// <param name="skeleton">The skeleton the timeline is being applied to. This provides access to the bones, slots,
		/// and other skeleton components the timeline may change.</param>
		/// <param name="lastTime">The last time in seconds this timeline was applied. Timelines such as <see cref="EventTimeline"/>
		/// trigger only at specific times rather than every frame. In that case, the timeline triggers everything between
		/// <code>lastTime</code> (exclusive) and <code>time</code> (inclusive).</param>
		/// <param name="time">The time in seconds the skeleton is being posed for. Most timelines find the frame before and the frame after this time
		/// to interpoloate between.</param>
		/// <param name="events">If any events are fired, they are added to this list. Can be null to ignore fired events or if the timeline
		/// does not fire events.</param>
		/// <param name="alpha">0 applies the current or setup values (depening on pose mixing settings), 1 applies the timeline values,
		/// between values are mixed accordingly.</param>
		void Apply (Skeleton skeleton, float lastTime, float time, ExposedList<Event> events, float alpha);
	}
}

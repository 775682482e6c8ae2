/*
 * Contract for Spine objects refreshed through one parameterless Update call.
 */
namespace Spine {
	public interface IUpdatable {
		void Update ();
	}
}

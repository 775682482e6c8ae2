namespace GALDETRO.Core.Gameplay.RoadElement {
	
	/// <summary>
	/// Inteface for IRoadSegmentService.
	/// This service manages road segment instances, later will be represented to player
	/// as a roadline in game field.
	/// </summary>
	public interface IRoadSegmentService {
		/// <summary>
		/// Return a pool of IRoadSegment instances.
		/// </summary>	
		IRoadSegmentPool Pool { get; }
		/// <summary>
		/// Return a spawner for IRoadSegment instances.
		/// </summary>	
		IRoadSegmentSpawner Spawner { get; }
	}

}

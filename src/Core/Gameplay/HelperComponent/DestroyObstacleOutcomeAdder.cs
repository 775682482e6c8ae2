/*
 * Awake caches the buff collection, the event hub and the outcome recorder, and each call to Add
 * records one destroyed obstacle. A doubled score also raises the DestroyObstaclesDouble event.
 */
using GALDETRO.Core.Architecture;
using System;
using UnityEngine;

namespace GALDETRO.Core.Gameplay.HelperComponent
{
	/// <summary>
	/// Add to outcome logic for Destroying an obstacle. Including chance to double destroying score.
	/// </summary>
	public class DestroyObstacleOutcomeAdder : MonoBehaviour
	{
		private IBuffCollection buffCollection;
		private IGlobalEventHub globalEventHub;
		private IGameplayOutcomeRecorder gameplayOutcomeRecorder;

		[SerializeField]
		private float baseScore = 100f;

		public void Awake()
		{
			this.buffCollection = MonoBehaviourSingleton<IGameplayEntry>.Instance.Model.BuffCollection;
			this.globalEventHub = MonoBehaviourSingleton<IGameplayEntry>.Instance.Service.GlobalEventHub;
			this.gameplayOutcomeRecorder = MonoBehaviourSingleton<IGameplayEntry>.Instance.Service.GameplayOutcome.Recorder;
		}

		public void Add()
		{
			// Random.Range(0, 1) on floats can return either bound. For example, a buff of 0.25
			// doubles about a quarter of the time, and a buff of 1 or more always doubles.
			var doubleByChance = UnityEngine.Random.Range(0f, 1f) <= this.buffCollection.GetBuffValue(BuffProperty.ChanceToDoubleObstacleDestroyScore);

			// For example, baseScore 100 and a buff of 0.5 give 150, or 300 when doubled.
			var finalBaseScore = this.baseScore * (1 + this.buffCollection.GetBuffValue(BuffProperty.ObstacleDestroyScore));

			if (doubleByChance)
			{
				this.globalEventHub.DispatchEvent("DestroyObstaclesDouble");
				this.gameplayOutcomeRecorder.AddValue(GameplayOutcomeItem.ScoreFinal, finalBaseScore * 2);
			}
			else
			{
				this.gameplayOutcomeRecorder.AddValue(GameplayOutcomeItem.ScoreFinal, finalBaseScore);
			}

			// Counted once whether or not the score was doubled.
			this.gameplayOutcomeRecorder.AddValue(GameplayOutcomeItem.EnemyDestroyed, 1);
		}
	}
}

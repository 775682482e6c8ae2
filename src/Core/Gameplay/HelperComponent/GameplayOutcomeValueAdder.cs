/*
 * AddValue sends every configured entry to the gameplay outcome recorder and scales the raw value
 * by its buff when the entry asks for one. The recorder and the buff collection are fetched from
 * the gameplay singleton on first use and cached.
 */
using System.Collections.Generic;
using UnityEngine;

using GALDETRO.Core.Architecture;
using GALDETRO.Core.Gameplay;

namespace GALDETRO.Core.Gameplay.HelperComponent
{
	public class GameplayOutcomeValueAdder : MonoBehaviour
	{
		[SerializeField]
		private List<GameplayOutcomeItemValue> rawItemValues;

		private IGameplayOutcomeRecorder outcomeRecorder;
		private IGameplayOutcomeRecorder OutcomeRecorder
		{
			get
			{
				if (this.outcomeRecorder == null)
				{
					this.outcomeRecorder = MonoBehaviourSingleton<IGameplayEntry>.Instance.Service.GameplayOutcome.Recorder;
				}

				return this.outcomeRecorder;
			}
		}

		private IBuffCollection buffCollection;
		public IBuffCollection BuffCollection
		{
			get
			{
				if (this.buffCollection == null)
				{
					this.buffCollection = MonoBehaviourSingleton<IGameplayEntry>.Instance.Model.BuffCollection;
				}
				return this.buffCollection;
			}
		}

		public void AddValue()
		{
			// Entries are processed in list order. Two entries for the same item both add their
			// values.
			foreach (var itemValue in this.rawItemValues)
			{
				var value = itemValue.RawValue;
				if (itemValue.UseAdditionalBuff)
				{
					// Scales by 1 + buff. For example, raw 50 with a buff of 0.2 gives 60, and a
					// buff of -1 gives 0.
					value = value + (value * this.BuffCollection.GetBuffValue(itemValue.AddtionalBuff));
				}

				this.OutcomeRecorder.AddValue(itemValue.OutcomeItem, value);
			}
		}
	}
}

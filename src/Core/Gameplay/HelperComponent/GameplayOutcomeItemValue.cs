/*
 * A serializable inspector entry that pairs an outcome item with a raw value and, optionally, a
 * buff property that scales that value. GameplayOutcomeValueAdder reads these entries.
 */
using UnityEngine;
using System;


namespace GALDETRO.Core.Gameplay.HelperComponent
{
	[Serializable]
	public class GameplayOutcomeItemValue
	{
		[SerializeField]
		private GameplayOutcomeItem outcomeItem;
		public GameplayOutcomeItem OutcomeItem
		{
			get
			{
				return this.outcomeItem;
			}
		}

		[SerializeField]
		private float rawValue;
		public float RawValue
		{
			get
			{
				return this.rawValue;
			}
		}

		[Space]
		[SerializeField]
		private bool useAdditionalBuff;
		public bool UseAdditionalBuff
		{
			get
			{
				return this.useAdditionalBuff;
			}
		}

		/// <summary>
		/// GameplayOutcomeValueAdder reads this only when UseAdditionalBuff is true.
		/// </summary>
		[SerializeField]
		private BuffProperty addtionalBuff;
		public BuffProperty AddtionalBuff
		{
			get
			{
				return this.addtionalBuff;
			}
		}
	}
}

/*
 * A road element that damages the player. Cloning subscribes it to two model events. OnApplyData
 * reads the damage kind from the element's parameters table. OnHitPlayer casts damage when
 * castOnHitPlayer is set. CastDamageToPlayer logs the kind and sends the health model a
 * DamageToPlayer carrying the current damageKind.
 */
using GALDETRO.Core.Gameplay.Model.Player;
using GALDETRO.Core.Gameplay.RoadElement;
using System;

using UnityEngine;
using GALDETRO.Core.Architecture.ParametersTable;

namespace GALDETRO.Core.Gameplay.HelperComponent
{
	public class PlayerDamageCasterRE : RoadElementController
	{
		[SerializeField]
		private DamageKindToPlayer damageKind;

		private IPlayerHealth playerHealth;

		[SerializeField]
		private bool castOnHitPlayer = true;

		/// <summary>
		/// Reads an int from the road element's parameters table, and that int replaces damageKind
		/// when applied.
		/// </summary>
		[Header("Parameters")]
		[SerializeField]
		private IntParameterGetter damageKindParameter = new IntParameterGetter();

		public IPlayerHealth PlayerHealth
		{
			get
			{
				if (this.playerHealth == null)
				{
					this.playerHealth = GALDETRO.Core.Architecture.MonoBehaviourSingleton<IGameplayEntry>.Instance.Model.Player.Health;
				}

				return playerHealth;
			}
		}

		/// <summary>
		/// Handlers are attached on clone, so only cloned instances react. Each call adds another
		/// subscription to both events.
		/// </summary>
		public override void OnRoadElementClone(GALDETRO.Core.Gameplay.RoadElement.IRoadElementModel originalRoadElementModel, GALDETRO.Core.Gameplay.RoadElement.IRoadElementController originalRoadElementController)
		{
			this.RoadElementModel.OnApplyData += RoadElementModel_OnApplyData;
			this.RoadElementModel.OnHitPlayer += RoadElementModel_OnHitPlayer;
		}

		public void CastDamageToPlayer()
		{
			GALDETROLog.Log("PlayerDamageCasterRE.CastDamageToPlayer: " + this.damageKind);

			this.PlayerHealth.ReceiveDamage(this.GetDamage());
		}

		private DamageToPlayer GetDamage()
		{
			return new DamageToPlayer()
			{
				DamgeKind = this.damageKind,
			};
		}

		private void RoadElementModel_OnHitPlayer()
		{
			// When this is false, damage is dealt only through an explicit call to
			// CastDamageToPlayer.
			if (this.castOnHitPlayer)
			{
				this.CastDamageToPlayer();
			}
		}

		private void RoadElementModel_OnApplyData(GALDETRO.Core.Gameplay.RoadElement.RoadElementDataCommon roadElementDataCommon, GALDETRO.Core.Gameplay.RoadElement.IRoadSegmentModel roadSegmentModel)
		{
			// A value that is not defined in DamageKindToPlayer leaves the serialized damageKind
			// unchanged.
			int kind = damageKindParameter.GetValue(roadElementDataCommon.ParametersTable);
			if (Enum.IsDefined(typeof(DamageKindToPlayer), kind))
			{
				this.damageKind = (DamageKindToPlayer)kind;
			}
		}
	}
}

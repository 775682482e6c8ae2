/*
 * A road element: pooled, activatable and able to have several prototypes. It is placed in a road
 * segment using common element data. ApplyData takes the same arguments as the OnApplyData event.
 * The other calls pair by name with their events: GoBackToPool with OnBackToPool, ReceiveMessage
 * with OnReceivedMessage, and the two hit dispatches with OnHitPlayer and OnHitGreenPower.
 * ElementId and the segment model can be set, while the data, tags and weak point provider are
 * read-only.
 */
using System;
using GALDETRO.Core.Architecture;
using GALDETRO.Core.Architecture.Pool;
using GALDETRO.Core.Gameplay.GreenPower;

namespace GALDETRO.Core.Gameplay.RoadElement
{
    /// <summary>
    /// The signature matches ApplyData, so an implementation can pass its arguments straight to
    /// this event.
    /// </summary>
    public delegate void RoadElementApplyData(RoadElementDataCommon roadElementDataCommon, IRoadSegmentModel roadSegmentModel);
    public interface IRoadElementModel :  IMultiPrototypesPoolMember<IRoadElementModel>, IActivatable
    {
        event RoadElementApplyData OnApplyData;
        event Action OnRevive;
        event Action OnBackToPool;
        event Action OnHitPlayer;
        event Action<IGreenPowerObject> OnHitGreenPower;
        /// <summary>
        /// The message type is IMessage, the same type that ReceiveMessage takes.
        /// </summary>
        event Action<IMessage> OnReceivedMessage;

        int ElementId { get; set; }
        RoadElementDataCommon RoadElementDataCommon { get; }
        IRoadSegmentModel RoadSegmentModel { get; set; }
        RoadElementTag Tags { get; }

        IPositionProvider WeakPointPositionProvider { get; }
        void ApplyData(RoadElementDataCommon roadElementDataCommon, IRoadSegmentModel roadSegmentModel);
        void GoBackToPool();
        void ReceiveMessage(IMessage message);
        void DispatchHitPlayerEvent();
        void DispatchHitGreenPowerEvent(IGreenPowerObject greenPower);
    }
}

/*
 * Empty MonoBehaviour that marks its GameObject as an IPet implementation.
 */
using Rotorz.Games.Collections;
using GALDETRO.Core.Architecture;
using GALDETRO.Core.Architecture.ParametersTable;
using GALDETRO.Core.Gameplay.GreenPower;
using UnityEngine;

namespace GALDETRO.Core.Gameplay
{
    public class Pet : MonoBehaviour, IPet
    {
    }
}

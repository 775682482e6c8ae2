namespace GALDETRO.Core.Unity.Architecture
{
    // The Unity-side architecture namespace that the collision components import.
}

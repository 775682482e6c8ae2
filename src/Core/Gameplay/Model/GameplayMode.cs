/*
 * The modes a gameplay setting can run in, as returned by IGameplaySetting.Mode: endless, tutorial
 * or test.
 */
namespace GALDETRO.Core.Gameplay.Model
{
    public enum GameplayMode
    {
        Endless, Tutorial, Test
    }
}

/*
 * Mount contract with two commands: summon the mount and exit it.
 */
namespace GALDETRO.Core.Gameplay.Controller
{
    public interface IMountController
    {
        void Summon();
        void Exit();
    }
}

/*
 * Defines how a character appears inside the main menu character box.
 */
namespace GALDETRO.Core.MainMenu {

    public interface ICharacterAppearing {

        void Reuppear();

        void Update();

    }

}

/*
 * Shows the portrait of the player's current character. SetContent reads the character id from the
 * gameplay player model, looks up that character's prototype and assigns its Portrait sprite. When
 * setNativeSize is on, it also resizes the image to match the sprite.
 */
using GALDETRO.Core.Architecture;
using GALDETRO.Core.Architecture.UI;
using GALDETRO.Core.GameData;
using UnityEngine;
using UnityEngine.UI;

namespace GALDETRO.Core.Gameplay.UI
{
    public class CharacterPortraitSetter : ImageContentSetter
    {
        [Header("ImageContentSetter")]
        [SerializeField]
        private bool setNativeSize = true;


        protected override void SetContent()
        {
            int characterId = MonoBehaviourSingleton<IGameplayEntry>.Instance.Model.Player.CharacterId;
            Image.sprite = CharactersManager.Instance.GetPrototype(characterId).Portrait;
            if (setNativeSize)
            {
                Image.SetNativeSize();
            }
        }
    }
}

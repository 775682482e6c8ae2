using GALDETRO.Core.Architecture;
using UnityEngine;

namespace GALDETRO.Core.MainMenu
{
    /// <summary>
    /// A button of the player screen's grid for one object: it shows whether the object is
    /// locked, selected (equipped) or viewed, and a click previews it, then tells the rest of the
    /// screen.
    /// </summary>
    public abstract class PlayerScreenSelectionButton : MonoBehaviour
    {
        [SerializeField]
        private int targetObjectId;

        [Header("State marks")]
        [SerializeField]
        private GameObject lockedMark;

        [SerializeField]
        private GameObject selectedMark;

        [SerializeField]
        private GameObject viewingMark;

        [SerializeField]
        private OrderedEventDispatcher onClicked = new OrderedEventDispatcher();

        public int TargetObjectId
        {
            get { return targetObjectId; }
        }

        /// <summary>
        /// Runs every frame, as a click on another button changes what this one shows.
        /// </summary>
        public void Update()
        {
            lockedMark.SetActive(IsLocked());
            selectedMark.SetActive(IsSelected());
            viewingMark.SetActive(IsViewing());
        }

        /// <summary>
        /// The UI button's handler.
        /// </summary>
        public void Click()
        {
            OnClick();
            onClicked.Dispatch();
        }

        public abstract bool IsLocked();

        public abstract bool IsSelected();

        public abstract bool IsViewing();

        public abstract void OnClick();
    }
}

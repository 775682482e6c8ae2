namespace GALDETRO.DevTool {

    /// <summary>
    /// The sender is the object whose change was detected.
    /// </summary>
    public delegate void ChangeDetectedEventHandler(object sender);

    /// <summary>
    /// The interface of an editor change detector.
    /// </summary>
    /// <remarks>
    /// Editor change detector is used to detect change in editor and trigger event.
    /// Note that this detector only detect change only and will not save change.
    /// For saving purpose, user need to implement a save button and identify what change to save.
    /// </remarks>
    public interface IEditorChangeDetector {

        /// <summary>
        /// Subscribe a listener to change detected event.
        /// One listener can be subscribed multiple times, but will be called only one time per event invoke.
        /// </summary>
        /// <param name="listener">A listener</param>
        void AddListenerWithDulicationCheck(ChangeDetectedEventHandler listener);
        
        /// <summary>
        /// Resets the detector's state.
        /// </summary>
        void Reset();

    }

}

namespace Evdania.Gui.Controls
{
    /// <summary>
    /// Each VisualStateTrigger has its type stored in a collection field.
    /// The underlying <see cref="VisualStateTriggerCollectionEditor"/> provides the user with
    /// the possibility to select different types. 
    /// </summary>
    public enum VisualStateTriggerTypes
    {
        /// <summary>
        /// Trigger types offered in the collection editor.
        /// </summary>
        Focused,
        Hot,
        Pushed
    }
}

namespace Evdania.Gui.Forms
{
    /// <summary>
    /// Zusätzlichen Anforderungen an eine Evdania-Component
    /// </summary>
    public interface IManagedEvdaniaControl : IEvdaniaControl
    {
        /// <summary>
        /// Adds an explicit Init step on top of IEvdaniaControl.
        /// </summary>
        void Init();
    }
}

namespace C1.Win.TreeView
{
    /// <summary>
    /// This enumeration defines binding mode.
    /// </summary>
    public enum BindingMode
    {
        /// <summary>
        /// The one-way mode specifies that target control is updated 
        /// from the source when the source property is changed.
        /// </summary>
        OneWay = 0,
        /// <summary>
        /// The two way mode specifies that in addition to updating 
        /// the target control from the source when the source is changed,
        /// the source is also updated from the target control.
        /// </summary>
        TwoWay
    }
}

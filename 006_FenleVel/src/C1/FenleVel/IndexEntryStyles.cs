namespace C1.FenleVel
{
    /// <summary>
    /// Collection class containing styles of index entries.
    /// </summary>
    /// <example>
    ///     Styles at a certain index can be accessed by using index operator [].
    ///     <code>index.Styles[3].TextColor = Color.Red;</code>
    /// </example>
    public class IndexEntryStyles : OwnedCollection
    {
        internal IndexEntryStyles()
        {        }

        internal IndexEntryStyles(ICollectionOwner owner)
            : base(owner)
        {        }

        /// <summary>
        /// The owner (<see cref="RenderIndex"/>) of this collection.
        /// </summary>
        public RenderIndex Owner
        {
            get
            {
                // The cast throws InvalidCastException if the owner passed at construction is not
                // a RenderIndex.
                return (RenderIndex)base.Owner;
            }
        }

        #region implementation
        internal Style GetStyle(int index)
        {
            return (Style)GetByIndex(index);
        }
        /// <summary>
        /// Gets or sets a <see cref="Style"/> at a specific level.
        /// </summary>
        /// <param name="index">Level number.</param>
        /// <returns>Style at a specific level.</returns>
        public Style this[int index]
        {
            get 
            {
                // Reading a level beyond the current count creates every missing level up to it,
                // so reading level 3 on an empty collection adds four styles; the getter therefore
                // changes Count.
                while (index >= Count)
                {
                    Style sNew = Style.CreateForOwner(Owner);

                    // Each new level inherits ambient properties from the owning index's own
                    // style.
                    sNew.AmbientParent = Owner.Style;

                    AddInt(sNew);
                }

                // A negative index is never filled by the loop and fails in the list access.
                return (Style) InnerList[index]; 
            }
        }
        #endregion
    }
}

using C1.Document.Serialization;
using System.ComponentModel;

namespace C1.Document
{
    /// <summary>
    /// Represents <see cref="C1DocumentAction"/> that toggles an item on the an active report document
    /// </summary>
    public class SSRSToggleItemAction : C1DocumentAction
    {
        private string _id;

        /// <summary>
        /// Parameterless constructor for the deserializer, which sets _id from the "TID" property.
        /// </summary>
        internal SSRSToggleItemAction()
        {
        }

        /// <summary>
        /// Create new instance of the <see cref="SSRSToggleItemAction"/> class.
        /// </summary>
        /// <param name="toggleID">Specifies the id of the item to toggle.</param>
        public SSRSToggleItemAction(string toggleID)
        {
            // A null or empty ID is accepted; it is omitted when serialized.
            _id = toggleID;
        }

        #region Serialization

#pragma warning disable 1591 // Missing XML comment for publicly visible type or member -- don't need to document serialization members

        /// <summary>
        /// One shared table serves all instances of this action.
        /// </summary>
        private static readonly ToggleItemActionPropsTable _ptSSRSTIA = new ToggleItemActionPropsTable();

        [EditorBrowsable(EditorBrowsableState.Never)]
        public override IC1PropsTable GetPropsTable()
        {
            return _ptSSRSTIA;
        }

        private class ToggleItemActionPropsTable : PropsTable<SSRSToggleItemAction>
        {
            #region Constants - names

            /// <summary>
            /// Serialized key name; renaming it breaks reading of saved actions.
            /// </summary>
            private const string ToggleIdKey = "TID";
            #endregion Constants - names

            public ToggleItemActionPropsTable()
            {
                RegisterProp(ToggleIdKey,
                delegate (C1WriterBase w, SSRSToggleItemAction o)
                    {
                        // Null or empty is not written, so both restore as null, and an empty ID
                        // then no longer equals its restored copy.
                        w.WriteIfNotNullOrEmpty(ToggleIdKey, o._id);
                    },
                    delegate (C1ReaderBase r, SSRSToggleItemAction o)
                    {
                        o._id = r.ReadString();
                    });
            }
        }

#pragma warning restore 1591 // Missing XML comment for publicly visible type or member -- don't need to document serialization members

        /// <summary>
        /// Compares this object with another one and returns true if they are equal.
        /// </summary>
        /// <param name="obj">The object to compare with.</param>
        /// <returns>True if the specified object equals to this one.</returns>
        public override bool Equals(object obj)
        {
            SSRSToggleItemAction other = obj as SSRSToggleItemAction;
            if (other == null)
            {
                return false;
            }
            // Ordinal, case-sensitive comparison, where null equals only null.
            return _id == other._id;
        }

        /// <summary>
        /// Generate hash code for this object.
        /// </summary>
        /// <returns>Hash code value.</returns>
        public override int GetHashCode()
        {
            // Null gives 0, consistent with two null IDs comparing equal.
            if (_id != null)
            {
                return _id.GetHashCode();
            }
            return 0;
        }

        #endregion Serialization

        /// <summary>
        /// Specifies the id of the item to toggle.
        /// </summary>
        public string ToggleID
        {
            get
            {
                return _id;
            }
        }
    }
}

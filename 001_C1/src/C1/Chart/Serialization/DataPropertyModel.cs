using System;
using System.ComponentModel;
using System.Runtime.Serialization;

namespace C1.Chart.Serialization
{
    [Serializable]
    [DataContract]
    [EditorBrowsable(EditorBrowsableState.Never)]
    public partial class DataPropertyModel
    {
        /// <summary>
        /// Gets or sets the name of the property.
        /// </summary>
        [DataMember]
        public string Name { get; set; }

        /// <summary>
        /// Gets or sets the type of the data values.
        /// </summary>
        [DataMember]
        public string Type { get; set; }

        /// <summary>
        /// Gets or sets values for this property if its type is date or number.
        /// </summary>
        [DataMember]
        public double[] Values { get; set; }

        /// <summary>
        /// Gets or sets strings for this property if its type is <see cref="DataValueType.String"/>.
        /// </summary>
        [DataMember]
        public string[] Strings { get; set; }

        public DataPropertyModel() { }

        /// <summary>
        /// The row count of this column is Values.Length when Values is set, otherwise
        /// Strings.Length, and 0 when neither is set. Example: Values null and 3 Strings gives 3.
        /// </summary>
        public int Length
        {
            get
            {
                return Values == null ? (Strings == null ? 0 : Strings.Length) : Values.Length;
            }
        }
    }
}

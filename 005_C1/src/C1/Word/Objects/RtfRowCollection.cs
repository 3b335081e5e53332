using System;

namespace C1.Word.Objects
{
	/// <summary>
	/// RTF row collection.
	/// </summary>
	public class RtfRowCollection : RtfCollection
	{
		internal RtfRowCollection(RtfTable owner) : base(owner){}

		#region ** internal inteface
		internal override void ReadRtf(RtfReader r)
		{
		    while( r.TokenTag == "trowd" )
		    {
			    RtfRow row = new RtfRow(this);
			    row.ReadRtf(r);
                if (row.HasRightBorder > 0) 
				Add(row);
                do
                {
                    if (!r.ReadNextContent(false, false))
                        // EOF
                        return;
                }
                while (r.IsBreak || r.IsClosedGroup || r.TokenTag == "row");
		    }
		    r.SetReuseCurrent(true);
		}
		internal override void WriteRtf(RtfWriter w)
		{
			for(int i = 0; i < Count;i++)
				this[i].WriteRtf(w);
		}

        #region ** IDocumentContent Members

        /// <summary>
        /// Read rtf object from IDocumentContent format.
        /// </summary>
        /// <param name="r">IDocumentContent Reader.</param>
        internal override void ReadXml(System.Xml.XmlReader r)
        {
        }

        /// <summary>
        /// Write rtf object to IDocumentContent format.
        /// </summary>
        /// <param name="w">IDocumentContent Writer.</param>
        internal override void WriteXml(System.Xml.XmlWriter w)
        {
        }

        #endregion

        #region OOXML
        internal override void ReadText(System.IO.TextReader r)
        {
        }

        /// <summary>
        /// Write rtf object to OOXCML format.
        /// </summary>
        /// <param name="w">OOXCML Writer.</param>
        internal override void WriteText(System.IO.TextWriter w)
        {
            foreach (RtfRow row in this)
                row.WriteText(w);
        }
        #endregion

        /// <summary>
        /// RTF row object.
        /// </summary>
        public RtfRow this[int index]
        {
            get { return (RtfRow)base[index]; }
            set { base[index] = value; }
        }

		/// <summary>
		/// Clones the table row collections.
		/// </summary>
        /// <param name="owner"></param>
		/// <returns>Cloned table rows object.</returns>
        public override RtfCollection Clone(RtfObject owner)
		{
            if (!(owner is RtfTable))
            {
                throw new FormatException("The owner is RTF table only.");
            }

            RtfRowCollection trc = ((RtfTable)owner).Rows;

			trc.Clear();
			for (int i = 0; i < this.Count; ++i)
			{
				RtfRow tr = (RtfRow)this[i].Clone();
				trc.Add(tr);
			}

			return trc;
		}

        /// <summary>
        /// Validates an item added to the collection.
        /// </summary>
        /// <param name="rtf">RTF object.</param>
        /// <returns>The result of the base validation.</returns>
        internal override bool ValidateItem(RtfObject rtf)
        {
            if (!(rtf is RtfRow))
            {
                throw new ArgumentException("Need real RTF row object.");
            }

            return base.ValidateItem(rtf);
        }
		#endregion
	}
}

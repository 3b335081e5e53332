/*
 * Holds an integer value with its display text for combo lists, and adds a grid type derived from
 * EvdaniaGrid that passes data source changes on to its base.
 */
using System;
using System.ComponentModel;

using C1.Win.C1TrueDBGrid;

using Evdania.Gui.Forms;

namespace Evdania.HE_Editor.Core
{
    /// <summary>
    /// Both fields are set only in the constructor and exposed through getters, so an instance
    /// never changes after creation.
    /// </summary>
    public class ComboObject
    {
        private int m_iWert;
        private string m_strDisplayName;

        public ComboObject(int iWert, string strDisplayName)
        {
            m_iWert = iWert;
            m_strDisplayName = strDisplayName;
        }

        public int Wert
        {
            get
            {
                return m_iWert;
            }
        }

        public string DisplayName
        {
            get
            {
                return m_strDisplayName;
            }
        }
    }

    public class ApkGrid : EvdaniaGrid
    {
        protected override void OnDataSourceChanged(EventArgs e)
        {
            // Calling the base keeps the inherited data source change handling.
            base.OnDataSourceChanged( e );
        }
    }
}

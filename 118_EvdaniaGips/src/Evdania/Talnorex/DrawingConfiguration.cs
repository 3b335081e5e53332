/*
 * Adds two operations on top of Configuration for drawing settings: resetting the data to its
 * standard values, optionally after the user confirms, and opening the configuration form for this
 * instance. Both rely on members of Configuration that are not defined here.
 */
using System;
using System.Xml.Schema;
using System.Xml.Serialization;
using System.Windows.Forms;

using Evdania.Basestructures;
using Evdania.Talnorex.Gui;
using Evdania.Talnorex.Forms;
using Evdania.Talnorex.Forms.Dialogs;
using Evdania.Talnorex.Forms.Controls;
using Evdania.Talnorex.Forms.Controls.Mapping;

using Talnorex.Interface;
using TalnorexException = Talnorex.Interface.TalnorexException;
using Talnorex.Config;

using Extran.Database;
using Extran.Kernel;

using Evdania.Talnorex.Interface;


namespace Evdania.Talnorex
{
    public abstract class DrawingConfiguration : Configuration
    {
        #region Constructors

        public DrawingConfiguration()
            : base()
        {

        }

        ~DrawingConfiguration()
        {

        }

        #endregion Constructors

        #region Methods


        override public void Dispose()
        {
            base.Dispose();
        }


        /// <summary>
        /// With askUser true, InitializeData runs only when the user answers the confirmation with
        /// OK, so Cancel leaves current data intact; with askUser false it resets unconditionally.
        /// </summary>
        public void SetStandard(bool askUser)
        {
            if (askUser)
            {
                DialogResult result =
                    MessageBoxCustom.Show(LocalisationManager.GetString("DrawingConfiguration.Reset.Confirmation",
                        "This will discard all changes. Are you sure ?"), String.Empty,
                        MessageBoxCustomType.DescOkCancel);

                if (result == DialogResult.OK)
                {
                    InitializeData();
                }
            }
            else
            {
                InitializeData();
            }
        }

        public void ShowDialog()
        {
            // The cast requires the runtime instance to be a MapConfiguration; any other subclass
            // throws InvalidCastException here.
            Gui.FormConfiguration.ShowConfiguration((MapConfiguration)this);
        }
        #endregion Methods
    }
}

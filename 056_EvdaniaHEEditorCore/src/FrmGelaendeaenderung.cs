/*
 * Edits GelaendeaenderungDO records and keeps labelUnit, the unit shown beside the height field,
 * in step with the entity's Absolut flag. TypChanged refreshes the label in three cases: when the
 * form loads with an entity, when the data source moves to another record, and when Absolut
 * changes. ShowHelp opens a fixed help topic.
 */
using Evdania.Extran.Data.DataObjects;
using Evdania.Gui.Controls;
using System;
using System.ComponentModel;
using System.Windows.Forms;

namespace Evdania.HE_Editor.Core
{
    /// <summary>
    /// Fenster zur Eingabe von Geländeänderungen.
    /// </summary>
    public partial class FrmGelaendeaenderung : ObjectGelaendeanederungDO
    {
        /// <summary>
        /// Konstruktor der FrmGelaendeaenderung-Klasse.
        /// </summary>
        public FrmGelaendeaenderung()
        {
            InitializeComponent();
        }

        /// <inheritdoc cref="ObjectHeDo.FrmObjektdialog_Load"/>
        protected override void FrmObjektdialog_Load(object sender, EventArgs e)
        {
            base.FrmObjektdialog_Load(sender, e);
            // The base load must run first so that currentEntity is populated before the label is
            // derived from it.
            if (currentEntity != null)
            {
                TypChanged();
            }
        }

        /// <inheritdoc cref="EvdaniaForm.OnDataSourcePositionChanged"/>
        protected override void OnDataSourcePositionChanged(ref bool bSetLastPosition)
        {
            base.OnDataSourcePositionChanged(ref bSetLastPosition);
            TypChanged();
        }

        /// <inheritdoc cref="EvdaniaForm.OnEntityPropertyChanged"/>
        protected override void OnEntityPropertyChanged(object sender, PropertyChangedEventArgs e)
        {
            base.OnEntityPropertyChanged(sender, e);
            // Other property changes leave the label as it is, because only Absolut affects the
            // unit text.
            if (e.PropertyName == "Absolut")
            {
                TypChanged();
            }
        }
        
        private void TypChanged()
        {
            // A null entity, or an entity of another type, clears the label instead of leaving the
            // text from the previous record.
            if (currentEntity is not GelaendeaenderungDO entity)
            {
                labelUnit.Text = string.Empty;
                return;
            }

            // For example, Absolut = true gives "m NN" and Absolut = false gives "m".
            labelUnit.Text = entity.Absolut
                ? "m NN"
                : "m";
        }

        /// <inheritdoc cref="ObjectHeDo.ShowHelp" />
        public override void ShowHelp()
        {
            EvdaniaHelp.ShowHelp(EvdaniaHelpTopicId_HystemExtran.GelaendeaenderungDefinieren);
        }
    }
}

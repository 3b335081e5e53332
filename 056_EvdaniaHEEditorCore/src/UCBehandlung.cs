/*
 * Edits the treatment data of the node that is current in an outer BindingSource. Init stores that
 * source and hooks its disposal. DataSourcePositionChanged must then run on each position change:
 * it moves the PropertyChanged and DeletedEntity subscriptions to the new node and rebuilds the
 * grid. The grid shows the node's AbwasserbehandlungDO rows only while Behandlung is true. The
 * Stoff combo offers only the substances that no row uses yet.
 */
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Drawing;
using System.Text;
using System.Windows.Forms;
using C1.Win.TrueDBGrid;
using Evdania.Business.Framework;
using Evdania.Extran.Data.DataObjects;
using Evdania.Gui.Forms;
using Evdania.HE_Editor.Core.Properties;

namespace Evdania.HE_Editor.Core
{
    public class UCBehandlung : UserControl, IUserControlWithCustomAction
	{
		#region Fields

		private EvdaniaUserControl ucBehandlung1;
		private EvdaniaGrid evdaniaGridAbwasserbehandlung;
		private BindingSource bindingSource;
		private BindingSource gridSource;
		private EvdaniaUserControl ucRemobilisierung;
		private EvdaniaUserControl ucRemobilisierungSchwelle;
		private KnotenDO current;
		private System.ComponentModel.IContainer components;

		#endregion Fields

		#region Constructors

		public UCBehandlung()
        {
		    InitializeComponent();
        }
		
		#endregion Constructors

		#region Public Properties

		/// <summary>
		/// Each read copies the outer source's current item into the field current, or null if that
		/// item is not a KnotenDO, which is why callers must capture the field before reading this.
		/// </summary>
		public KnotenDO Current
		{
			get
			{
				if (current != (bindingSource?.Current as KnotenDO))
				{
					current = bindingSource.Current as KnotenDO;
				}
				return current;
			}
		}

		#endregion Public Properties

		#region Public Methods

		/// <summary>
		/// The source must not be null, since its Disposed event is hooked at once. DefaultEntity
		/// is set before the first grid rebuild so that new grid rows are created as
		/// AbwasserbehandlungDO.
		/// </summary>
		public void Init(BindingSource source)
        {
			evdaniaGridAbwasserbehandlung.DefaultEntity = BaseEntity.CreateEntity<AbwasserbehandlungDO>();
            bindingSource = source;
		    bindingSource.Disposed += BindingSource_Disposed;
		    DataSourcePositionChanged();
        }

		/// <summary>
		/// When no node is selected, only the remobilisation controls are reset, and the grid keeps
		/// whatever DataSource it had before.
		/// </summary>
		public void DataSourcePositionChanged()
		{
            var previous = current;
            if (Current == null)
            {
                InitRemobilisierung();
            }
            // Uses the field as it was before the property was read: the property already points
            // at the new node, so handlers could be removed from the wrong entity after a position change.
            if (previous != null)
            {
                ((BaseEntity)previous).PropertyChanged -= Current_PropertyChanged;                
                ((BusinessEntity)previous).EvdaniaSystem.DeletedEntity -= EvdaniaSystem_DeletedEntity;
            }

            if (Current != null)
            {
                
                ((BaseEntity)Current).PropertyChanged += Current_PropertyChanged;
                ((BusinessEntity)current).EvdaniaSystem.DeletedEntity += EvdaniaSystem_DeletedEntity;
                InitGridAbwasserbehandlung();
            }
        }

		#endregion Public Methods

		#region Private Methods

		/// <summary>
		/// Unhooks the last node's handlers so that its entity and system stop calling into this
		/// control.
		/// </summary>
		private void BindingSource_Disposed(object sender, System.EventArgs e)
		{
			if (current != null)
			{
				((BaseEntity)current).PropertyChanged -= Current_PropertyChanged;
				((BusinessEntity)current).EvdaniaSystem.DeletedEntity -= EvdaniaSystem_DeletedEntity;
			}
		}

		/// <summary>
		/// Visibility follows the node type and the enabled state follows Behandlung, so a
		/// SpeicherbauwerkDO with Behandlung false shows both controls disabled.
		/// </summary>
		private void InitRemobilisierung()
        {
            if (Current is SpeicherbauwerkDO)
            {
                ucRemobilisierung.Visible = true;
                ucRemobilisierungSchwelle.Visible = true;
            }
            else
            {
                ucRemobilisierung.Visible = false;
                ucRemobilisierungSchwelle.Visible = false;
            }

			ucRemobilisierung.Enabled = false;
			ucRemobilisierungSchwelle.Enabled = false;

			if (Current != null && Current.Behandlung)
			{
				ucRemobilisierung.Enabled = true;
				ucRemobilisierungSchwelle.Enabled = true;
			}
		}

		/// <summary>
		/// The deleted entity is found by id among the system's deleted entities, and only
		/// treatment or substance deletions rebuild the grid and the combo.
		/// </summary>
		private void EvdaniaSystem_DeletedEntity(object sender, int id)
		{
			if (sender is EvdaniaSystem evdaniaSystem)
			{
				var deleted = evdaniaSystem.DeletedEntites.Find((IBusinessEntity deleted) => deleted.Id == id);
				if (deleted is AbwasserbehandlungDO || deleted is StoffgroesseDO)
				{
					InitGridAbwasserbehandlung();
					InitStoffAuswahl();
				}
			}
		}

		/// <summary>
		/// Each call builds a new gridSource with its own ListChanged subscription. The
		/// DeletedEntity handler is removed before it is added so that it stays attached only once
		/// when this runs repeatedly.
		/// </summary>
		private void InitGridAbwasserbehandlung()
        {
			InitRemobilisierung();
			if (Current == null)
				return;

			if (Current.Behandlung)
			{
				// Wenn der Knoten Abwasserbehandlung = ja hat, erlauben wir die Abwasserbehandlung
				gridSource = new BindingSource(((BusinessEntity)Current).EvdaniaSystem.GetBindingList<AbwasserbehandlungDO>((AbwasserbehandlungDO ent) => ent.KnotenRef == Current), "");
                gridSource.CurrencyManager.ListChanged += CurrencyManager_ListChanged;
				((BusinessEntity)Current).EvdaniaSystem.DeletedEntity -= EvdaniaSystem_DeletedEntity;
				((BusinessEntity)Current).EvdaniaSystem.DeletedEntity += EvdaniaSystem_DeletedEntity;

				evdaniaGridAbwasserbehandlung.DataSource = gridSource;
				evdaniaGridAbwasserbehandlung.Splits[0].DisplayColumns[evdaniaGridAbwasserbehandlung.Columns["Knoten"]].Visible = false;
				evdaniaGridAbwasserbehandlung.Splits[0].DisplayColumns[evdaniaGridAbwasserbehandlung.Columns["FrachtZurueckgehalten"]].Visible = false;
				InitStoffAuswahl();

				evdaniaGridAbwasserbehandlung.Splits[0].DisplayColumns["Stoff"].Width = 50;
				evdaniaGridAbwasserbehandlung.Splits[0].DisplayColumns["Typ"].Width = 110;
				// Ausdruck takes the width left after the record selector and 175 pixels, e.g. 600
				// - 17 - 175 = 408.
				evdaniaGridAbwasserbehandlung.Splits[0].DisplayColumns["Ausdruck"].Width = evdaniaGridAbwasserbehandlung.Width - evdaniaGridAbwasserbehandlung.Splits[0].RecordSelectorWidth - 175;
			}
			else
			{
				// With Behandlung false the grid is left unbound.
				gridSource = null;
				evdaniaGridAbwasserbehandlung.DataSource = gridSource;
			}
	    }

		/// <summary>
		/// Only Behandlung changes are handled, and the question is asked only when the grid has a
		/// current row. Yes deletes every treatment of the node between the UserInteractionStarted
		/// and UserInteractionEnded calls. Cancel sets the flag back to true with this handler
		/// detached, so the handler is not entered again. No keeps the rows, and the rebuild that
		/// follows then unbinds the grid.
		/// </summary>
		private void Current_PropertyChanged(object sender, PropertyChangedEventArgs e)
        {
            if (Current == null)
                return;

			if (e.PropertyName == "Behandlung")
			{
                if (!Current.Behandlung)
                {
                    // Frage, ob die Abwasserbehandlungen löschen werden sollen, wenn es welche gibt
                    if (gridSource?.Current != null)
                    {
                        var result = MessageBox.Show(Properties.Resources.AbwasserbehandlungenLoeschenFrage, "", MessageBoxButtons.YesNoCancel);
                        // Löschen -> alle Abwasserbehandlungen löschen
                        if (result == DialogResult.Yes)
                        {
                            CustomActions?.UserInteractionStarted(Current, Properties.Resources.AbwasserbehandlungenLoeschen);

							((BusinessEntity)Current).EvdaniaSystem.GetList<AbwasserbehandlungDO>((AbwasserbehandlungDO ent) => ent.KnotenRef == Current).ForEach((AbwasserbehandlungDO ent) => ((BusinessEntity)ent).EvdaniaSystem.Delete(ent));
                            evdaniaGridAbwasserbehandlung.ClearErrorMessage();

                            CustomActions?.UserInteractionEnded(Current, Properties.Resources.AbwasserbehandlungenLoeschen, Properties.Resources.AbwasserbehandlungenLoeschen);
                        }
                        // Abbrechen -> Behandlung wieder auf Ja setzen
                        else if (result == DialogResult.Cancel)
                        {
                            ((BaseEntity)Current).PropertyChanged -= Current_PropertyChanged;
                            Current.Behandlung = true;
                            ((BaseEntity)Current).PropertyChanged += Current_PropertyChanged;
						}
					}
                }
                InitGridAbwasserbehandlung();  // Werten der "Abwasserbehandlung" im Grid aktualisieren
			}
        }

		/// <summary>
		/// Nothing happens while the node has no name. The grid source's current row is tied to the
		/// node, renamed from the node and its substance when edited, and then validated.
		/// </summary>
		private void CurrencyManager_ListChanged(object sender, ListChangedEventArgs e)
		{
			if (string.IsNullOrEmpty(Current?.Name))
				return;

			InitStoffAuswahl();

			if (gridSource?.Current is AbwasserbehandlungDO abwasserbehandlung)
			{
				if (e.ListChangedType == ListChangedType.ItemAdded)
				{
					abwasserbehandlung.KnotenRef = Current;
				}
				else if (e.ListChangedType == ListChangedType.ItemChanged)
				{
					abwasserbehandlung.KnotenRef = Current;
					if (!string.IsNullOrEmpty(abwasserbehandlung.Stoff))
					{
						abwasserbehandlung.Name = AbwasserbehandlungDO.GetName(Current?.Name, abwasserbehandlung.Stoff);
					}
				}
				abwasserbehandlung.Validate();
			}
		}

		/// <summary>
		/// The combo lists every StoffgroesseDO except those that rows already reference. For
		/// example, with substances A, B and C and one row using A, it offers B and C. Each item
		/// uses the name as both its value and its display text.
		/// </summary>
		private void InitStoffAuswahl()
		{
			if (evdaniaGridAbwasserbehandlung.DataSource is BindingSource gridsource)
			{
				if (bindingSource?.Current != null)
				{
					var oldList = gridsource.List;
					var colStoff = evdaniaGridAbwasserbehandlung.Columns["Stoff"];
					var feldList = ((BusinessEntity)Current).EvdaniaSystem.GetList<StoffgroesseDO>();
					if (oldList != null)
					{
						foreach (AbwasserbehandlungDO abwasserbehandlung in oldList)
						{
							feldList.Remove(abwasserbehandlung.StoffRef);
						}
					}
					colStoff.ValueItems.Values.Clear();
					feldList.ForEach(ent => colStoff.ValueItems.Values.Add(new ValueItem(ent.Name, ent.Name)));
					colStoff.ValueItems.Presentation = PresentationEnum.ComboBox;
					colStoff.ValueItems.Validate = true;
					colStoff.ValueItems.Translate = true;
				}
			}
		}

		#endregion Private Methods

		/// <summary>
		/// Before Init has run, Current is null, so both remobilisation controls start hidden and
		/// disabled.
		/// </summary>
		private void UCBehandlung_Load(object sender, System.EventArgs e)
		{
			InitRemobilisierung();
		}

		#region IUserControlWithCustomAction

		public IObjektDialogCustomActions CustomActions { get; set; }
		public bool DialogIsClosed { get; set; }

		#endregion IUserControlWithCustomAction

		#region Designer

		protected override void Dispose(bool disposing)
		{
			if (disposing && components != null)
			{
				components.Dispose();
			}
			base.Dispose(disposing);
		}

		/// <summary>
		/// The grid's columns and layout come from the PropBag resource string, which
		/// InitGridAbwasserbehandlung later adjusts by column name.
		/// </summary>
		private void InitializeComponent()
		{
			System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(UCBehandlung));
			this.ucRemobilisierungSchwelle = new EvdaniaUserControl();
			this.ucRemobilisierung = new EvdaniaUserControl();
			this.evdaniaGridAbwasserbehandlung = new EvdaniaGrid();
			this.ucBehandlung1 = new EvdaniaUserControl();
			((System.ComponentModel.ISupportInitialize)(this.evdaniaGridAbwasserbehandlung)).BeginInit();
			this.SuspendLayout();
			// 
			// ucRemobilisierungSchwelle
			// 
			this.ucRemobilisierungSchwelle.DataClass = "SchachtDO";
			this.ucRemobilisierungSchwelle.DataMember = "RemobilisierungSchwelle";
			resources.ApplyResources(this.ucRemobilisierungSchwelle, "ucRemobilisierungSchwelle");
			this.ucRemobilisierungSchwelle.DisplayNameLabel = "Schwelle Remobilisierung";
			this.ucRemobilisierungSchwelle.FillComboWithChild = false;
			this.ucRemobilisierungSchwelle.GesamteBreite = false;
			this.ucRemobilisierungSchwelle.IndexDataControl = 5;
			this.ucRemobilisierungSchwelle.IstDateinameExport = false;
			this.ucRemobilisierungSchwelle.IstDateinameImport = false;
			this.ucRemobilisierungSchwelle.IstVerzeichnis = false;
			this.ucRemobilisierungSchwelle.Isy_DisplayMember = "WertBedeutung";
			this.ucRemobilisierungSchwelle.Isy_Nullable = true;
			this.ucRemobilisierungSchwelle.Isy_TypeName = null;
			this.ucRemobilisierungSchwelle.Isy_ValueMember = null;
			this.ucRemobilisierungSchwelle.KeineEinheit = false;
			this.ucRemobilisierungSchwelle.Multiline = false;
			this.ucRemobilisierungSchwelle.Name = "ucRemobilisierungSchwelle";
			this.ucRemobilisierungSchwelle.RefCombo_EntityInListCondition = null;
			this.ucRemobilisierungSchwelle.ReferenzAlsCombobox = false;
			this.ucRemobilisierungSchwelle.ReferenzAlsComboboxNullable = false;
			this.ucRemobilisierungSchwelle.ScrollbarsBeiTextfeld = ScrollBars.None;
			this.ucRemobilisierungSchwelle.StringAlsCombobox = false;
			this.ucRemobilisierungSchwelle.UseCompatibleTextRendering = false;
			// 
			// ucRemobilisierung
			// 
			this.ucRemobilisierung.DataClass = "SchachtDO";
			this.ucRemobilisierung.DataMember = "Remobilisierung";
			resources.ApplyResources(this.ucRemobilisierung, "ucRemobilisierung");
			this.ucRemobilisierung.DisplayNameLabel = "Remobilisierung";
			this.ucRemobilisierung.FillComboWithChild = false;
			this.ucRemobilisierung.GesamteBreite = false;
			this.ucRemobilisierung.IndexDataControl = 5;
			this.ucRemobilisierung.IstDateinameExport = false;
			this.ucRemobilisierung.IstDateinameImport = false;
			this.ucRemobilisierung.IstVerzeichnis = false;
			this.ucRemobilisierung.Isy_DisplayMember = "WertBedeutung";
			this.ucRemobilisierung.Isy_Nullable = true;
			this.ucRemobilisierung.Isy_TypeName = null;
			this.ucRemobilisierung.Isy_ValueMember = null;
			this.ucRemobilisierung.KeineEinheit = false;
			this.ucRemobilisierung.Multiline = false;
			this.ucRemobilisierung.Name = "ucRemobilisierung";
			this.ucRemobilisierung.RefCombo_EntityInListCondition = null;
			this.ucRemobilisierung.ReferenzAlsCombobox = false;
			this.ucRemobilisierung.ReferenzAlsComboboxNullable = false;
			this.ucRemobilisierung.ScrollbarsBeiTextfeld = ScrollBars.None;
			this.ucRemobilisierung.StringAlsCombobox = false;
			this.ucRemobilisierung.UseCompatibleTextRendering = false;
			// 
			// evdaniaGridAbwasserbehandlung
			// 
			resources.ApplyResources(this.evdaniaGridAbwasserbehandlung, "evdaniaGridAbwasserbehandlung");
			this.evdaniaGridAbwasserbehandlung.CellTips = CellTipEnum.Floating;
			this.evdaniaGridAbwasserbehandlung.DefaultEntity = null;
			this.evdaniaGridAbwasserbehandlung.DefaultEntity2 = null;
			this.evdaniaGridAbwasserbehandlung.Images.Add(((System.Drawing.Image)(resources.GetObject("evdaniaGridAbwasserbehandlung.Images"))));
			this.evdaniaGridAbwasserbehandlung.KatalogdefinitionTabelle = null;
			this.evdaniaGridAbwasserbehandlung.Name = "evdaniaGridAbwasserbehandlung";
			this.evdaniaGridAbwasserbehandlung.PreviewInfo.Location = new Point(0, 0);
			this.evdaniaGridAbwasserbehandlung.PreviewInfo.Size = new Size(0, 0);
			this.evdaniaGridAbwasserbehandlung.PreviewInfo.ZoomFactor = 75D;
			this.evdaniaGridAbwasserbehandlung.PrintInfo.MeasurementDevice = C1.Win.TrueDBGrid.PrintInfo.MeasurementDeviceEnum.Printer;
			this.evdaniaGridAbwasserbehandlung.PrintInfo.MeasurementPrinterName = null;
			this.evdaniaGridAbwasserbehandlung.ShowObjectType = false;
			this.evdaniaGridAbwasserbehandlung.ShowState = false;
			this.evdaniaGridAbwasserbehandlung.PropBag = resources.GetString("evdaniaGridAbwasserbehandlung.PropBag");
			// 
			// ucBehandlung1
			// 
			this.ucBehandlung1.DataClass = "SchachtDO";
			this.ucBehandlung1.DataMember = "Behandlung";
			resources.ApplyResources(this.ucBehandlung1, "ucBehandlung1");
			this.ucBehandlung1.DisplayNameLabel = "Behandlung";
			this.ucBehandlung1.FillComboWithChild = false;
			this.ucBehandlung1.GesamteBreite = false;
			this.ucBehandlung1.IndexDataControl = 3;
			this.ucBehandlung1.IstDateinameExport = false;
			this.ucBehandlung1.IstDateinameImport = false;
			this.ucBehandlung1.IstVerzeichnis = false;
			this.ucBehandlung1.Isy_DisplayMember = "WertBedeutung";
			this.ucBehandlung1.Isy_Nullable = true;
			this.ucBehandlung1.Isy_TypeName = null;
			this.ucBehandlung1.Isy_ValueMember = null;
			this.ucBehandlung1.KeineEinheit = false;
			this.ucBehandlung1.Multiline = false;
			this.ucBehandlung1.Name = "ucBehandlung1";
			this.ucBehandlung1.RefCombo_EntityInListCondition = null;
			this.ucBehandlung1.ReferenzAlsCombobox = false;
			this.ucBehandlung1.ReferenzAlsComboboxNullable = false;
			this.ucBehandlung1.ScrollbarsBeiTextfeld = ScrollBars.None;
			this.ucBehandlung1.StringAlsCombobox = false;
			this.ucBehandlung1.UseCompatibleTextRendering = false;
			// 
			// UCBehandlung
			// 
			this.Controls.Add(this.ucRemobilisierungSchwelle);
			this.Controls.Add(this.ucRemobilisierung);
			this.Controls.Add(this.evdaniaGridAbwasserbehandlung);
			this.Controls.Add(this.ucBehandlung1);
			this.Name = "UCBehandlung";
			resources.ApplyResources(this, "$this");
			this.Load += new System.EventHandler(this.UCBehandlung_Load);
			((System.ComponentModel.ISupportInitialize)(this.evdaniaGridAbwasserbehandlung)).EndInit();
			this.ResumeLayout(false);
		}

		#endregion Designer
	}
}

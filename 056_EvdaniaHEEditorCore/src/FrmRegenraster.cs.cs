/*
 * Edits a rain grid entity that the base class binds to the form. The buttons pick the data
 * folder, check the repository data, open a position dialog, shift the grid with two clicks in the
 * main window, inspect cells, and render an image or animation for a chosen interval. _gridStart
 * and _gridEnd remember the last image interval, so later property changes re-render it through
 * SafeShowRegenraster. isWaiting stops that re-rendering while a shift is in progress and marks
 * the two-click mode, and _position1/_position2 collect the clicks. Button enabling is
 * recalculated on record change, property change and activation.
 */
using System;
using System.ComponentModel;
using System.Linq;
using System.Windows.Forms;
using Evdania.Basestructures;
using Evdania.Basestructures.Enums;
using Evdania.Extran.Data.DataObjects;
using Evdania.Extran.Database;
using Evdania.Gui.Controls;
using NetTopologySuite.Geometries;

namespace Evdania.HE_Editor.Core
{
	/// <summary>
	/// Formular zur Bearbeitung eines Regenrasters (Dialog).
	/// </summary>
	public class FrmRegenraster : ObjectRegenrasterDO           
	{             
		/// <summary>
		/// Interval from the last confirmed image dialog. Both stay DateTime.MinValue until then,
		/// so SafeShowRegenraster renders nothing before the user has made an image once.
		/// </summary>
		private DateTime _gridStart;
		private DateTime _gridEnd;
		/// <summary>
		/// First and second click of the two-click shift. Null means that click is not yet
		/// received, and both go back to null after a shift or an abort.
		/// </summary>
		private Coordinate _position1;
		private Coordinate _position2;
		/// <summary>
		/// True while the position dialog is open or while clicks are awaited. While it is true,
		/// property changes do not re-render, and btn2ClickTranslation stops the mode instead of
		/// starting it.
		/// </summary>
		private bool isWaiting = false;

		private System.ComponentModel.IContainer components;
		private UCNameKommentar ucNameKommentar;
		private System.Windows.Forms.Panel panel2;
		private System.Windows.Forms.GroupBox groupBox1;
		private Evdania.Gui.Forms.EvdaniaUserControl ucKoordinatenreferenzsystem;
		private Evdania.Gui.Forms.EvdaniaUserControl ucVerzeichnispfad;
		private Evdania.Gui.Forms.EvdaniaUserControl ucBreite;
		private Evdania.Gui.Forms.EvdaniaUserControl ucLaenge;
		private Evdania.Gui.Forms.EvdaniaUserControl ucZellengroesse;
		private Evdania.Gui.Forms.EvdaniaUserControl ucReihen;
		private Evdania.Gui.Forms.EvdaniaUserControl ucSpalten;
		private Evdania.Gui.Forms.EvdaniaUserControl ucEnde;
		private Evdania.Gui.Forms.EvdaniaUserControl ucBeginn;
		private System.Windows.Forms.Button btnSelect;
		private System.Windows.Forms.Button btnCheck;
		private Evdania.Gui.Forms.EvdaniaUserControl ucExtension;
		private Evdania.Gui.Forms.EvdaniaUserControl ucYVerschiebung;
		private Evdania.Gui.Forms.EvdaniaUserControl ucXVerschiebung;
		private System.Windows.Forms.Button btnTranslation;
		private Evdania.Gui.Forms.EvdaniaUserControl ucRadarstandort;
		private System.Windows.Forms.GroupBox groupBox2;
		private Evdania.Gui.Forms.EvdaniaUserControl evdaniaUserControl2;
		private System.Windows.Forms.Button btnZellenUntersuchen;
		private System.Windows.Forms.Button btnGenBild;
		private System.Windows.Forms.Button btn2ClickTranslation;
		private Evdania.Gui.Forms.EvdaniaUserControl ucOffsetToUTC;
		private System.Windows.Forms.Button btnAnimation;

		/// <summary>
		/// Standard Konstruktor.
		/// </summary>
		public FrmRegenraster()
		{			
			InitializeComponent();
		    // Cell inspection and animation are hidden entirely when IsFogPro is true, not just
		    // disabled.
		    btnZellenUntersuchen.Visible = btnAnimation.Visible = !EditorManager.Manager.IsFogPro;
		}

		private void FrmRegenraster_Load(object sender, EventArgs e)
		{
			toolTip1.SetToolTip(btnCheck, Properties.Resources.frmRegenraster_btnCheck);
			toolTip1.SetToolTip(btnTranslation, Properties.Resources.frmRegenraster_btnTranslation);
			toolTip1.SetToolTip(btn2ClickTranslation, Properties.Resources.Tooltip2ClickVerschiebungDefault);
			// Sets the cell button's initial state for the entity already shown when the form
			// loads.
			UpdateBtnZellenUntersuchen();
		}

		/// <summary>
		/// Aktiviert bzw. deaktiviert die Steuerelemente.
		/// </summary>
		/// <param name="bEnable">Eingabefelder "enabled" setzen.</param>
		protected override void EnableUserControls(bool bEnable)
		{
			// zugreifbare Felder
			base.EnableUserControls(bEnable);
			btnSelect.Enabled = bEnable;
			btnCheck.Enabled = bEnable;
			btnZellenUntersuchen.Enabled = bEnable;
			// The image button depends only on whether an entity exists, so it is recalculated
			// after the base class toggles the controls.
			UpdateRasterButton();
		}

		protected override void OnDataSourcePositionChanged(ref bool bSetLastPosition)
		{
			base.OnDataSourcePositionChanged(ref bSetLastPosition);
			// A different record is now current, so both entity-dependent buttons are
			// re-evaluated.
			UpdateRasterButton();
			UpdateBtnZellenUntersuchen();
		}

		protected override void OnEntityPropertyChanged(object sender, PropertyChangedEventArgs e)
		{
			base.OnEntityPropertyChanged(sender, e);
			// Any property may change the name or the warning count that decide the cell button's
			// state.
			UpdateBtnZellenUntersuchen();
			if (!isWaiting)
			{
				SafeShowRegenraster();
			}
		}
			
		/// <summary>
		/// Being async void, this has no caller to observe a failure, so every exception is caught
		/// here, shown and logged. Rendering only happens once an interval has been chosen.
		/// </summary>
		private async void SafeShowRegenraster()
		{
			try
			{
				if (currentEntity is not RegenrasterDO regenraster)
				{
					return;
				}

				if (_gridStart != DateTime.MinValue && _gridEnd != DateTime.MinValue)
				{
					await RegenrasterHelper.ShowRegenraster(regenraster, _gridStart, _gridEnd);
				}
			}
			catch (Exception e)
			{
				MessageBox.Show(this, String.Format(Properties.Resources.RasterbildNichtErzeugt, e.Message));
				Evdania.IO.Logger.Log.Message(e);
			}
		}

		private void btnSelect_Click(object sender, EventArgs e)
        {
			string folder = null;
            Cursor = Cursors.WaitCursor;
            // The chosen folder is stored relative to the model database directory before the
            // repository is re-read. If reading fails, the new path stays set and only the message
            // is shown.
            if (SelectFolder(Properties.Resources.AuswahlVerzeichnis, currentEntity.AbsoluterVerzeichnisPfad, ref folder))
            {
                var mdo = currentEntity;
                var relativePath = Evdania.Extran.Database.HelperClass.GetRelativpfad(ExtranSystem.ModelDatabase.DatabaseDirectory, folder);
                mdo.Verzeichnispfad = relativePath;
                try
                {
                    mdo.GetRepositoryInfo();
                }
                catch (Exception exception)
                {
                    // The cursor is reset before the message box so the box does not show the wait
                    // cursor.
                    Cursor = Cursors.Default;
                    MessageBox.Show(exception.Message);
                }                
            }
            Cursor = Cursors.Default;
        }

	    /// <summary>
		/// Zeige Verzeichnisauswahl-Dialog.
		/// </summary>
		/// <param name="title">Dialog-Titel.</param>
		/// <param name="oldFolder">Aktuelles Verzeichnis.</param>
		/// <param name="newFolder">Ausgewähtes Verzeichnis.</param>
		/// <returns>True, falls ein Verzeichnis ausgewählt wurde.</returns>
		public static bool SelectFolder(string title, string oldFolder, ref string newFolder)
		{
			// Falls back to the process's current directory when the old folder is empty or
			// missing. On cancel it returns false and leaves newFolder unchanged.
			bool retVal = false;
			var fdlg = new FolderBrowserDialog {Description = title};

			if (string.IsNullOrEmpty(oldFolder) || !System.IO.Directory.Exists(oldFolder))
			{
				fdlg.SelectedPath = System.Environment.CurrentDirectory;
			}
			else
			{
				fdlg.SelectedPath = oldFolder;
			}

			if (fdlg.ShowDialog() == DialogResult.OK)
			{
				retVal = true;
				newFolder = fdlg.SelectedPath;
			}
			return retVal;
		}		

		private void btnCheck_Click(object sender, EventArgs e)
		{
			if (!(this.currentEntity is RegenrasterDO regenraster))
			{
				return;
			}
			Cursor = Cursors.WaitCursor;
			try
			{
				// Reads repository info without a range first, then tests the span. For example, a
				// 45-day span is at least 30 days and triggers a Yes/No warning; answering No
				// skips the range check.
				regenraster.GetRepositoryInfo();
				var tsDaten = regenraster.Ende - regenraster.Beginn;
				if (tsDaten.TotalDays < 30.0
					|| MessageBox.Show(string.Format(Properties.Resources.RegenrasterZeitraumLang, 30), Properties.Resources.Information, MessageBoxButtons.YesNo, MessageBoxIcon.Warning)
						== DialogResult.Yes)
				{
					// The success message appears only when the range check returns true.
					if (regenraster.GetRepositoryInfo(regenraster.Beginn, regenraster.Ende))
						MessageBox.Show(Properties.Resources.RegenrasterPruefungOk);
				}
			}
			catch (Exception exception)
			{
				Cursor = Cursors.Default;
				MessageBox.Show(exception.Message);
				Evdania.IO.Logger.Log.Message(exception);
			}
			Cursor = Cursors.Default;
			// Runs even after an exception: pending edits are committed and the entity is
			// revalidated.
			bindingSource1.EndEdit();
			ValidateCurrentEntity();
		}		
		public override void ShowHelp()
		{
			EvdaniaHelp.ShowHelp(EvdaniaHelpTopicId_HystemExtran.Regenraster);
		}

		/// <summary>
		/// Verschieben des Rasters
		/// </summary>
		private void btnTranslation_Click(object sender, EventArgs e)
		{
			// The dialog opens only if some HystemParametersatzDO refers to this very entity,
			// compared by reference.
			if (ExtranSystem.GetList<HystemParametersatzDO>(hyspar => ReferenceEquals(hyspar.RegenrasterRef, currentEntity)).Any())
			{
				// Methode SafeShow...() nur nach manueller Eingabe und nicht nach Änderung der Parameter in Fenster FrmRegenrasterPosition aufrufen
				isWaiting = true;
				// Fenster nur anzeigen, wenn es Verwendungen in HysteParametersätzen dazu gibt
				using (var dialog = new FrmRegenrasterPosition(currentEntity))
				{
					dialog.ShowDialog();
				}
				// Renders once after the dialog closes instead of once per change made in it.
				// isWaiting is cleared only afterwards.
				SafeShowRegenraster();
				isWaiting = false;
			}
			else
			{
				MessageBox.Show(Properties.Resources.NoHysParForRaster);
			}
		}

		/// <summary>
		/// Enabling of the buttons depending on the present data
		/// </summary>
		private void FrmRegenraster_Activated(object sender, EventArgs e)
		{
			// Two-click shifting is disabled when the form is shown modally.
			btn2ClickTranslation.Enabled = (currentEntity != null) && !Modal;
			if (currentEntity != null)
			{
				// Enabled when any parameter set in the entity's system has a grid reference. The
				// click handler then checks specifically for this entity.
				btnTranslation.Enabled = currentEntity.EvdaniaSystem.GetList<HystemParametersatzDO>(h => h.RegenrasterRef != null).Count > 0;
				btnCheck.Enabled = true;
			}
			else
			{
				btnTranslation.Enabled = false;
				btnCheck.Enabled = false;
			}
		}

		private void evdaniaUserControl1_ComboSelectedIndexChanged(object sender, EventArgs args)
		{
			if (!(currentEntity is RegenrasterDO regenraster))
			{
				return;
			}
			try
			{
				// Re-reads the repository after the repository-type combo changes. Failures are
				// only logged, not shown.
				regenraster.GetRepositoryInfo();
			}
			catch (Exception e)
			{
				Evdania.IO.Logger.Log.Message(e);
			}
		}

		private void btnZellenUntersuchen_Click(object sender, EventArgs e)
		{
			if (!(currentEntity is RegenrasterDO regenraster))
			{
				return;
			}

			FrmRasterzellenAuswahl frmRasterzellenAuswahl = new FrmRasterzellenAuswahl();
			frmRasterzellenAuswahl.Raster = regenraster;
			// The cell selection window is shown through the editor's window list.
			EditorManager.Manager.fensterListe.ShowFensterlistenDialog(frmRasterzellenAuswahl);
		}

		private async void btnGenBild_Click(object sender, EventArgs e)
		{
			try
			{
				if (!(currentEntity is RegenrasterDO regenraster))
				{
					return;
				}

				// The dialog's default step is the repository interval in minutes, for example 5
				// becomes a 5-minute TimeSpan.
				var defaultInterval = TimeSpan.FromMinutes(regenraster.GetRepo().Interval);
				using (FrmIntervall frmIntervall = new FrmIntervall(regenraster.Beginn, regenraster.Ende, defaultInterval))
				{
					frmIntervall.Icon = Icon;
					if (frmIntervall.ShowDialog(this) != DialogResult.OK)
						return;
					// Stored in fields so that later property edits re-render the same interval.
					_gridStart = frmIntervall.Start;
					_gridEnd = frmIntervall.End;
				}

				await RegenrasterHelper.ShowRegenraster(regenraster, _gridStart, _gridEnd);
			}
			catch (Exception exception)
			{
				MessageBox.Show(this, string.Format(Properties.Resources.RasterbildNichtErzeugt, exception.Message));
				Evdania.IO.Logger.Log.Message(exception);
			}
		}

		private void UpdateRasterButton()
		{
			btnGenBild.Enabled = (currentEntity != null);
		}

		private void UpdateBtnZellenUntersuchen()
		{
			if (currentEntity is not RegenrasterDO regenraster)
			{
				btnZellenUntersuchen.Enabled = false;
			}
			else
			{
				// Disabled when the grid has no name or has at least one warning.
				if (string.IsNullOrEmpty(regenraster.Name) || regenraster.GetErrorCount(ValidationType.Warning) > 0)
					btnZellenUntersuchen.Enabled = false;
				else
					btnZellenUntersuchen.Enabled = true;
			}
		}

		/// <summary>
		/// Translation is carried out using two mouse clicks within the view3D
		/// </summary>
		private void btn2ClickTranslation_Click(object sender, EventArgs e)
		{
			if (EditorManager.MainWindow == null)
				return;

			// Resets the main window's view tool before starting or stopping the click mode.
			EditorManager.MainWindow.SetViewToolDefault();
			if (isWaiting)
			{
				StopWaitingForCoords();
			}
			else
			{
				// Asks the main window for two clicks delivered to Get2MouseClicksForTranslation.
				// The waiting state is entered only if the main window accepts the request.
				if (((IGetClickCoords)EditorManager.MainWindow).StartToolWaitForMouseClickCoord(Get2MouseClicksForTranslation, 2))
				{
					SetStateIsWaiting(true);
					EditorManager.MainWindow.Focus();
				}
			}
		}

		/// <summary>
		/// Get and store the two mouse ckicks 
		/// </summary>
		private void Get2MouseClicksForTranslation(object sender, EventArgs e)
		{
			// Other argument types are ignored. A cancelled result returns early and keeps any
			// click already stored.
			if (e is TransactionResultArgs)
			{
				var args = e as TransactionResultArgs;
				if (!args.OK) 
					return;
				var x = args.xWert.Value;
				var y = args.yWert.Value;
				if (_position1 == null)
				{
					_position1 = new Coordinate(x, y);
					return;
				}

				if (_position2 == null)
				{
					_position2 = new Coordinate(x, y);
					// calculate Translation
					var raster = currentEntity;
					// Example: a first click at (100,200) and a second at (130,190) give a delta
					// of (30,-10), which is added to the existing X and Y shifts.
					var delta_x = _position2.X - _position1.X;
					var delta_y = _position2.Y - _position1.Y;

					// do translation
					raster.X_Verschiebung = raster.X_Verschiebung + delta_x;
					// isWaiting is still true here, so the property changes from these two
					// assignments do not each trigger a render; the explicit call below renders
					// once.
					raster.Y_Verschiebung = raster.Y_Verschiebung + delta_y;                    
					_position1 = null;
					_position2 = null;

					//show raster
					SafeShowRegenraster();
					SetStateIsWaiting(false);
				}
			}
		}

		/// <summary>
		/// Set state as waiting/not waiting and the associated appearance of the buttons
		/// </summary>
		/// <param name="wait"></param>
		private void SetStateIsWaiting(bool wait)
		{
			// The waiting state drives the tooltip, the form cursor and the button's flat style
			// that marks the active mode.
			btn2ClickTranslation.Cursor = Cursors.Default;
			this.isWaiting = wait;
			if (wait)
			{
				toolTip1.SetToolTip(btn2ClickTranslation, Properties.Resources.Tooltip2ClickVerschiebungAbort);
				this.Cursor = Cursors.Cross;
				btn2ClickTranslation.FlatStyle = FlatStyle.Flat;
			}
			else
			{
				toolTip1.SetToolTip(btn2ClickTranslation, Properties.Resources.Tooltip2ClickVerschiebungDefault);
				this.Cursor = Cursors.Default;
				btn2ClickTranslation.FlatStyle = FlatStyle.Standard;
			}
		}

		/// <summary>
		/// Stop the action of getting and storing the two mouse clicks within view3D
		/// </summary>
		private void StopWaitingForCoords()
		{
			if (EditorManager.MainWindow == null)
				return;
			// Also reached when the form closes, so the main window stops delivering clicks to a
			// closed form and any half-collected clicks are cleared.
			EditorManager.MainWindow.StopToolWaitForMouseClickCoord();
			SetStateIsWaiting(false);
			_position1 = null;
			_position2 = null;
		}

		/// <summary>
		/// Stop waiting taking two mouse clicks within View3D after the closing of the form
		/// </summary>
		private void FrmRegenraster_FormClosed(object sender, FormClosedEventArgs e)
		{
			StopWaitingForCoords();
		}

		private async void btnAnimation_Click(object sender, EventArgs e)
		{
			try
			{
				if (!(currentEntity is RegenrasterDO regenraster))
				{
					return;
				}

				// Uses the same interval dialog as the image button, but the interval stays local,
				// so later edits do not replay the animation.
				var defaultInterval = TimeSpan.FromMinutes(regenraster.GetRepo().Interval);
				DateTime start;
				DateTime end;
				using (FrmIntervall frmIntervall = new FrmIntervall(regenraster.Beginn, regenraster.Ende, defaultInterval))
				{
					frmIntervall.Icon = Icon;
					if (frmIntervall.ShowDialog(this) != DialogResult.OK)
						return;
					start = frmIntervall.Start;
					end = frmIntervall.End;
				}

				await RegenrasterHelper.CreateRegenrasterAnimation(regenraster, start, end);

			}
			catch (Exception exception)
			{
				MessageBox.Show(this, string.Format(Properties.Resources.RasterbildNichtErzeugt, exception.Message));
			}
		}

		protected override void Dispose(bool disposing)
		{
			// The designer's components container is disposed only on explicit disposal before the
			// base cleanup.
			if (disposing && (components != null))
			{
				components.Dispose();
			}
			base.Dispose(disposing);
		}

		/// <summary>
		/// Builds the layout. Each EvdaniaUserControl binds to the entity property named in its
		/// DataMember, and only the repository-type control (evdaniaUserControl2) subscribes to a
		/// combo event.
		/// </summary>
		private void InitializeComponent()
		{
			System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(FrmRegenraster));
			this.ucNameKommentar = new UCNameKommentar();
			this.panel2 = new System.Windows.Forms.Panel();
			this.groupBox2 = new System.Windows.Forms.GroupBox();
			this.evdaniaUserControl2 = new Evdania.Gui.Forms.EvdaniaUserControl();
			this.btnSelect = new System.Windows.Forms.Button();
			this.ucVerzeichnispfad = new Evdania.Gui.Forms.EvdaniaUserControl();
			this.groupBox1 = new System.Windows.Forms.GroupBox();
			this.ucOffsetToUTC = new Evdania.Gui.Forms.EvdaniaUserControl();
			this.btn2ClickTranslation = new System.Windows.Forms.Button();
			this.btnGenBild = new System.Windows.Forms.Button();
			this.btnZellenUntersuchen = new System.Windows.Forms.Button();
			this.btnTranslation = new System.Windows.Forms.Button();
			this.btnCheck = new System.Windows.Forms.Button();
			this.ucYVerschiebung = new Evdania.Gui.Forms.EvdaniaUserControl();
			this.ucRadarstandort = new Evdania.Gui.Forms.EvdaniaUserControl();
			this.ucKoordinatenreferenzsystem = new Evdania.Gui.Forms.EvdaniaUserControl();
			this.ucXVerschiebung = new Evdania.Gui.Forms.EvdaniaUserControl();
			this.ucExtension = new Evdania.Gui.Forms.EvdaniaUserControl();
			this.ucEnde = new Evdania.Gui.Forms.EvdaniaUserControl();
			this.ucBeginn = new Evdania.Gui.Forms.EvdaniaUserControl();
			this.ucZellengroesse = new Evdania.Gui.Forms.EvdaniaUserControl();
			this.ucReihen = new Evdania.Gui.Forms.EvdaniaUserControl();
			this.ucSpalten = new Evdania.Gui.Forms.EvdaniaUserControl();
			this.ucBreite = new Evdania.Gui.Forms.EvdaniaUserControl();
			this.ucLaenge = new Evdania.Gui.Forms.EvdaniaUserControl();
			this.btnAnimation = new System.Windows.Forms.Button();
			((System.ComponentModel.ISupportInitialize)(this.bindingSource1)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.errorProvider1)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.warningProvider)).BeginInit();
			this.panel2.SuspendLayout();
			this.groupBox2.SuspendLayout();
			this.groupBox1.SuspendLayout();
			this.SuspendLayout();
			// 
			// ucNameKommentar
			// 
			resources.ApplyResources(this.ucNameKommentar, "ucNameKommentar");
			this.ucNameKommentar.Name = "ucNameKommentar";
			// 
			// panel2
			// 
			resources.ApplyResources(this.panel2, "panel2");
			this.panel2.Controls.Add(this.groupBox2);
			this.panel2.Controls.Add(this.groupBox1);
			this.panel2.Name = "panel2";
			// 
			// groupBox2
			// 
			this.groupBox2.Controls.Add(this.evdaniaUserControl2);
			this.groupBox2.Controls.Add(this.btnSelect);
			this.groupBox2.Controls.Add(this.ucVerzeichnispfad);
			resources.ApplyResources(this.groupBox2, "groupBox2");
			this.groupBox2.Name = "groupBox2";
			this.groupBox2.TabStop = false;
			// 
			// evdaniaUserControl2
			// 
			this.evdaniaUserControl2.DataMember = "RepoType";
			resources.ApplyResources(this.evdaniaUserControl2, "evdaniaUserControl2");
			this.evdaniaUserControl2.DisplayNameLabel = "RepoType";
			this.evdaniaUserControl2.FillComboWithChild = false;
			this.evdaniaUserControl2.GesamteBreite = false;
			this.evdaniaUserControl2.IndexDataControl = 3;
			this.evdaniaUserControl2.IstDateinameExport = false;
			this.evdaniaUserControl2.IstDateinameImport = false;
			this.evdaniaUserControl2.IstVerzeichnis = false;
			this.evdaniaUserControl2.Isy_DisplayMember = "WertBedeutung";
			this.evdaniaUserControl2.Isy_Nullable = true;
			this.evdaniaUserControl2.Isy_TypeName = null;
			this.evdaniaUserControl2.Isy_ValueMember = null;
			this.evdaniaUserControl2.KeineEinheit = false;
			this.evdaniaUserControl2.Multiline = false;
			this.evdaniaUserControl2.Name = "evdaniaUserControl2";
			this.evdaniaUserControl2.RefCombo_EntityInListCondition = null;
			this.evdaniaUserControl2.ReferenzAlsCombobox = false;
			this.evdaniaUserControl2.ReferenzAlsComboboxNullable = false;
			this.evdaniaUserControl2.ScrollbarsBeiTextfeld = System.Windows.Forms.ScrollBars.None;
			this.evdaniaUserControl2.StringAlsCombobox = false;
			this.evdaniaUserControl2.UseCompatibleTextRendering = false;
			this.evdaniaUserControl2.ComboSelectedIndexChanged += new Evdania.Gui.Forms.EvdaniaUserControl.CombSelectedIndexChangedEventHandler(this.evdaniaUserControl1_ComboSelectedIndexChanged);
			// 
			// btnSelect
			// 
			resources.ApplyResources(this.btnSelect, "btnSelect");
			this.btnSelect.Name = "btnSelect";
			this.btnSelect.UseVisualStyleBackColor = true;
			this.btnSelect.Click += new System.EventHandler(this.btnSelect_Click);
			// 
			// ucVerzeichnispfad
			// 
			this.ucVerzeichnispfad.DataMember = "Verzeichnispfad";
			resources.ApplyResources(this.ucVerzeichnispfad, "ucVerzeichnispfad");
			this.ucVerzeichnispfad.DisplayNameLabel = "Verzeichnispfad";
			this.ucVerzeichnispfad.FillComboWithChild = false;
			this.ucVerzeichnispfad.GesamteBreite = false;
			this.ucVerzeichnispfad.IndexDataControl = 2;
			this.ucVerzeichnispfad.IstDateinameExport = false;
			this.ucVerzeichnispfad.IstDateinameImport = false;
			this.ucVerzeichnispfad.IstVerzeichnis = false;
			this.ucVerzeichnispfad.Isy_DisplayMember = "WertBedeutung";
			this.ucVerzeichnispfad.Isy_Nullable = true;
			this.ucVerzeichnispfad.Isy_TypeName = null;
			this.ucVerzeichnispfad.Isy_ValueMember = null;
			this.ucVerzeichnispfad.KeineEinheit = false;
			this.ucVerzeichnispfad.Multiline = false;
			this.ucVerzeichnispfad.Name = "ucVerzeichnispfad";
			this.ucVerzeichnispfad.RefCombo_EntityInListCondition = null;
			this.ucVerzeichnispfad.ReferenzAlsCombobox = false;
			this.ucVerzeichnispfad.ReferenzAlsComboboxNullable = false;
			this.ucVerzeichnispfad.ScrollbarsBeiTextfeld = System.Windows.Forms.ScrollBars.None;
			this.ucVerzeichnispfad.StringAlsCombobox = false;
			this.ucVerzeichnispfad.UseCompatibleTextRendering = false;
			// 
			// groupBox1
			// 
			resources.ApplyResources(this.groupBox1, "groupBox1");
			this.groupBox1.Controls.Add(this.btnAnimation);
			this.groupBox1.Controls.Add(this.ucOffsetToUTC);
			this.groupBox1.Controls.Add(this.btn2ClickTranslation);
			this.groupBox1.Controls.Add(this.btnGenBild);
			this.groupBox1.Controls.Add(this.btnZellenUntersuchen);
			this.groupBox1.Controls.Add(this.btnTranslation);
			this.groupBox1.Controls.Add(this.btnCheck);
			this.groupBox1.Controls.Add(this.ucYVerschiebung);
			this.groupBox1.Controls.Add(this.ucRadarstandort);
			this.groupBox1.Controls.Add(this.ucKoordinatenreferenzsystem);
			this.groupBox1.Controls.Add(this.ucXVerschiebung);
			this.groupBox1.Controls.Add(this.ucExtension);
			this.groupBox1.Controls.Add(this.ucEnde);
			this.groupBox1.Controls.Add(this.ucBeginn);
			this.groupBox1.Controls.Add(this.ucZellengroesse);
			this.groupBox1.Controls.Add(this.ucReihen);
			this.groupBox1.Controls.Add(this.ucSpalten);
			this.groupBox1.Controls.Add(this.ucBreite);
			this.groupBox1.Controls.Add(this.ucLaenge);
			this.groupBox1.Name = "groupBox1";
			this.groupBox1.TabStop = false;
			// 
			// ucOffsetToUTC
			// 
			this.ucOffsetToUTC.ControlPosition = 110;
			this.ucOffsetToUTC.DataMember = "OffsetToUTCHHMM";
			resources.ApplyResources(this.ucOffsetToUTC, "ucOffsetToUTC");
			this.ucOffsetToUTC.DisplayNameLabel = "Offset zu UTC+00:00";
			this.ucOffsetToUTC.FillComboWithChild = false;
			this.ucOffsetToUTC.GesamteBreite = false;
			this.ucOffsetToUTC.IndexDataControl = 1;
			this.ucOffsetToUTC.IstDateinameExport = false;
			this.ucOffsetToUTC.IstDateinameImport = false;
			this.ucOffsetToUTC.IstVerzeichnis = false;
			this.ucOffsetToUTC.Isy_DisplayMember = "WertBedeutung";
			this.ucOffsetToUTC.Isy_Nullable = true;
			this.ucOffsetToUTC.Isy_TypeName = null;
			this.ucOffsetToUTC.Isy_ValueMember = null;
			this.ucOffsetToUTC.KeineEinheit = false;
			this.ucOffsetToUTC.Multiline = false;
			this.ucOffsetToUTC.Name = "ucOffsetToUTC";
			this.ucOffsetToUTC.RefCombo_EntityInListCondition = null;
			this.ucOffsetToUTC.ReferenzAlsCombobox = false;
			this.ucOffsetToUTC.ReferenzAlsComboboxNullable = false;
			this.ucOffsetToUTC.ScrollbarsBeiTextfeld = System.Windows.Forms.ScrollBars.None;
			this.ucOffsetToUTC.StringAlsCombobox = false;
			this.ucOffsetToUTC.UseCompatibleTextRendering = false;
			// 
			// btn2ClickTranslation
			// 
			this.btn2ClickTranslation.Image = Properties.Resources._2ClickTranslation_16x;
			resources.ApplyResources(this.btn2ClickTranslation, "btn2ClickTranslation");
			this.btn2ClickTranslation.Name = "btn2ClickTranslation";
			this.btn2ClickTranslation.UseVisualStyleBackColor = true;
			this.btn2ClickTranslation.Click += new System.EventHandler(this.btn2ClickTranslation_Click);
			// 
			// btnGenBild
			// 
			resources.ApplyResources(this.btnGenBild, "btnGenBild");
			this.btnGenBild.Name = "btnGenBild";
			this.btnGenBild.UseVisualStyleBackColor = true;
			this.btnGenBild.Click += new System.EventHandler(this.btnGenBild_Click);
			// 
			// btnZellenUntersuchen
			// 
			resources.ApplyResources(this.btnZellenUntersuchen, "btnZellenUntersuchen");
			this.btnZellenUntersuchen.Name = "btnZellenUntersuchen";
			this.btnZellenUntersuchen.UseVisualStyleBackColor = true;
			this.btnZellenUntersuchen.Click += new System.EventHandler(this.btnZellenUntersuchen_Click);
			// 
			// btnTranslation
			// 
			resources.ApplyResources(this.btnTranslation, "btnTranslation");
			this.btnTranslation.Name = "btnTranslation";
			this.btnTranslation.Tag = "DoSetEnable";
			this.btnTranslation.UseVisualStyleBackColor = true;
			this.btnTranslation.Click += new System.EventHandler(this.btnTranslation_Click);
			// 
			// btnCheck
			// 
			resources.ApplyResources(this.btnCheck, "btnCheck");
			this.btnCheck.Name = "btnCheck";
			this.btnCheck.UseVisualStyleBackColor = true;
			this.btnCheck.Click += new System.EventHandler(this.btnCheck_Click);
			// 
			// ucYVerschiebung
			// 
			this.ucYVerschiebung.ControlPosition = 110;
			this.ucYVerschiebung.DataMember = "Y_Verschiebung";
			resources.ApplyResources(this.ucYVerschiebung, "ucYVerschiebung");
			this.ucYVerschiebung.DisplayNameLabel = "Y-Verschiebung";
			this.ucYVerschiebung.FillComboWithChild = false;
			this.ucYVerschiebung.GesamteBreite = false;
			this.ucYVerschiebung.IndexDataControl = 1;
			this.ucYVerschiebung.IstDateinameExport = false;
			this.ucYVerschiebung.IstDateinameImport = false;
			this.ucYVerschiebung.IstVerzeichnis = false;
			this.ucYVerschiebung.Isy_DisplayMember = "WertBedeutung";
			this.ucYVerschiebung.Isy_Nullable = true;
			this.ucYVerschiebung.Isy_TypeName = null;
			this.ucYVerschiebung.Isy_ValueMember = null;
			this.ucYVerschiebung.KeineEinheit = false;
			this.ucYVerschiebung.Multiline = false;
			this.ucYVerschiebung.Name = "ucYVerschiebung";
			this.ucYVerschiebung.RefCombo_EntityInListCondition = null;
			this.ucYVerschiebung.ReferenzAlsCombobox = false;
			this.ucYVerschiebung.ReferenzAlsComboboxNullable = false;
			this.ucYVerschiebung.ScrollbarsBeiTextfeld = System.Windows.Forms.ScrollBars.None;
			this.ucYVerschiebung.StringAlsCombobox = false;
			this.ucYVerschiebung.UseCompatibleTextRendering = false;
			// 
			// ucRadarstandort
			// 
			this.ucRadarstandort.DataMember = "Radarstandort";
			resources.ApplyResources(this.ucRadarstandort, "ucRadarstandort");
			this.ucRadarstandort.DisplayNameLabel = "Radarstandort";
			this.ucRadarstandort.FillComboWithChild = false;
			this.ucRadarstandort.GesamteBreite = false;
			this.ucRadarstandort.IndexDataControl = 2;
			this.ucRadarstandort.IstDateinameExport = false;
			this.ucRadarstandort.IstDateinameImport = false;
			this.ucRadarstandort.IstVerzeichnis = false;
			this.ucRadarstandort.Isy_DisplayMember = "WertBedeutung";
			this.ucRadarstandort.Isy_Nullable = true;
			this.ucRadarstandort.Isy_TypeName = null;
			this.ucRadarstandort.Isy_ValueMember = null;
			this.ucRadarstandort.KeineEinheit = false;
			this.ucRadarstandort.Multiline = false;
			this.ucRadarstandort.Name = "ucRadarstandort";
			this.ucRadarstandort.RefCombo_EntityInListCondition = null;
			this.ucRadarstandort.ReferenzAlsCombobox = false;
			this.ucRadarstandort.ReferenzAlsComboboxNullable = false;
			this.ucRadarstandort.ScrollbarsBeiTextfeld = System.Windows.Forms.ScrollBars.None;
			this.ucRadarstandort.StringAlsCombobox = false;
			this.ucRadarstandort.UseCompatibleTextRendering = false;
			// 
			// ucKoordinatenreferenzsystem
			// 
			this.ucKoordinatenreferenzsystem.DataMember = "Koordinatenreferenzsystem";
			resources.ApplyResources(this.ucKoordinatenreferenzsystem, "ucKoordinatenreferenzsystem");
			this.ucKoordinatenreferenzsystem.DisplayNameLabel = "Koordinatenreferenzsystem";
			this.ucKoordinatenreferenzsystem.FillComboWithChild = false;
			this.ucKoordinatenreferenzsystem.GesamteBreite = false;
			this.ucKoordinatenreferenzsystem.IndexDataControl = 4;
			this.ucKoordinatenreferenzsystem.IstDateinameExport = false;
			this.ucKoordinatenreferenzsystem.IstDateinameImport = false;
			this.ucKoordinatenreferenzsystem.IstVerzeichnis = false;
			this.ucKoordinatenreferenzsystem.Isy_DisplayMember = "WertBedeutung";
			this.ucKoordinatenreferenzsystem.Isy_Nullable = true;
			this.ucKoordinatenreferenzsystem.Isy_TypeName = null;
			this.ucKoordinatenreferenzsystem.Isy_ValueMember = null;
			this.ucKoordinatenreferenzsystem.KeineEinheit = false;
			this.ucKoordinatenreferenzsystem.Multiline = false;
			this.ucKoordinatenreferenzsystem.Name = "ucKoordinatenreferenzsystem";
			this.ucKoordinatenreferenzsystem.RefCombo_EntityInListCondition = null;
			this.ucKoordinatenreferenzsystem.ReferenzAlsCombobox = false;
			this.ucKoordinatenreferenzsystem.ReferenzAlsComboboxNullable = false;
			this.ucKoordinatenreferenzsystem.ScrollbarsBeiTextfeld = System.Windows.Forms.ScrollBars.None;
			this.ucKoordinatenreferenzsystem.StringAlsCombobox = false;
			this.ucKoordinatenreferenzsystem.UseCompatibleTextRendering = false;
			// 
			// ucXVerschiebung
			// 
			this.ucXVerschiebung.ControlPosition = 110;
			this.ucXVerschiebung.DataMember = "X_Verschiebung";
			resources.ApplyResources(this.ucXVerschiebung, "ucXVerschiebung");
			this.ucXVerschiebung.DisplayNameLabel = "X-Verschiebung";
			this.ucXVerschiebung.FillComboWithChild = false;
			this.ucXVerschiebung.GesamteBreite = false;
			this.ucXVerschiebung.IndexDataControl = 1;
			this.ucXVerschiebung.IstDateinameExport = false;
			this.ucXVerschiebung.IstDateinameImport = false;
			this.ucXVerschiebung.IstVerzeichnis = false;
			this.ucXVerschiebung.Isy_DisplayMember = "WertBedeutung";
			this.ucXVerschiebung.Isy_Nullable = true;
			this.ucXVerschiebung.Isy_TypeName = null;
			this.ucXVerschiebung.Isy_ValueMember = null;
			this.ucXVerschiebung.KeineEinheit = false;
			this.ucXVerschiebung.Multiline = false;
			this.ucXVerschiebung.Name = "ucXVerschiebung";
			this.ucXVerschiebung.RefCombo_EntityInListCondition = null;
			this.ucXVerschiebung.ReferenzAlsCombobox = false;
			this.ucXVerschiebung.ReferenzAlsComboboxNullable = false;
			this.ucXVerschiebung.ScrollbarsBeiTextfeld = System.Windows.Forms.ScrollBars.None;
			this.ucXVerschiebung.StringAlsCombobox = false;
			this.ucXVerschiebung.UseCompatibleTextRendering = false;
			// 
			// ucExtension
			// 
			this.ucExtension.DataMember = "Extension";
			resources.ApplyResources(this.ucExtension, "ucExtension");
			this.ucExtension.DisplayNameLabel = "Erweiterung";
			this.ucExtension.FillComboWithChild = false;
			this.ucExtension.GesamteBreite = false;
			this.ucExtension.IndexDataControl = 3;
			this.ucExtension.IstDateinameExport = false;
			this.ucExtension.IstDateinameImport = false;
			this.ucExtension.IstVerzeichnis = false;
			this.ucExtension.Isy_DisplayMember = "WertBedeutung";
			this.ucExtension.Isy_Nullable = true;
			this.ucExtension.Isy_TypeName = null;
			this.ucExtension.Isy_ValueMember = null;
			this.ucExtension.KeineEinheit = false;
			this.ucExtension.Multiline = false;
			this.ucExtension.Name = "ucExtension";
			this.ucExtension.RefCombo_EntityInListCondition = null;
			this.ucExtension.ReferenzAlsCombobox = false;
			this.ucExtension.ReferenzAlsComboboxNullable = false;
			this.ucExtension.ScrollbarsBeiTextfeld = System.Windows.Forms.ScrollBars.None;
			this.ucExtension.StringAlsCombobox = false;
			this.ucExtension.UseCompatibleTextRendering = false;
			// 
			// ucEnde
			// 
			this.ucEnde.DataMember = "Ende";
			resources.ApplyResources(this.ucEnde, "ucEnde");
			this.ucEnde.DisplayNameLabel = "Ende";
			this.ucEnde.FillComboWithChild = false;
			this.ucEnde.GesamteBreite = false;
			this.ucEnde.IndexDataControl = 3;
			this.ucEnde.IstDateinameExport = false;
			this.ucEnde.IstDateinameImport = false;
			this.ucEnde.IstVerzeichnis = false;
			this.ucEnde.Isy_DisplayMember = "WertBedeutung";
			this.ucEnde.Isy_Nullable = true;
			this.ucEnde.Isy_TypeName = null;
			this.ucEnde.Isy_ValueMember = null;
			this.ucEnde.KeineEinheit = false;
			this.ucEnde.Multiline = false;
			this.ucEnde.Name = "ucEnde";
			this.ucEnde.RefCombo_EntityInListCondition = null;
			this.ucEnde.ReferenzAlsCombobox = false;
			this.ucEnde.ReferenzAlsComboboxNullable = false;
			this.ucEnde.ScrollbarsBeiTextfeld = System.Windows.Forms.ScrollBars.None;
			this.ucEnde.StringAlsCombobox = false;
			this.ucEnde.UseCompatibleTextRendering = false;
			// 
			// ucBeginn
			// 
			this.ucBeginn.DataMember = "Beginn";
			resources.ApplyResources(this.ucBeginn, "ucBeginn");
			this.ucBeginn.DisplayNameLabel = "Beginn";
			this.ucBeginn.FillComboWithChild = false;
			this.ucBeginn.GesamteBreite = false;
			this.ucBeginn.IndexDataControl = 3;
			this.ucBeginn.IstDateinameExport = false;
			this.ucBeginn.IstDateinameImport = false;
			this.ucBeginn.IstVerzeichnis = false;
			this.ucBeginn.Isy_DisplayMember = "WertBedeutung";
			this.ucBeginn.Isy_Nullable = true;
			this.ucBeginn.Isy_TypeName = null;
			this.ucBeginn.Isy_ValueMember = null;
			this.ucBeginn.KeineEinheit = false;
			this.ucBeginn.Multiline = false;
			this.ucBeginn.Name = "ucBeginn";
			this.ucBeginn.RefCombo_EntityInListCondition = null;
			this.ucBeginn.ReferenzAlsCombobox = false;
			this.ucBeginn.ReferenzAlsComboboxNullable = false;
			this.ucBeginn.ScrollbarsBeiTextfeld = System.Windows.Forms.ScrollBars.None;
			this.ucBeginn.StringAlsCombobox = false;
			this.ucBeginn.UseCompatibleTextRendering = false;
			// 
			// ucZellengroesse
			// 
			this.ucZellengroesse.DataMember = "Zellengroesse";
			resources.ApplyResources(this.ucZellengroesse, "ucZellengroesse");
			this.ucZellengroesse.DisplayNameLabel = "Zellengröße";
			this.ucZellengroesse.FillComboWithChild = false;
			this.ucZellengroesse.GesamteBreite = false;
			this.ucZellengroesse.IndexDataControl = 3;
			this.ucZellengroesse.IstDateinameExport = false;
			this.ucZellengroesse.IstDateinameImport = false;
			this.ucZellengroesse.IstVerzeichnis = false;
			this.ucZellengroesse.Isy_DisplayMember = "WertBedeutung";
			this.ucZellengroesse.Isy_Nullable = true;
			this.ucZellengroesse.Isy_TypeName = null;
			this.ucZellengroesse.Isy_ValueMember = null;
			this.ucZellengroesse.KeineEinheit = false;
			this.ucZellengroesse.Multiline = false;
			this.ucZellengroesse.Name = "ucZellengroesse";
			this.ucZellengroesse.RefCombo_EntityInListCondition = null;
			this.ucZellengroesse.ReferenzAlsCombobox = false;
			this.ucZellengroesse.ReferenzAlsComboboxNullable = false;
			this.ucZellengroesse.ScrollbarsBeiTextfeld = System.Windows.Forms.ScrollBars.None;
			this.ucZellengroesse.StringAlsCombobox = false;
			this.ucZellengroesse.UseCompatibleTextRendering = false;
			// 
			// ucReihen
			// 
			this.ucReihen.DataMember = "Reihen";
			resources.ApplyResources(this.ucReihen, "ucReihen");
			this.ucReihen.DisplayNameLabel = "Reihen";
			this.ucReihen.FillComboWithChild = false;
			this.ucReihen.GesamteBreite = false;
			this.ucReihen.IndexDataControl = 3;
			this.ucReihen.IstDateinameExport = false;
			this.ucReihen.IstDateinameImport = false;
			this.ucReihen.IstVerzeichnis = false;
			this.ucReihen.Isy_DisplayMember = "WertBedeutung";
			this.ucReihen.Isy_Nullable = true;
			this.ucReihen.Isy_TypeName = null;
			this.ucReihen.Isy_ValueMember = null;
			this.ucReihen.KeineEinheit = false;
			this.ucReihen.Multiline = false;
			this.ucReihen.Name = "ucReihen";
			this.ucReihen.RefCombo_EntityInListCondition = null;
			this.ucReihen.ReferenzAlsCombobox = false;
			this.ucReihen.ReferenzAlsComboboxNullable = false;
			this.ucReihen.ScrollbarsBeiTextfeld = System.Windows.Forms.ScrollBars.None;
			this.ucReihen.StringAlsCombobox = false;
			this.ucReihen.UseCompatibleTextRendering = false;
			// 
			// ucSpalten
			// 
			this.ucSpalten.DataMember = "Spalten";
			resources.ApplyResources(this.ucSpalten, "ucSpalten");
			this.ucSpalten.DisplayNameLabel = "Spalten";
			this.ucSpalten.FillComboWithChild = false;
			this.ucSpalten.GesamteBreite = false;
			this.ucSpalten.IndexDataControl = 3;
			this.ucSpalten.IstDateinameExport = false;
			this.ucSpalten.IstDateinameImport = false;
			this.ucSpalten.IstVerzeichnis = false;
			this.ucSpalten.Isy_DisplayMember = "WertBedeutung";
			this.ucSpalten.Isy_Nullable = true;
			this.ucSpalten.Isy_TypeName = null;
			this.ucSpalten.Isy_ValueMember = null;
			this.ucSpalten.KeineEinheit = false;
			this.ucSpalten.Multiline = false;
			this.ucSpalten.Name = "ucSpalten";
			this.ucSpalten.RefCombo_EntityInListCondition = null;
			this.ucSpalten.ReferenzAlsCombobox = false;
			this.ucSpalten.ReferenzAlsComboboxNullable = false;
			this.ucSpalten.ScrollbarsBeiTextfeld = System.Windows.Forms.ScrollBars.None;
			this.ucSpalten.StringAlsCombobox = false;
			this.ucSpalten.UseCompatibleTextRendering = false;
			// 
			// ucBreite
			// 
			this.ucBreite.DataMember = "Y_Koordinate";
			resources.ApplyResources(this.ucBreite, "ucBreite");
			this.ucBreite.DisplayNameLabel = "Y-Koordinate";
			this.ucBreite.FillComboWithChild = false;
			this.ucBreite.GesamteBreite = false;
			this.ucBreite.IndexDataControl = 3;
			this.ucBreite.IstDateinameExport = false;
			this.ucBreite.IstDateinameImport = false;
			this.ucBreite.IstVerzeichnis = false;
			this.ucBreite.Isy_DisplayMember = "WertBedeutung";
			this.ucBreite.Isy_Nullable = true;
			this.ucBreite.Isy_TypeName = null;
			this.ucBreite.Isy_ValueMember = null;
			this.ucBreite.KeineEinheit = false;
			this.ucBreite.Multiline = false;
			this.ucBreite.Name = "ucBreite";
			this.ucBreite.RefCombo_EntityInListCondition = null;
			this.ucBreite.ReferenzAlsCombobox = false;
			this.ucBreite.ReferenzAlsComboboxNullable = false;
			this.ucBreite.ScrollbarsBeiTextfeld = System.Windows.Forms.ScrollBars.None;
			this.ucBreite.StringAlsCombobox = false;
			this.ucBreite.UseCompatibleTextRendering = false;
			// 
			// ucLaenge
			// 
			this.ucLaenge.DataMember = "X_Koordinate";
			resources.ApplyResources(this.ucLaenge, "ucLaenge");
			this.ucLaenge.DisplayNameLabel = "X-Koordinate";
			this.ucLaenge.FillComboWithChild = false;
			this.ucLaenge.GesamteBreite = false;
			this.ucLaenge.IndexDataControl = 3;
			this.ucLaenge.IstDateinameExport = false;
			this.ucLaenge.IstDateinameImport = false;
			this.ucLaenge.IstVerzeichnis = false;
			this.ucLaenge.Isy_DisplayMember = "WertBedeutung";
			this.ucLaenge.Isy_Nullable = true;
			this.ucLaenge.Isy_TypeName = null;
			this.ucLaenge.Isy_ValueMember = null;
			this.ucLaenge.KeineEinheit = false;
			this.ucLaenge.Multiline = false;
			this.ucLaenge.Name = "ucLaenge";
			this.ucLaenge.RefCombo_EntityInListCondition = null;
			this.ucLaenge.ReferenzAlsCombobox = false;
			this.ucLaenge.ReferenzAlsComboboxNullable = false;
			this.ucLaenge.ScrollbarsBeiTextfeld = System.Windows.Forms.ScrollBars.None;
			this.ucLaenge.StringAlsCombobox = false;
			this.ucLaenge.UseCompatibleTextRendering = false;
			// 
			// btnAnimation
			// 
			resources.ApplyResources(this.btnAnimation, "btnAnimation");
			this.btnAnimation.Name = "btnAnimation";
			this.btnAnimation.UseVisualStyleBackColor = true;
			this.btnAnimation.Click += new System.EventHandler(this.btnAnimation_Click);
			// 
			// FrmRegenraster
			// 
			resources.ApplyResources(this, "$this");
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.None;
			this.Controls.Add(this.panel2);
			this.Controls.Add(this.ucNameKommentar);
			this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
			this.Name = "FrmRegenraster";
			this.Activated += new System.EventHandler(this.FrmRegenraster_Activated);
			this.FormClosed += new System.Windows.Forms.FormClosedEventHandler(this.FrmRegenraster_FormClosed);
			this.Load += new System.EventHandler(this.FrmRegenraster_Load);
			this.Controls.SetChildIndex(this.ucNameKommentar, 0);
			this.Controls.SetChildIndex(this.panel2, 0);
			((System.ComponentModel.ISupportInitialize)(this.bindingSource1)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.errorProvider1)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.warningProvider)).EndInit();
			this.panel2.ResumeLayout(false);
			this.groupBox2.ResumeLayout(false);
			this.groupBox1.ResumeLayout(false);
			this.ResumeLayout(false);
			this.PerformLayout();
		}
	}
}

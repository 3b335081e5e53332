// Missing from the first commit, written from its callers (056's object dialogs Object*DO/Frm*, which derive from
// it, and EditorManager, which opens them), the interface it serves (IFrmObjektDialog) and the texts of its
// resources, in the manner of FrmTabelledialog: the base form of the object dialogs, showing one object of a type
// at a time with a navigator through the objects of the type, the data bound controls of the derived dialog, the
// error and warning markers, and OK, cancel, undo and help.
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;
using System.Windows.Forms;
using Evdania.Business.Framework;
using Evdania.Extran.Data.DataObjects;
using Evdania.Gui.Controls;
using Evdania.Gui.Forms.Properties;

namespace Evdania.Gui.Forms
{
    public class FrmObjektdialog<Objekttyp> : Form, IFrmObjektDialog, IConfigurable where Objekttyp : BusinessEntity
    {
        protected IContainer components;
        protected BindingSource bindingSource1;
        protected BindingNavigator bindingNavigator1;
        protected ErrorProvider errorProvider1;
        protected ErrorProvider warningProvider;
        protected ToolTip toolTip1;
        protected Panel panelButtons;
        protected Button btnOK, btnCancel, btnUndo, btnHilfe;

        /// <summary>Whether the dialog offers to take back the changes (its undo button; 103's long-term window turns it off).</summary>
        protected bool isUndoAllowed { get => btnUndo.Visible; set => btnUndo.Visible = value; }
        protected ToolStripButton btnNeu, btnLoeschen;

        /// <summary>The object's error, shown under the data controls.</summary>
        protected ErrorProviderLabel errorProviderLabel1;

        /// <summary>The extensions of the type (name, display name) that the extension menu lists.</summary>
        protected Dictionary<string, string> mapExtensions = new Dictionary<string, string>();

        /// <summary>The editor's settings (the table dialogs are handed them; here their defaults unless set).</summary>
        protected EditorEinstellungen einstellg = new EditorEinstellungen();

        /// <summary>The named on/off options the editor manager sets on the dialog (IConfigurable); a name not set reads as false.</summary>
        private readonly Dictionary<string, bool> settings = new Dictionary<string, bool>();

        public bool GetSetting(string name)
        {
            return settings.TryGetValue(name, out bool value) && value;
        }

        public void SetSetting(string name, bool value)
        {
            settings[name] = value;
        }

        /// <summary>The navigator's menu of the extensions.</summary>
        protected ToolStripDropDownButton DropDownErweiterungen;

        /// <summary>The object shown.</summary>
        protected Objekttyp currentEntity;
        /// <summary>The object shown before the current one (the derived dialogs save their lists into it).</summary>
        protected Objekttyp lastEntity;
        /// <summary>Told of the object shown (the net view's handler of pending changes, e.g. moved nodes); set by the derived dialog's Init.</summary>
        protected IEntityPendingChangeEventHandling _EntityPendingChangedEventHandling;

        protected INetzansichtOwner netzansichtOwner;

        /// <summary>Which objects of the type the navigator offers (all when null).</summary>
        public Func<Objekttyp, bool> funcBedingung;

        /// <summary>Sets up an object the dialog creates (its values before it is shown).</summary>
        public Func<Objekttyp, bool> funcInitialize;

        private EvdaniaSystem _extranSystem;
        private bool _initLaeuft;
        private bool _zurueck;
        private bool _waitingForNetzansichtKoord;
        private readonly List<string> _userInteractions = new List<string>();
        private readonly Dictionary<string, bool> _extensions = new Dictionary<string, bool>();
        /// <summary>The object last made with "Element erstellen" (cancel removes it).</summary>
        private Objekttyp _neuesObjekt;

        public FrmObjektdialog()
        {
            components = new Container();
            bindingSource1 = new BindingSource(components);
            errorProvider1 = new ErrorProvider(components) { ContainerControl = this, BlinkStyle = ErrorBlinkStyle.NeverBlink };
            warningProvider = new ErrorProvider(components) { ContainerControl = this, BlinkStyle = ErrorBlinkStyle.NeverBlink };
            toolTip1 = new ToolTip(components);

            btnNeu = new ToolStripButton(Resources.ObjektdialogElementErstellen) { Name = "btnNeu" };
            btnLoeschen = new ToolStripButton(Resources.ObjektdialogElementLoeschen) { Name = "btnLoeschen" };
            bindingNavigator1 = new BindingNavigator(true) { Name = "bindingNavigator1", Dock = DockStyle.Top, BindingSource = bindingSource1 };
            // The navigator's own add and delete items are replaced by the dialog's, which create and delete objects
            // in the system.
            bindingNavigator1.AddNewItem.Visible = false;
            bindingNavigator1.DeleteItem.Visible = false;
            bindingNavigator1.AddNewItem = null;
            bindingNavigator1.DeleteItem = null;
            bindingNavigator1.Items.Add(btnNeu);
            bindingNavigator1.Items.Add(btnLoeschen);
            DropDownErweiterungen = new ToolStripDropDownButton("Erweiterungen") { Name = "dropDownErweiterungen", Visible = false };
            bindingNavigator1.Items.Add(DropDownErweiterungen);
            bindingNavigator1.Items.Add(CreateDropDownChangeType());
            errorProviderLabel1 = new ErrorProviderLabel(errorProvider1) { Name = "errorProviderLabel1", Dock = DockStyle.Bottom, Height = 20, AutoEllipsis = true };
            // The error line spans the window: its icon goes inside its right end (beside it, it lay outside the window).
            errorProvider1.SetIconPadding(errorProviderLabel1, -20);
            btnNeu.Click += btnNeu_Click;
            btnLoeschen.Click += btnLoeschen_Click;

            btnOK = new Button { Name = "btnOK", Text = "OK", DialogResult = DialogResult.None };
            btnCancel = new Button { Name = "btnCancel", Text = "Abbrechen" };
            btnUndo = new Button { Name = "btnUndo", Text = "Rückgängig" };
            btnHilfe = new Button { Name = "btnHilfe", Text = "Hilfe" };
            btnOK.Click += (s, e) => btnOK_Click(s, e);
            btnCancel.Click += (s, e) => btnCancel_Click(s, e);
            btnUndo.Click += (s, e) => btnUndo_Click(s, e);
            btnHilfe.Click += (s, e) => ShowHelp();
            panelButtons = new FlowLayoutPanel { Name = "panelButtons", Dock = DockStyle.Bottom, Height = 32, FlowDirection = FlowDirection.RightToLeft };
            panelButtons.Controls.AddRange(new Control[] { btnHilfe, btnUndo, btnCancel, btnOK });

            Controls.Add(errorProviderLabel1);
            Controls.Add(panelButtons);
            Controls.Add(bindingNavigator1);
            AcceptButton = btnOK;
            CancelButton = btnCancel;
            // Wide enough for the four buttons in one row: the panel would wrap OK into a second row, out of sight.
            MinimumSize = new System.Drawing.Size(360, 0);
            KeyPreview = true;
            bindingSource1.PositionChanged += bindingSource1_PositionChanged;
            Load += (s, e) => FrmObjektdialog_Load(s, e);
        }

        #region IFrmObjektDialog

        /// <summary>Datenbankprofil des aktuell ausgewählten Systems</summary>
        public EvdaniaSystem ExtranSystem
        {
            get => _extranSystem;
            set => _extranSystem = value;
        }

        public IObjektDialogCustomActions CustomActions { get; set; }

        /// <summary>The tab control of the derived dialog (null when it has none).</summary>
        public virtual TabControl MainTab => Controls.OfType<TabControl>().FirstOrDefault();

        public virtual void InitDialogWithObject(object entity, EvdaniaSystem ExtranSystem, INetzansichtOwner netzansichtOwner)
        {
            InitDialog(entity as Objekttyp, ExtranSystem, netzansichtOwner);
        }

        /// <summary>
        /// Shows the object in the dialog: the navigator holds the objects of the type that meet
        /// <see cref="funcBedingung"/>, positioned at the object; without an object the first is shown.
        /// </summary>
        public virtual void InitDialog(Objekttyp entity, EvdaniaSystem extranSystem, INetzansichtOwner owner)
        {
            _initLaeuft = true;
            try
            {
                ExtranSystem = extranSystem;
                if (owner != null)
                {
                    netzansichtOwner = owner;
                }
                bindingSource1.DataSource = liste = GetListe();
                Objekttyp typObjekt = entity ?? bindingSource1.Current as Objekttyp;
                // The dialogs' Init reads the object to show (FrmZeitmuster hands it to its factor lists).
                currentEntity = typObjekt;
                mapExtensions = typObjekt?.GetExtensionMap(extranSystem != null && extranSystem.IsGips) ?? new Dictionary<string, string>();
                BindControls(this);
                Init();
                int pos = entity == null ? -1 : bindingSource1.IndexOf(entity);
                if (pos >= 0)
                {
                    bindingSource1.Position = pos;
                }
                SetCurrentEntity(bindingSource1.Current as Objekttyp);
            }
            finally
            {
                _initLaeuft = false;
            }
        }

        public BusinessEntity GetCurrentEntity()
        {
            return currentEntity;
        }

        public virtual void ShowHelp()
        {
        }

        public void SetNetzansichtOwner(INetzansichtOwner netzansichtOwner)
        {
            this.netzansichtOwner = netzansichtOwner;
        }

        public void SetStateIsWaitingForNetzansichtKoord(bool isWaiting)
        {
            _waitingForNetzansichtKoord = isWaiting;
        }

        /// <summary>
        /// The dialog can close unless it waits for a click in the network view, a user interaction runs or the object
        /// shown has no name.
        /// </summary>
        public bool CanClose()
        {
            return !_waitingForNetzansichtKoord && _userInteractions.Count == 0 && (currentEntity == null || !string.IsNullOrWhiteSpace(currentEntity.Name));
        }

        public void CloseDialog()
        {
            Close();
        }

        public void UserInteractionStarted(string actionDescription)
        {
            _userInteractions.Add(actionDescription);
        }

        public void UserInteractionEnded(string actionDescription)
        {
            _userInteractions.Remove(actionDescription);
        }

        public virtual void AdaptForFogPro()
        {
        }

        #endregion

        /// <summary>The objects of the type in the system, those of <see cref="funcBedingung"/> when it is set.</summary>
        protected virtual List<Objekttyp> GetListe()
        {
            if (ExtranSystem == null)
            {
                return new List<Objekttyp>();
            }
            IEnumerable<Objekttyp> liste = ExtranSystem.GetList<Objekttyp>();
            if (funcBedingung != null)
            {
                liste = liste.Where(funcBedingung);
            }
            return liste.ToList();
        }

        /// <summary>
        /// Binds the data controls of the dialog (EvdaniaUserControl and the other IEvdaniaUserControl, such as the list
        /// grids and property panels) to the object shown.
        /// </summary>
        protected void BindControls(Control parent)
        {
            foreach (Control c in parent.Controls)
            {
                if (c is EvdaniaUserControl uc)
                {
                    uc.SetDataBinding(bindingSource1, typeof(Objekttyp), toolTip1, errorProvider1, warningProvider);
                }
                else
                {
                    (c as IEvdaniaUserControl)?.SetDataBinding(bindingSource1, typeof(Objekttyp), toolTip1, errorProvider1, warningProvider);
                    BindControls(c);
                }
            }
        }

        /// <summary>Called once the objects are bound, before the first object is shown.</summary>
        protected virtual void Init()
        {
        }

        protected virtual void FrmObjektdialog_Load(object sender, EventArgs e)
        {
            if (bindingSource1.DataSource == null && ExtranSystem != null)
            {
                InitDialog(null, ExtranSystem, netzansichtOwner);
            }
            EnableUserControls(currentEntity != null);
        }

        private void bindingSource1_PositionChanged(object sender, EventArgs e)
        {
            // Not before the objects are bound: a derived designer's bindingSource1.EndInit moves it while the
            // dialog is still being built.
            if (!_initLaeuft && bindingSource1.DataSource != null && !_zurueck)
            {
                // An object whose name is empty or taken is not left, as OK does not take it: the dialog goes back to it.
                if (currentEntity != null && !ReferenceEquals(currentEntity, bindingSource1.Current) && bindingSource1.IndexOf(currentEntity) >= 0 && !CheckEntityName())
                {
                    _zurueck = true;
                    bindingSource1.Position = bindingSource1.IndexOf(currentEntity);
                    _zurueck = false;
                    return;
                }
                SetCurrentEntity(bindingSource1.Current as Objekttyp);
            }
        }

        private void SetCurrentEntity(Objekttyp entity)
        {
            if (currentEntity != null)
            {
                currentEntity.PropertyChanged -= entity_PropertyChanged;
                _EntityPendingChangedEventHandling?.RemoveEntityChangePending(this, currentEntity);
            }
            lastEntity = currentEntity;
            currentEntity = entity;
            if (currentEntity != null)
            {
                currentEntity.PropertyChanged += entity_PropertyChanged;
                _EntityPendingChangedEventHandling?.AddEntityChangePending(this, currentEntity);
                Text = string.Format(Resources.Objektdialog, currentEntity.Name);
            }
            bool bSetLastPosition = false;
            OnDataSourcePositionChanged(ref bSetLastPosition);
            if (bSetLastPosition && bindingSource1.Count > 0)
            {
                bindingSource1.Position = bindingSource1.Count - 1;
            }
            EnableUserControls(currentEntity != null);
            ValidateCurrentEntity();
        }

        /// <summary>The handler of the object's changes (the derived dialogs add it to further objects they show); the
        /// object is validated again after each change (its errors on the error line, the derived dialogs' buttons).</summary>
        protected void entity_PropertyChanged(object sender, PropertyChangedEventArgs e)
        {
            OnEntityPropertyChanged(sender, e);
            ValidateCurrentEntity();
        }

        /// <summary>After another object is shown; <paramref name="bSetLastPosition"/> moves to the last object.</summary>
        protected virtual void OnDataSourcePositionChanged(ref bool bSetLastPosition)
        {
        }

        /// <summary>After a value of the object shown changed.</summary>
        protected virtual void OnEntityPropertyChanged(object sender, PropertyChangedEventArgs e)
        {
        }

        /// <summary>Enables or disables the data controls (no object, read-only object).</summary>
        protected virtual void EnableUserControls(bool bEnable)
        {
            foreach (Control c in Controls)
            {
                if (c != bindingNavigator1 && c != panelButtons)
                {
                    c.Enabled = bEnable;
                }
            }
        }

        /// <summary>Shows or hides the extension with the name.</summary>
        protected virtual void ShowExtension(string name, bool OnOff)
        {
            _extensions[name] = OnOff;
        }

        /// <summary>Whether the extensions are shown: the user's setting "Erweiterungen einblenden".</summary>
        protected bool GetDoShowExtensions()
        {
            return einstellg?.Eingaben != null && einstellg.Eingaben.ErweiterungenEinblenden;
        }

        /// <summary>Builds the extension menu from <see cref="mapExtensions"/>: an entry per extension, checked
        /// while it is shown; checking one shows it.</summary>
        protected void BuildExtensionMenue()
        {
            DropDownErweiterungen.DropDownItems.Clear();
            foreach (KeyValuePair<string, string> ext in mapExtensions)
            {
                ToolStripMenuItem item = new ToolStripMenuItem(ext.Value) { Name = ext.Key + "_toolstripitem", Tag = ext.Key, CheckOnClick = true };
                item.Checked = _extensions.TryGetValue(ext.Key, out bool shown) && shown;
                item.CheckedChanged += (s, e) => ShowExtension((string)item.Tag, item.Checked);
                DropDownErweiterungen.DropDownItems.Add(item);
            }
            DropDownErweiterungen.Visible = mapExtensions.Count > 0;
        }

        /// <summary>
        /// Checks the name of the object shown (or the name given): it must not be empty nor be the name of another
        /// object of the type; else the dialog says so and the result is false.
        /// </summary>
        public virtual bool CheckEntityName(string name = null)
        {
            if (currentEntity == null)
            {
                return false;
            }
            name = name ?? currentEntity.Name;
            if (string.IsNullOrWhiteSpace(name))
            {
                MessageBox.Show(this, Resources.BitteNamenEingeben, Text, MessageBoxButtons.OK, MessageBoxIcon.Warning);
                return false;
            }
            if (ExtranSystem != null
                && ExtranSystem.GetList<Objekttyp>(e => !ReferenceEquals(e, currentEntity) && e.Name == name).Count > 0)
            {
                MessageBox.Show(this, string.Format(Resources.NichtEindeutigerNameInDieserTabelle, name), Text,
                    MessageBoxButtons.OK, MessageBoxIcon.Warning);
                return false;
            }
            return true;
        }

        /// <summary>Validates the object shown again and shows its errors (none without an object).</summary>
        public virtual void ValidateCurrentEntity()
        {
            currentEntity?.ReValidate();
            string fehler = currentEntity?.Error;
            errorProviderLabel1.Meldung = string.IsNullOrEmpty(fehler) ? null : fehler;
            // The line shows the errors as its text, one after another: Mono draws the provider's icon behind the line.
            errorProviderLabel1.Text = fehler?.Replace("\n", "   ");
        }

        /// <summary>Takes the values of the object and closes; an empty or taken name is refused and the dialog stays open.</summary>
        protected virtual void btnOK_Click(object sender, EventArgs e)
        {
            Validate();
            bindingSource1.EndEdit();
            if (currentEntity != null && !CheckEntityName())
            {
                return;
            }
            if (currentEntity != null)
            {
                currentEntity.Validate();
                currentEntity.Accept();
            }
            OnCloseClicked();
            DialogResult = DialogResult.OK;
            Close();
        }

        /// <summary>Called when the dialog is closed with OK, after the object took its values.</summary>
        protected virtual void OnCloseClicked()
        {
        }

        /// <summary>Takes back the changes of the object shown and closes; an object made with "Element erstellen" and
        /// shown is removed instead (as the editor's WPF object dialog does).</summary>
        protected virtual void btnCancel_Click(object sender, EventArgs e)
        {
            bindingSource1.CancelEdit();
            if (currentEntity != null && ReferenceEquals(currentEntity, _neuesObjekt))
            {
                ExtranSystem?.Delete(currentEntity);
            }
            else
            {
                currentEntity?.Undo();
            }
            DialogResult = DialogResult.Cancel;
            Close();
        }

        /// <summary>Takes back the changes of the object shown.</summary>
        protected virtual void btnUndo_Click(object sender, EventArgs e)
        {
            bindingSource1.CancelEdit();
            currentEntity?.Undo();
            bindingSource1.ResetCurrentItem();
        }

        /// <summary>Creates an object of the type, set up by <see cref="funcInitialize"/>, and shows it; not while the name of
        /// the object shown is refused (<see cref="CheckEntityName"/>).</summary>
        protected virtual void btnNeu_Click(object sender, EventArgs e)
        {
            if (ExtranSystem == null || currentEntity != null && !CheckEntityName())
            {
                return;
            }
            Objekttyp neu = ExtranSystem.CreateEntity<Objekttyp>();
            funcInitialize?.Invoke(neu);
            bool erstesObjekt = bindingSource1.Count == 0;
            _neuesObjekt = neu;
            bindingSource1.Add(neu);
            bindingSource1.Position = bindingSource1.IndexOf(neu);
            // Mono's BindingSource raises no CurrentChanged for the first item of an empty list: a reset tells the
            // fields bound to it (they enable their editors and take their values for it).
            if (erstesObjekt)
            {
                bindingSource1.ResetBindings(false);
            }
            OnItemAdded();
        }

        /// <summary>Called after a new object was created and is shown.</summary>
        protected virtual void OnItemAdded()
        {
        }

        /// <summary>Asked before the object at the index is deleted; setting cancel keeps it.</summary>
        public virtual void FrmObjektdialog_RemovingItem(object sender, int index, ref bool cancel)
        {
        }

        /// <summary>Deletes the object shown after asking.</summary>
        protected virtual void btnLoeschen_Click(object sender, EventArgs e)
        {
            if (currentEntity == null || ExtranSystem == null)
            {
                return;
            }
            bool cancel = false;
            FrmObjektdialog_RemovingItem(this, bindingSource1.Position, ref cancel);
            if (cancel)
            {
                return;
            }
            if (MessageBox.Show(this, Resources.ObjektdialogElementLoeschen + ": " + currentEntity.Name + "?", Text,
                    MessageBoxButtons.YesNo, MessageBoxIcon.Question) == DialogResult.Yes)
            {
                Objekttyp alt = currentEntity;
                bindingSource1.Remove(alt);
                ExtranSystem.Delete(alt);
                // The navigator shows the next object without moving its position (no PositionChanged): the dialog
                // shows it too.
                if (ReferenceEquals(currentEntity, alt))
                {
                    SetCurrentEntity(bindingSource1.Current as Objekttyp);
                }
                // The last object gone, the title names none.
                if (currentEntity == null)
                {
                    Text = string.Format(Resources.Objektdialog, "").TrimEnd();
                }
            }
        }

        /// <summary>After the dialog that copies objects of the type closed (the derived dialogs refresh their lists).</summary>
        protected virtual void CopyDialog_FormClosing(object sender, FormClosingEventArgs e)
        {
        }

        /// <summary>The objects the navigator offers (<see cref="GetListe"/> when the dialog was initialised).</summary>
        protected List<Objekttyp> liste = new List<Objekttyp>();

        /// <summary>The name under which the dialog keeps its settings (null: none).</summary>
        protected string SettingsKey { get; set; }

        /// <summary>True while objects are imported into the type (their deletions are not the user's).</summary>
        protected bool importLaeuft;

        /// <summary>Removes (true) or adds again (false) the dialog's handler of the object's changes, so that a value
        /// the dialog sets itself is not handled as a change of the user.</summary>
        protected void AddRemoveEntityPropertyChangeEventHandler(Objekttyp entity, bool remove)
        {
            if (entity == null)
            {
                return;
            }
            entity.PropertyChanged -= entity_PropertyChanged;
            if (!remove)
            {
                entity.PropertyChanged += entity_PropertyChanged;
            }
        }

        private ToolStripButton _btnShowTabelle;
        /// <summary>The navigator's button that opens the table of the objects of the type.</summary>
        protected ToolStripButton btnShowTabelle
        {
            get
            {
                if (_btnShowTabelle == null)
                {
                    _btnShowTabelle = new ToolStripButton("Tabelle") { Name = "btnShowTabelle" };
                    _btnShowTabelle.Click += (s, e) => FrmTabelledialogGeneric.CreateDialog(typeof(Objekttyp).Name, ExtranSystem, Text, null, null, null, null)?.Show(this);
                    bindingNavigator1.Items.Add(_btnShowTabelle);
                }
                return _btnShowTabelle;
            }
        }

        private ToolStripButton _btnNotiz;
        /// <summary>Whether the navigator offers a note on the object shown (a note has none).</summary>
        protected bool CanCreateNotiz
        {
            get => _btnNotiz != null && _btnNotiz.Visible;
            set
            {
                if (_btnNotiz == null)
                {
                    _btnNotiz = new ToolStripButton("Notiz") { Name = "btnNotiz" };
                    _btnNotiz.Click += (s, e) =>
                    {
                        if (ExtranSystem == null || !(currentEntity is EvdaniaObjektDO objekt))
                        {
                            return;
                        }
                        NotizDO notiz = ExtranSystem.CreateEntity<NotizDO>();
                        notiz.ElementRef = objekt;
                        notiz.ShowModalDialog();
                    };
                    bindingNavigator1.Items.Add(_btnNotiz);
                }
                _btnNotiz.Visible = value;
            }
        }

        /// <summary>
        /// The navigator's menu of the kinds the object shown can be changed to (named "btnDropDownChangeType"; shown once
        /// the derived dialog fills it): an item whose Tag is the object's own type name changes a parcel between its kinds
        /// (single areas, degree of imperviousness), after asking.
        /// </summary>
        private ToolStripDropDownButton CreateDropDownChangeType()
        {
            var dropDown = new ToolStripDropDownButton("Typ") { Name = "btnDropDownChangeType", Visible = false };
            dropDown.DropDown.ItemAdded += (s, e) => dropDown.Visible = true;
            dropDown.DropDownItemClicked += (s, e) =>
            {
                if (currentEntity is FlurstueckDO flurstueck && e.ClickedItem.Tag as string == nameof(FlurstueckDO)
                    && MessageBox.Show(this, string.Format(Resources.FrageFrmObjektdialogChangeType, e.ClickedItem.Text), Text,
                        MessageBoxButtons.OKCancel, MessageBoxIcon.Question) == DialogResult.OK)
                {
                    flurstueck.ConvertFlurstueckType();
                    SetCurrentEntity(currentEntity);
                }
            };
            return dropDown;
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing)
            {
                if (currentEntity != null)
                {
                    currentEntity.PropertyChanged -= entity_PropertyChanged;
                    _EntityPendingChangedEventHandling?.RemoveEntityChangePending(this, currentEntity);
                }
                components?.Dispose();
            }
            base.Dispose(disposing);
        }
    }
}

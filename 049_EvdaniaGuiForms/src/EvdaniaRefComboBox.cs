using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Drawing.Design;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using Evdania.Business.Framework;
using Evdania.Extran.Data.DataObjects;
using Evdania.IO.Logger;

namespace Evdania.Gui.Forms;

/// <summary>
/// Evdania-spezifische ComboBox,
/// über welche man Objekte per Determinante auswählen kann
/// </summary>
public class EvdaniaRefComboBox : ComboBox, IManagedEvdaniaControl
{
  /// <summary>
  /// Der EvdaniaControlManager, der sich um alle GUI-Standardbelange kümmert
  /// </summary>
  public EvdaniaControlManager Manager
  {
    get { return manager; }
  }

#region eigene Variablen (für die editierbare ComboBox)
  /// <summary>
  /// Set only in Init; every handler below reads it without a null check, so Init must run before
  /// the control is validated, dropped down or repopulated.
  /// </summary>
  private BindingSource MyDataSource;//das aktuelle DataSource
  private EvdaniaControlManager manager;

  //zur Realisierung selbst (display-)editierbarer Comboboxen
  private List<IBusinessEntity> liste; //Liste aller editierbaren Strings

  private bool bSetToolTip;
#endregion

  /// <summary>
  /// The manager is created first because Init, the validation hooks and the tooltip all read their
  /// settings from it.
  /// </summary>
  public EvdaniaRefComboBox()
  {
    manager = new EvdaniaControlManager(this);
  }

  /// <summary>
  /// hiermit kann man die Combo-Einträge übersteuern oder auch 'erweitern/ergänzen'
  /// </summary>
  public Func<IBusinessEntity, bool> EntityInListCondition { 
    get
    { 
      return aEntityInListCondition; 
    }
    set 
    {
      // Assigning a filter rebuilds the list at once with force, so the new condition replaces any
      // list filled earlier.
      aEntityInListCondition = value;
      FillCombo(true);
    }
  }
  private Func<IBusinessEntity, bool> aEntityInListCondition;

  /// <summary>
  /// Soll die Referenz via Combobox nullable sein? 
  /// </summary>
  public bool ReferenzAlsComboboxNullable { get; set; }
	
  public string PrefixControlName { 
    get
    { 
      return _PrefixControlName;
    }
  }
  private static string _PrefixControlName = "irefcbo";
	
  /// <summary>
  /// der Komponenten-Name aus dem Evdania Plugin Codestrom-Designer, der die aktuelle Forklaris-Methode im Dynamic-Forklaris-Script referenziert.
  /// Mit diesem Namen kann man sich aber auch im eigenen Forklarisquelltext auf diese Komponente referenzieren.
  /// </summary>
  [Editor(typeof(NameEvdaniaComponentEditor), typeof(UITypeEditor))]
  public string NameEvdaniaComponent { 
    get
    { 
      return _nameEvdaniaCompontent;
    }
    set
    {
      _nameEvdaniaCompontent = value;
    }
  }
  private string _nameEvdaniaCompontent;
	
  /// <summary>
  /// diese Methode wird aufgerufen, wenn das Control validiert werden soll
  /// das ist dann der Fall, wenn das Control den Fokus verliert
  /// </summary>
  /// <param name="e">CancelEventArgs</param>
  internal void InternalValidating(CancelEventArgs e)
  {
    // Before Init there is no binding source, so validation does nothing.
    if (MyDataSource == null)
      return;
    try
    {
      // Commits the pending edit so the entity is validated with the value just chosen; a failing
      // commit is swallowed and validation still runs on the current state.
      MyDataSource.EndEdit();
    }
    catch
    {
      ;
    }
    //validieren der Attribute der MyEntity, die an dieses Control gebunden sind
    BusinessEntity aEntity = MyDataSource.Current as BusinessEntity;
    if (aEntity == null)
      return;
    aEntity.Validate();
    manager.SetError();
  } //InternalValidating

  /// <summary>
  /// diese Methode wird aufgerufen, wenn das Control validiert wurde.
  /// Das ist größtenteils ein Abbild der Methode Control.OnValidated UND
  /// sie wird direkt nach dem aktuellen Ereignis (validate) aufgerufen.
  /// </summary>
  internal void InternalValidated(EventArgs e)
  {
    //darstellen der Fehlermeldung im Errorprovider
    manager.SetError();
  }

  protected override void OnValidating(CancelEventArgs e)
  {
    // Entity validation runs before the base event, so handlers of Validating already see the
    // error state set by SetError.
    InternalValidating(e);
    base.OnValidating(e);
  } //OnValidating

  protected override void OnValidated(EventArgs e)
  {
    base.OnValidated(e);
    // The base Validated event fires first, then the error provider is refreshed.
    InternalValidated(e);
  }

  /// <summary>
  /// wird nach der OnTextChanged-Methode des Control aufgerufen
  /// zur Realisierung der ToolTip-Darstellung: ToolTips werden dann angezeigt,
  /// wenn der Text nicht mehr komplett angezeigt wird.
  /// </summary>
  /// <param name="e">EventArgs</param>
  protected override void OnTextChanged(EventArgs e)
  {
    // The tooltip follows the text only when DropDownWidthAnpassen found an entry wider than the
    // box.
    if (bSetToolTip)
    {
      manager.tooltip.SetToolTip(this, Text);
    }
    base.OnTextChanged(e);
  }//OnTextChanged

  /// <summary>
  /// entfärbt die Combobox und löst die Verknüpfung zu einem Anwendungsobjekt
  /// </summary>
  public void SetNull()
  {
    // Dropping the binding context before clearing the bindings detaches the control from its
    // source before the data source is removed.
    BindingContext = null;
    DataBindings.Clear();
    DataSource = null;
  }

  /// <summary>
  /// Wird die ComboBox für die Referenzen auch mit Objekten aus Kindklassen gefüllt? (z.B. bei Sonderprofilen)
  /// </summary>
  [Description("Wird die ComboBox für die Referenzen auch mit Objekten aus Kindklassen gefüllt? (z.B. bei Sonderprofilen)")]
  public bool FillComboWithChild
  {
    get
    {
      return m_FillComboWithChild;
    }
    set
    {
      m_FillComboWithChild = value;
    }
  }
  private bool m_FillComboWithChild = false;

  /// <summary>
  /// Event-Routine für den Fall, dass der Inhalt des datenbindenden Controls geändert wurde.
  /// </summary>
  /// <param name="sender">Event-Auslöser</param>
  /// <param name="e">Event-Argumente</param>
  private void DataSource_PositionChanged(object sender, EventArgs e)
  {
    // While no list is loaded, only the current value is shown; once FillCombo has loaded the
    // list, the binding itself selects the entry.
    if (MyDataSource.Current != null)
      if ((liste == null || liste.Count == 0) && DataSource == null)
        SingleValueEintragen();
  }

  /// <summary>
  /// Trägt einen Singleton-Wert ein
  /// Grundsätzlich dient diese Routine dazu, die Validierungsfehler zu unterdrücken,
  /// die eigentlich dadurch entstehen, dass die cbo sein muss, dabei aber nicht darauf
  /// Einfluss ausübt, was in ihr erscheint.
  /// Die eigentliche Datenbindung mit den Listenelementen scheint Versucht den Wert der
  /// aktuellen Eigenschaft (SelectedValue) erst einmal per binding in die cbo "hinein zu kopieren".
  /// </summary>
  private void SingleValueEintragen()
  {
    // The combo then holds only the current reference's text, which lets a required field pass
    // validation without loading the full list.
    base.Items.Clear();
    // Assumes Current is a BusinessEntity; any other object makes this throw.
    object o = (MyDataSource.Current as BusinessEntity)
      .GetPropertyValue(manager.property);
    if (o != null)
    {
      //Datenzeilen
      base.Items.Add(o.ToString());
      //Edit-Zeile
      Text = o.ToString();
    }
  }//SingleValueEintragen

  /// <summary>
  /// Routine, um die ComboBox mit den Objektreferenzen zu füllen!
  /// </summary>
  public void Init()
  {
    MyDataSource = manager.myDataSource;//der aktuelle Controller
    string propertyName = manager.property;//name der property
    EvdaniaObjektDO objekt = manager.entity;//aktuelle entity

    // An empty description falls back to the entity's display name for the property, and that text
    // becomes the tooltip.
    if (manager.description.Length == 0)
    {
      manager.description = objekt.GetDisplayName(propertyName);
    }
    manager.tooltip.SetToolTip(this, manager.description);//tooltip

    //READ-ONLY
    if ((!objekt.GetOptional(propertyName))
        && (!objekt.GetCalculated(propertyName))
        && (!objekt.GetGUIReadOnly(propertyName)))
    {
      // Required, editable references are coloured so missing input stands out.
      this.BackColor = EvdaniaUserControl.NotOptionalColor;
    }
    Type type = objekt.GetType().GetProperty(propertyName).PropertyType;

    bool aIsExtension = false;//für Erweiterungsobjekte
    // A reference property X needs a companion property XRef; extension objects may lack it and
    // are resolved later in FillCombo.
    PropertyInfo Refinfo = objekt.GetType().GetProperty(propertyName + "Ref");
    if (Refinfo == null)
      aIsExtension = objekt is IExtendedObject;

    if ((Refinfo == null) && (!aIsExtension))
    {
      // Neither an XRef property nor an extension object: the control is marked magenta and left
      // unbound.
      BackColor = System.Drawing.Color.Magenta;//DataBinding fehlerhaft
      return;
    }
    else//normale Referenz
    {
      if (objekt.GetGUIReadOnly(propertyName))
        Enabled = false;
    }

    DataBindings.Clear();
    // The list is not loaded here; FillCombo fills it on the first drop-down.
    Items.Clear();//falls die combobox nicht EvdaniaSystem-gebunden wurde ;-)
    //entsprechende Ereignisse für Datenbindings hinzufügen; bzw. auf die stattfindenden Ereignisse reagieren
    MyDataSource.CurrentChanged += new EventHandler(DataSource_PositionChanged);
    if (MyDataSource.Current != null)
      SingleValueEintragen();
  }//Init

  /// <summary>
  /// berechnet die DropDown-Breite
  /// </summary>
  protected void DropDownWidthAnpassen()
  {
    Graphics g = CreateGraphics();
    float f, weite = 0;
    if (liste != null)
      foreach (IBusinessEntity aE in liste)
      {
        f = g.MeasureString(aE.Name, Font).Width;
        if (f > weite)
          weite = f;
      }
    // The widest entry name plus 10 pixels of margin; entries 143.6 and 88 pixels wide give a
    // drop-down width of 153.
    DropDownWidth = (int)weite + 10;
    // Tooltips are enabled only when the box is narrower than the widest name.
    bSetToolTip = (Width < weite);
  }//DropDownWidthAnpassen

  /// <summary>
  /// Sicherstellung der Liste
  /// </summary>
  /// <param name="e">EventArgs</param>
  protected override void OnDropDown(EventArgs e)
  {
    // Loads the list lazily on the first drop-down, without force, so a list already loaded is
    // kept.
    if (liste == null)
      FillCombo(false);
    base.OnDropDown(e);
  }//OnDropDown

  /// <summary>
  /// zur Abfüllung der Liste
  /// </summary>
  protected void FillCombo(bool bForce)
  {
    try
    {
      string referenceObjectPropertyName = string.Empty;
      bool isExtensionProperty = false;

      // Items may only be cleared while no data source is bound; a bound ComboBox does not allow
      // clearing them.
      if (DataSource == null)
        Items.Clear();
      BusinessEntity aEntity = MyDataSource.Current as BusinessEntity;
      string propType = string.Empty;
      try
      {
        // The reflection lookup throws for extension objects because XRef does not exist there;
        // the empty catch leaves propType empty so the extension search below runs.
        referenceObjectPropertyName = $"{manager.property}Ref";
        // liefert bei Erweiterungsobjekten immer NULL zurück
        propType = aEntity.GetType().GetProperty(referenceObjectPropertyName).PropertyType.Name;
      }
      catch { }
      // ist eine Erweiterungsreferenz dabei?
      if (string.IsNullOrEmpty(propType) && aEntity is IExtendedObject)
      {
        // Every extension is tried; the last one whose XRef property resolves decides propType.
        foreach (ExtensionObject extension in aEntity.Extensions)
        {
          try
          {
            // was für eine Erweiterungsreferenz ist es denn?
            var typeName = extension.GetType().Name;
            // Extension properties carry the extension type name as a prefix, so "Ext_Kabel" on
            // extension type "Ext" looks up "KabelRef".
            referenceObjectPropertyName =
              $"{manager.property.Replace($"{typeName}_", "")}Ref";
            // was für eine Referenz haben wir denn? Nun kann es ein kategorisiertes Netzobjekt sein
            propType = extension.GetType().GetProperty(referenceObjectPropertyName).PropertyType.Name;
            isExtensionProperty = true; // Erweiterungsobjekt
          }
          catch
          {
          }
        }
      }

      //wird die cbo ggf. auch mit "Zusatzinformationen", wie sie nur im 
      //aktuellen EvdaniaSystem bekannt sind gefüllt?
      // - Dies ist für die initiale Füllung der cbo vor allem für FLORIS-Objekte sinnvoll
      // - die Methode FillCombo() aber, muss immer dann auch ohne derlei "Zusatzinformationen" funktionieren,
      //   wenn die cbo fokussiert wird!
      if ((liste == null || liste.Count == 0) | bForce)
      {
        // The list is reloaded only when empty or forced; the filter is applied to each reload.
        liste = aEntity.EvdaniaSystem.GetList(propType, FillComboWithChild);
        // Filtern nach Elementen, die in diese Combo gesetzt werden dürfen
        if (EntityInListCondition != null)
          liste = liste.Where(EntityInListCondition).ToList();
      }
      // Sorted by name on every call, including when the list is reused.
      liste.Sort((e1, e2) => e1.Name.CompareTo(e2.Name));

      // For optional or nullable references a fresh instance of the reference type is appended
      // after sorting; it serves as the empty choice at the end of the list.
      if (manager.entity.GetOptional(manager.property) || ReferenzAlsComboboxNullable)
      {
        if (isExtensionProperty) // wenn optional und ...
        {
          foreach (var extension in aEntity.Extensions)
          {
            try
            {
              // ... wenn Erweiterungsreferenz
              if (Activator.CreateInstance(extension.GetType()
                .GetProperty(referenceObjectPropertyName).PropertyType)
                is BusinessEntity newEntity)
                liste.Add(newEntity);
            }
            catch { }
          }
        }
        else if (Activator.CreateInstance(aEntity.GetType()
          .GetProperty(referenceObjectPropertyName).PropertyType)
          is BusinessEntity newEntity)
          liste.Add(newEntity);
      }

      DataBindings.Clear();
      // DisplayMember and ValueMember are both Name, so the bound property receives the entry's
      // name, not the object itself.
      base.DataSource = liste;
      base.DisplayMember = "Name";
      base.ValueMember = "Name";
      // Choosing an entry writes back immediately; a null selection is stored as an empty string,
      // set before the binding first shows an empty reference (and writes back its null value).
      base.DataBindings.Add(new Binding("SelectedValue", MyDataSource,
        manager.property, false, DataSourceUpdateMode.OnPropertyChanged) { DataSourceNullValue = string.Empty });

      DropDownWidthAnpassen();
    }
    catch (Exception ex)
    {
      // Any failure, such as an entity without a EvdaniaSystem, is logged and leaves the combo in
      // its previous state.
      Log.Message(ex);
    }
  }

#region Dispose
  protected override void Dispose(bool disposing)
  {
    if (disposing)
    {
      if (MyDataSource != null)
      {
        // Removing a new delegate instance works because delegates with the same target and method
        // compare equal.
        MyDataSource.CurrentChanged -= new EventHandler(DataSource_PositionChanged);
        MyDataSource = null;
      }
    }
    base.Dispose(disposing);
  }
#endregion
} //EvdaniaRefComboBox

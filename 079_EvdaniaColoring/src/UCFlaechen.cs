using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using Evdania.Coloring;
using C1.Win.TrueDBGrid;
using Evdania.Extran.Database.Coloring;

namespace Evdania.Coloring
{
  /// <summary>
  /// UserControl für Bildschirmseite ohne Auswahl einer Auswertung
  /// </summary>
  public partial class UCFlaechen : UserControl, IEinfaerbenPage
  {
    #region private Felder

    private readonly EinfaerbeGridEx _einfaerbeGridEx = new EinfaerbeGridEx();
    private StatistikUI _uiStatistik = new StatistikUI();

    private Unterauswahl _unterKategorie = new Unterauswahl();
    private int iIndex = -1;

    private IEinfaerbungReadWrite _einfaerbungReadWrite;
    private IEinfaerbungenSetzen _einfaerbungenSetzen;

    #endregion

    /// <summary>
    /// Constructor; setzt Kategorie, Seitenname und Anzeigename der Bildschirmseite
    /// </summary>
    /// <param name="pageFlaecheType">Lageflächen oder Oberflächen?</param>
    public UCFlaechen(EKategorie pageFlaecheType)
    {
      InitializeComponent();

      Kategorie = pageFlaecheType;

      PageName = Kategorie.ToString();
      DisplayName = Evdania.Coloring.Kategorie.DisplayName(Kategorie);
    }

    /// <summary>
    /// Kategorie
    /// </summary>
    public EKategorie Kategorie { get; set; }

    /// <summary>
    /// Init mit Übergabe des Einfärbung-Readers
    /// </summary>
    /// <param name="einfaerbungReadWrite">Reader</param>
    /// <param name="gridSetter">Setter für Farben</param>
    /// <param name="einfaerbungenSetzen">Setter für Einfärbungen</param>
    public void Init(IEinfaerbungReadWrite einfaerbungReadWrite, GridSetter gridSetter, IEinfaerbungenSetzen einfaerbungenSetzen)
    {
      _einfaerbungenSetzen = einfaerbungenSetzen;
      // Each call adds another handler; a source passed again gets two subscriptions.
      _einfaerbungenSetzen.AnzahlAktualisiert += AnzahlAktualisiert;

      _einfaerbungReadWrite = einfaerbungReadWrite;

      ESubKategorie? subKategorie = null;
      // Single areas, catchments, surfaces, points and symbols have a subcategory here; any other
      // category makes Init throw.
      if (Kategorie == EKategorie.Flaechen)
        subKategorie = ESubKategorie.Einzelfl;
      else if (Kategorie == EKategorie.Einzugsflaechen)
        subKategorie = ESubKategorie.EinzugsFl;
      else if (Kategorie == EKategorie.Oberfl)
        subKategorie = ESubKategorie.Oberfl;
      else if (Kategorie == EKategorie.Punkte)
        subKategorie = ESubKategorie.Punkte;
      else if (Kategorie == EKategorie.Symbole)
        subKategorie = ESubKategorie.Symbole;
      if (subKategorie == null)
        throw new Exception();

      // The subcategory is set before Read, and Import later reads with this same value.
      UnterkategorieUI.SubKategorie = subKategorie.Value;

      Einfaerbungen = _einfaerbungReadWrite.Read(Kategorie, subKategorie.Value);

      GridSetter = gridSetter;

      // The colour setter is handed over before Init and SetKriterien fill the combo and grid.
      _einfaerbeGridEx.GridSetter = GridSetter;

      _einfaerbeGridEx.Init(null,comboKriterium, grid);

      _einfaerbeGridEx.SetKriterien(Einfaerbungen);

      _uiStatistik.Init(btnStatistik, btnAssistent, txtStatistik, this);

      _uiStatistik.ShowStatistik();
    }

    #region Implementierung von IEinfaerbenPage

    /// <summary>
    /// Name der Seite
    /// </summary>
    public string PageName { get; set; }

    /// <summary>
    /// Display-Name der Seite
    /// </summary>
    public string DisplayName { get; set; }


    /// <summary>
    /// Die Einfärbungen
    /// </summary>
    public IEinfaerbungen Einfaerbungen { get; set; }

    /// <summary>
    /// Die GlobalUI
    /// </summary>
    public IEinfaerbungUI EinfaerbungUI
    {
      get { return _einfaerbeGridEx; }
      // The page creates and owns this instance, so replacing it is rejected.
      set { throw new NotSupportedException(); }
    }

    /// <summary>
    /// Die StatistikUI
    /// </summary>
    public IStatistikUI StatistikUI
    {
      get { return _uiStatistik; }
      set
      {
        // A value of any other type is ignored and the current statistics UI is kept.
        if (value is StatistikUI stat )
        {
          _uiStatistik = stat;
        }
      }
    }

    /// <summary>
    /// Die UnterkategorieUI
    /// </summary>
    public IUnterkategorieUI UnterkategorieUI
    {
      get { return _unterKategorie; }
      // The page creates and owns this instance, so replacing it is rejected.
      set { throw new NotSupportedException(); }
    }

    /// <summary>
    /// Datenbankspeicherung
    /// </summary>
    void IEinfaerbenPage.Save()
    {
      // Grid edits are copied into the active criterion first; otherwise Save would store its old
      // colours.
      _einfaerbeGridEx.UpdateEinfaerbung();

      _einfaerbungReadWrite.Save(_einfaerbeGridEx.ActiveEinfaerbung);
    }

    /// <summary>
    /// Reader für Einfärbung
    /// </summary>
    IEinfaerbungReadWrite IEinfaerbenPage.EinfaerbungReadWrite
    {
      get { return _einfaerbungReadWrite; }
      set { _einfaerbungReadWrite = value; }
    }

    /// <summary>
    /// Setter für Farben
    /// </summary>
    public GridSetter GridSetter { get; set; }

    /// <summary>
    /// SetterInterface für Einfärbungen
    /// übernimmt alle Aktualisierungen an der UI
    /// </summary>
    IEinfaerbungenSetzen IEinfaerbenPage.EinfaerbungenSetzen
    {
      get { return _einfaerbungenSetzen; }
      set
      {
        _einfaerbungenSetzen = value;
        // Assigning a new source adds a handler without removing the one on the earlier source.
        _einfaerbungenSetzen.AnzahlAktualisiert += AnzahlAktualisiert;
      }
    }

    /// <summary>
    /// Einfärbung löschen
    /// </summary>
    void IEinfaerbenPage.Loeschen()
    {
      // Grid edits of the deleted criterion are not written back first.
      _einfaerbungReadWrite.Delete(_einfaerbeGridEx.ActiveEinfaerbung);
      _einfaerbeGridEx.UpdateDisplay();
    }

    /// <summary>
    /// Import eines Kriteriums aus anderen Datenbanken
    /// </summary>
    void IEinfaerbenPage.Import()
    {
      var frm = new FrmColoringImport(_einfaerbungReadWrite, Kategorie, _unterKategorie.SubKategorie);
      var parent = FindForm();
      if (parent != null)
        frm.Icon = parent.Icon;

      // The dialog is modal, so re-reading starts only after it closes, whether or not anything
      // was imported.
      frm.ShowDialog();
      
      // Nach einem Import - Datensätze wieder (komplett) einlesen
      // und in die GridEinlesen
      iIndex = -1;
      // The name is taken before re-reading, while ActiveEinfaerbung still refers to the old list;
      // the match below uses InternerName, not object identity.
      var internerName = _einfaerbeGridEx.ActiveEinfaerbung.InternerName;

      Einfaerbungen = _einfaerbungReadWrite.Read(Kategorie, _unterKategorie.SubKategorie);
      _einfaerbeGridEx.SetKriterien(Einfaerbungen);
      _einfaerbeGridEx.UpdateDisplay();

      // If no re-read criterion carries the old name, the selection stays as SetKriterien left it.
      var einfaerbung = Einfaerbungen.ListEinfaerbungen.Find(ent => ent.InternerName == internerName);
      if (einfaerbung != null)
        _einfaerbeGridEx.ActiveEinfaerbung = einfaerbung;

      _uiStatistik.ShowStatistik();
    }

    /// <summary>
    /// The display is refreshed only when the updated counts belong to the criterion shown.
    /// </summary>
    public void AnzahlAktualisiert(IEinfaerbung einfaerbung)
    {
      if (EinfaerbungUI.ActiveEinfaerbung == einfaerbung)
      {
        EinfaerbungUI.UpdateDisplay();
      }
    }

    #endregion

    /// <summary>
    /// Ereignis: Auswahl des Kriteriums geändert
    /// </summary>
    /// <param name="sender">Objekt, das das Ereignis ausgelöst hat</param>
    /// <param name="e">Argumente</param>
    private void comboKriterium_SelectedIndexChanged(object sender, EventArgs e)
    {
      // iIndex holds the previously selected position, so the grid's edits are written back and
      // saved into the criterion being left before the new one is shown; -1 means there is nothing
      // to save.
      if (iIndex > -1) // damit am Anfang nicht das leere Kriterium gespeichert wird
      {
        _einfaerbeGridEx.UpdateEinfaerbung(iIndex);

        _einfaerbungReadWrite.Save((IEinfaerbung) comboKriterium.Items[iIndex]);
      }

      // Remember the new position so the next change can save this criterion.
      iIndex = comboKriterium.SelectedIndex;

      _uiStatistik.ShowStatistik();
    }

    /// <summary>
    /// Ereignis: Control bekommt den Focus
    /// </summary>
    /// <param name="sender">Objekt, das das Ereignis ausgelöst hat</param>
    /// <param name="e">Argumente</param>
    private void UCFlaechen_Enter(object sender, EventArgs e)
    {
      // Statistics are refreshed whenever the page gets focus, since other pages may have changed
      // the data.
      _uiStatistik.ShowStatistik();
    }
  }
}

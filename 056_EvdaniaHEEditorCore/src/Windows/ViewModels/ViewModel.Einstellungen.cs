/*
 * Backs the settings dialog. The constructor copies the error-check flags, the "Kommentar"
 * variable, the project name and the time zone from the ExtranSystem into plain properties, and
 * copies the user name from EditorEinstellungen. The dialog edits only these copies. CloseCommand
 * writes every value back, saves the editor settings, sets DialogResult to true and calls
 * CloseAction. CancelCommand sets DialogResult to false and writes nothing. Without an
 * ExtranSystem, only the user name is loaded and saved, and the database section is collapsed.
 */
namespace Evdania.HE_Editor.Core.Windows.ViewModels
{
  using System;
  using System.Collections.Generic;
  using System.ComponentModel;
  using System.Runtime.CompilerServices;
  using System.Windows;

  using Evdania.Extran.Data.DataObjects;
  using Evdania.Gui.Controls;
  using Evdania.Gui.Forms;
  using Evdania.HE_Editor.Core.Properties;

  using NodaTime;

  public class EinstellungenViewModel : INotifyPropertyChanged
  {
    public enum EinstellungsPage
    {
      Allgemein,
      Pruefungen,
      Zeitbezug,
      Projekt
    }

    private ExtranSystem _extransystem;

    private EditorEinstellungen _editorEinstellungen;

    public RelayCommand HilfeCommand { get; set; }

    public RelayCommand CloseCommand { get; set; }

    public RelayCommand CancelCommand { get; set; }

    public Action CloseAction { get; set; }

    public bool? DialogResult { get; protected set; }

    public event PropertyChangedEventHandler PropertyChanged;

    /// <summary>
    /// Also true when no system is present.
    /// </summary>
    public bool IsGips => _extransystem == null || _extransystem.IsGips;

    /// <summary>
    /// The flags below are auto-properties that raise no PropertyChanged. The view reads them once,
    /// and they stay as the user leaves them until CloseDialog copies them back.
    /// </summary>
    public bool LaengeNameInfo { get; set; }

    public bool KArtHaltungSchachtUngleich { get; set; }

    public bool TWEinzugsgebietInfo { get; set; }

    public bool Gefaelle { get; set; }

    public double GefaelleWert { get; set; }

    public bool AnfangsgefaelleWarnung { get; set; }

    public bool Endpunkt { get; set; }

    public bool TieffliegendeSchachtsohlen { get; set; }

    public bool ParallelVerlaufendesTransportelement { get; set; }

    public bool PlanungsstatusAktivOhneTransportelemente { get; set; }

    public bool FlaechenOhneAbflussParameter { get; set; }

    public bool WarnungenNichtAngeschlossenerFlaechen { get; set; }

    public bool FlaechenOhneZuordnung { get; set; }

    public bool KanalartEelTypWarnung { get; set; }

    public bool FlaechenAnSwHaltung { get; set; }

    public bool KanalartRohrTypWarnung { get; set; }

    public bool UnterschiedlicheRegenschreiber { get; set; }

    public bool FlaechenOhneRegenschreiber { get; set; }

    public bool KanalartSiedlungstypWarnung { get; set; }

    public bool MehrereHaltungsflaechen { get; set; }

    public bool FehlenderEinzugsflaechenTyp { get; set; }

    public bool EinzugsflaecheFehlendeHaltung { get; set; }

    public bool FehlanschlussTransportkanal { get; set; }

    public bool AbweichungFlaechengroesse { get; set; }

    public bool NichtAngeschlOhneAbflussbildung { get; set; }

    public bool FlaechendifferenzBeiFlurstueck { get; set; }

    /// <summary>
    /// Only the page constructor sets these. At most one is true, and all four stay false for an
    /// unknown page value.
    /// </summary>
    public bool AllgemeinSelected { get; set; }

    public bool PuefungenSelected { get; set; }

    public bool Zeitbezugelected { get; set; }

    public bool ProjektSelected { get; set; }

    /// <summary>
    /// Runs the base constructor first, so every setting is loaded before the tab selection is
    /// applied.
    /// </summary>
    public EinstellungenViewModel(ExtranSystem extransystem, EditorEinstellungen editorEinstellungen, EinstellungsPage page)
      : this(extransystem, editorEinstellungen)
    {
      switch (page)
      {
        default:
          {
            break;
          }

        case EinstellungsPage.Allgemein:
          {
            AllgemeinSelected = true;
            break;
          }

        case EinstellungsPage.Pruefungen:
          {
            PuefungenSelected = true;
            break;
          }

        case EinstellungsPage.Zeitbezug:
          {
            Zeitbezugelected = true;
            break;
          }

        case EinstellungsPage.Projekt:
          {
            ProjektSelected = true;
            break;
          }
      }
    }

    /// <summary>
    /// Stays true when there is no system, because the constructor calls IsEurope only when a
    /// system exists.
    /// </summary>
    private bool _isEurope = true;

    public EinstellungenViewModel(ExtranSystem extransystem, EditorEinstellungen editorEinstellungen)
    {
      this._extransystem = extransystem;
      this._editorEinstellungen = editorEinstellungen;

      // Without a system, the comment, project name and time zone stay null and every flag stays
      // at its default.
      if (_extransystem != null)
      {
        // Set before Zeitbezugssystem, so the filtered list already contains the stored zone when
        // the view binds to it.
        this.ZbsEuropa = IsEurope();
        this.Kommentar = GetVariableString("Kommentar");
        this.Projektbezeichnung = _extransystem.Projektbezeichnung;
        // A missing zone becomes Resources.keins, which is the first entry of
        // ZeitbezugssystemListe.
        this.Zeitbezugssystem = _extransystem?.Zeitbezugssystem != null ? _extransystem.Zeitbezugssystem.Id : Resources.keins;
        // Each read here has a matching write in CloseDialog. A flag added to one list must be
        // added to the other, or it is either lost or overwritten with false.
        this.LaengeNameInfo = _extransystem.Fehlerkriterien.LaengeInfo;
        this.KArtHaltungSchachtUngleich = _extransystem.Fehlerkriterien.KArtHaltungSchachtUngleich;
        this.TWEinzugsgebietInfo = _extransystem.Fehlerkriterien.TWEinzugsgebietInfo;
        this.Gefaelle = _extransystem.Fehlerkriterien.GefaelleEnabled;
        this.GefaelleWert = _extransystem.Fehlerkriterien.GefaelleWarnung;
        this.AnfangsgefaelleWarnung = _extransystem.Fehlerkriterien.AnfangsgefaelleWarnung;
        this.Endpunkt = _extransystem.Fehlerkriterien.EndpunktWarnung;
        this.TieffliegendeSchachtsohlen = _extransystem.Fehlerkriterien.TiefliegendeSchachtsohleWarnung;
        this.ParallelVerlaufendesTransportelement = _extransystem.Fehlerkriterien.ParallelVerlaufendesTransportelement;
        this.PlanungsstatusAktivOhneTransportelemente = _extransystem.Fehlerkriterien.PlanungsstatusAktivOhneTransportelemente;
        this.FlaechenOhneAbflussParameter = _extransystem.Fehlerkriterien.FlaechenOhneAbflussParameter;
        this.WarnungenNichtAngeschlossenerFlaechen = _extransystem.Fehlerkriterien.WarnungenNichtAngeschlossenerFlaechen;
        this.FlaechenOhneZuordnung = _extransystem.Fehlerkriterien.FlaechenOhneZuordnung;
        this.KanalartEelTypWarnung = _extransystem.Fehlerkriterien.KanalartEelTypWarnung;
        this.FlaechenAnSwHaltung = _extransystem.Fehlerkriterien.FlaechenAnSwHaltung;
        this.KanalartRohrTypWarnung = _extransystem.Fehlerkriterien.KanalartRohrTypWarnung;
        this.KanalartSiedlungstypWarnung = _extransystem.Fehlerkriterien.KanalartSiedlungstypWarnung;
        this.UnterschiedlicheRegenschreiber = _extransystem.Fehlerkriterien.UnterschiedlicheRegenschreiber;
        this.MehrereHaltungsflaechen = _extransystem.Fehlerkriterien.MehrereHaltungsflaechen;
        this.FehlenderEinzugsflaechenTyp = _extransystem.Fehlerkriterien.FehlenderEinzugsflaechenTyp;
        this.EinzugsflaecheFehlendeHaltung = _extransystem.Fehlerkriterien.EinzugsflaecheFehlendeHaltung;
        this.FlaechenOhneRegenschreiber = _extransystem.Fehlerkriterien.FlaechenOhneRegenschreiber;
        this.FlaechendifferenzBeiFlurstueck = _extransystem.Fehlerkriterien.FlaechendifferenzBeiFlurstueck;
        this.FehlanschlussTransportkanal = _extransystem.Fehlerkriterien.FehlanschlussTransportkanal;
        this.AbweichungFlaechengroesse = _extransystem.Fehlerkriterien.AbweichungFlaechengroesse;
        this.NichtAngeschlOhneAbflussbildung = _extransystem.Fehlerkriterien.NichtAngeschlOhneAbflussbildung;

        // The Zeitbezugssystem setter raises no change notification, so it is raised here by hand.
        this.OnPropertyChanged("Zeitbezugssystem");
      }

      // editorEinstellungen is dereferenced without a null check, so it must never be null, even
      // when extransystem is.
      this.Anwendername = editorEinstellungen.Anwendername;

      this.HilfeCommand = new RelayCommand(_ =>  true, _ => { this.Hilfe(); });
      this.CloseCommand = new RelayCommand(_ => true, _ => { this.CloseDialog(); });
      this.CancelCommand = new RelayCommand(_ => true, _ => { Cancel(); });
    }

    /// <summary>
    /// Rebuilt on every read. When ZbsEuropa is true, only "Europe/..." ids and "UTC" follow the
    /// leading keins entry, so "Europe/Berlin" is listed and "America/New_York" is not. When
    /// ZbsEuropa is false, every Tzdb id is listed.
    /// </summary>
    public List<string> ZeitbezugssystemListe
    {
      get
      {
        List<string> zeitbezugsystemListe = new List<string>();

        zeitbezugsystemListe.Clear();

        zeitbezugsystemListe.Add(Resources.keins);

        foreach (var id in DateTimeZoneProviders.Tzdb.Ids)
        {
          if (!ZbsEuropa || id.StartsWith("Europe/") || id == "UTC")
          {
            zeitbezugsystemListe.Add(id);
          }
        }

        return zeitbezugsystemListe;
      }
    }

    private string _Anwendername;

    public string Anwendername
    {
      get
      {
        return this._Anwendername;
      }
      set
      {
        this._Anwendername = value;
      }
    }

    private string _Zeitbezugssystem;

    public string Zeitbezugssystem
    {
      get
      {
        return this._Zeitbezugssystem;
      }
      set
      {
        this._Zeitbezugssystem = value;
      }
    }

    private string _Projektbezeichnung;

    public string Projektbezeichnung
    {
      get
      {
        return _Projektbezeichnung;
      }
      set
      {
        _Projektbezeichnung = value;
        OnPropertyChanged("Projektbezeichnung");
      }
    }

    public bool ZbsEuropa
    {
      get
      {
        return _isEurope;
      }
      set
      {
        // Announces a change of ZeitbezugssystemListe rather than of ZbsEuropa, so a bound list
        // reloads with the new filter.
        _isEurope = value;
        this.OnPropertyChanged(nameof(ZeitbezugssystemListe));
      }
    }

    /// <summary>
    /// Returns true when there is no system or no stored zone, and true when the stored id starts
    /// with "Europe/" or is "UTC". It returns false for an id such as "Asia/Tokyo", which switches
    /// off the filter so the stored zone is still in the list.
    /// </summary>
    private bool IsEurope()
    {
      if (_extransystem?.Zeitbezugssystem != null)
      {
        var id = _extransystem.Zeitbezugssystem.Id;

        if (id.StartsWith("Europe/") || id == "UTC")
        {
          return true;
        }
      }
      else
      {
        return true;
      }

      return false;
    }

    private string _Kommentar;

    public string Kommentar
    {
      get
      {
        return _Kommentar;
      }
      set
      {
        _Kommentar = value;
        OnPropertyChanged("Kommentar");
      }
    }

    /// <summary>
    /// Returns an empty string, not null, when there is no system or no variable with that name.
    /// </summary>
    protected string GetVariableString(string name)
    {
      string text = string.Empty;

      VariablenDO variablenDo = _extransystem?.GetByName<VariablenDO>(name);
      if (variablenDo != null)
      {
        text = variablenDo.Inhalt;
      }

      return text;
    }

    /// <summary>
    /// No null check is made here, so this requires a system to be present.
    /// </summary>
    protected void SetVariableValue(string name, string value)
    {
      _extransystem.SetVariable(name, value);
    }

    private void Hilfe()
    {
      EvdaniaHelp.ShowHelp(EvdaniaHelpTopicId.Einstellungen);
    }

    /// <summary>
    /// Order matters. The system values are written first, then the editor settings are saved to
    /// the local app-data path, and only then is DialogResult set and the window closed.
    /// </summary>
    protected virtual void CloseDialog()
    {
      if (_extransystem != null)
      {
        this._extransystem.SetVariable("Kommentar", this.Kommentar);
        this._extransystem.Projektbezeichnung = this.Projektbezeichnung;
        // Maps keins back to null. Any other value is looked up by id in Tzdb, so it must be an id
        // Tzdb knows, which holds for every entry of ZeitbezugssystemListe.
        this._extransystem.Zeitbezugssystem = this.Zeitbezugssystem == Resources.keins ? null : DateTimeZoneProviders.Tzdb[this.Zeitbezugssystem];
        this._extransystem.Fehlerkriterien.LaengeInfo = this.LaengeNameInfo;
        this._extransystem.Fehlerkriterien.KArtHaltungSchachtUngleich = this.KArtHaltungSchachtUngleich;
        this._extransystem.Fehlerkriterien.TWEinzugsgebietInfo = this.TWEinzugsgebietInfo;
        this._extransystem.Fehlerkriterien.GefaelleEnabled = this.Gefaelle;
        this._extransystem.Fehlerkriterien.GefaelleWarnung = this.GefaelleWert;
        this._extransystem.Fehlerkriterien.AnfangsgefaelleWarnung = this.AnfangsgefaelleWarnung;
        this._extransystem.Fehlerkriterien.EndpunktWarnung = this.Endpunkt;
        this._extransystem.Fehlerkriterien.TiefliegendeSchachtsohleWarnung = this.TieffliegendeSchachtsohlen;
        this._extransystem.Fehlerkriterien.ParallelVerlaufendesTransportelement = this.ParallelVerlaufendesTransportelement;
        this._extransystem.Fehlerkriterien.PlanungsstatusAktivOhneTransportelemente = this.PlanungsstatusAktivOhneTransportelemente;
        this._extransystem.Fehlerkriterien.FlaechenOhneAbflussParameter = this.FlaechenOhneAbflussParameter;
        this._extransystem.Fehlerkriterien.WarnungenNichtAngeschlossenerFlaechen = this.WarnungenNichtAngeschlossenerFlaechen;
        this._extransystem.Fehlerkriterien.FlaechenOhneZuordnung = this.FlaechenOhneZuordnung;
        this._extransystem.Fehlerkriterien.KanalartEelTypWarnung = this.KanalartEelTypWarnung;
        this._extransystem.Fehlerkriterien.FlaechenAnSwHaltung = this.FlaechenAnSwHaltung;
        this._extransystem.Fehlerkriterien.KanalartRohrTypWarnung = this.KanalartRohrTypWarnung;
        this._extransystem.Fehlerkriterien.UnterschiedlicheRegenschreiber = this.UnterschiedlicheRegenschreiber;
        this._extransystem.Fehlerkriterien.KanalartSiedlungstypWarnung = this.KanalartSiedlungstypWarnung;
        this._extransystem.Fehlerkriterien.MehrereHaltungsflaechen = this.MehrereHaltungsflaechen;
        this._extransystem.Fehlerkriterien.FehlenderEinzugsflaechenTyp = this.FehlenderEinzugsflaechenTyp;
        this._extransystem.Fehlerkriterien.EinzugsflaecheFehlendeHaltung = this.EinzugsflaecheFehlendeHaltung;
        this._extransystem.Fehlerkriterien.FlaechenOhneRegenschreiber = this.FlaechenOhneRegenschreiber;
        this._extransystem.Fehlerkriterien.FlaechendifferenzBeiFlurstueck = this.FlaechendifferenzBeiFlurstueck;
        this._extransystem.Fehlerkriterien.FehlanschlussTransportkanal = this.FehlanschlussTransportkanal;
        this._extransystem.Fehlerkriterien.AbweichungFlaechengroesse = this.AbweichungFlaechengroesse;
        this._extransystem.Fehlerkriterien.NichtAngeschlOhneAbflussbildung = this.NichtAngeschlOhneAbflussbildung;
      }

      this._editorEinstellungen.Anwendername = this.Anwendername;
      this._editorEinstellungen.Save(HE_Editor.Core.EditorManager.Manager.LocalAppDataPath);

      DialogResult = true;
      CloseAction?.Invoke();
    }

    /// <summary>
    /// Leaves both the system and the editor settings untouched. The edited copies are simply
    /// dropped.
    /// </summary>
    private void Cancel()
    {
      DialogResult = false;
      CloseAction?.Invoke();
    }

    protected void OnPropertyChanged([CallerMemberName] string propName = "")
    {
      PropertyChanged?.Invoke(this, new PropertyChangedEventArgs(propName));
    }

    public bool PersonalGeneralVisible { get; private set; }

    /// <summary>
    /// Computed from the field assigned only in the constructor, so the visibility is fixed for the
    /// lifetime of the view model and needs no notification.
    /// </summary>
    public Visibility DatabaseSettingsVisible
    {
      get
      {
        if (_extransystem == null)
        {
          return Visibility.Collapsed;
        }
        else
        {
          return Visibility.Visible;
        }
      }
    }
  }
}

namespace Evdania.Extran.Data.Net
{
  using System;
  using System.IO;
  using System.Linq;
  using System.Text;
  using Evdania.Basestructures.Enums;
  using Evdania.Business.Framework;
  using Evdania.Extran.Data.DataObjects;
  using Evdania.Extran.Data.Net.Properties;
  using Evdania.IO;

  /// <summary>
  /// Import-Importklasse für IsyBau EY-Dateien
  /// </summary>
  public class ImportErgebnisEY : ImportFortranDatei
  {
    public ImportErgebnisEY(string dateiname, EvdaniaSystem system)
        : base(dateiname, system)
    {
    }

    /// <summary>
    /// Lesefunktion der EY Datei
    /// </summary>
    protected override void ReadFile()
    {
      string x = string.Empty;

      this.CheckFile(Resources.CSVDateiExisiertNicht);

      FileInfo f = new FileInfo(this.Dateiname);
      long lengthOfFile = f.Length;

      this.datei = new FortranReaderMitException(this.Dateiname, Encoding.Default);
      this.FireImportEvent(0, lengthOfFile);

      // The first six characters identify the format; anything else aborts before the validator
      // handler is attached.
      x = this.datei.A(6);
      if (x != "EY0196")
      {
        throw new EvdaniaImportException(string.Format(Resources.KeinEYFormat, this.Dateiname));
      }

      // Results are only written into existing objects, so a system without shafts is rejected.
      if (this.extranSystem.GetList<SchachtDO>().Count < 1)
      {
        throw new EvdaniaImportException(string.Format(Resources.EYImportBrauchtNetztdaten));
      }

      // Attached for the record loop and detached after it; validation results raised meanwhile
      // are stamped with the current row.
      this.extranSystem.Validator.ValidationFailed += new System.EventHandler<ValidationFailedEventArgs>(this.Validator_ValidationFailed);

      this.datei.A(10);
      this.datei.A(10);
      this.datei.A(15);
      this.datei.A(10);
      this.datei.A(10);
      this.datei.NextLine();

      x = this.datei.A(2);
      this.datei.A(10);
      this.datei.A(10);
      this.datei.A(15);
      this.datei.A(15);
      this.datei.A(10);
      this.datei.A(5);
      this.datei.A(13);
      this.datei.NextLine();

      x = this.datei.A(2);
      this.datei.X(2);
      var dummyA = this.datei.A(10);
      dummyA = this.datei.A(10);
      this.datei.X(1);
      dummyA = this.datei.A(30);
      dummyA = this.datei.A(20);
      this.datei.X(1);
      dummyA = this.datei.A(1);
      if (dummyA.Trim().Length > 0)
      {
        int.Parse(dummyA);
      }

      this.datei.I(1);

      this.datei.NextLine();

      while (!this.datei.EOF)
      {
        x = this.datei.A(2);
        switch (x)
        {
          case "ES":
            this.ReadSchacht();
            break;
          case "EH":
            this.ReadHaltung();
            break;
        }

        this.datei.NextLine();

        // Progress is reported after every line.
        this.FireImportEvent(datei.BaseStream.Position, lengthOfFile);
      }

      this.extranSystem.Validator.ValidationFailed -= new System.EventHandler<ValidationFailedEventArgs>(this.Validator_ValidationFailed);
    }

    /// <summary>
    /// ES record: shaft name and maximum water level, with the sole height taken from the node of
    /// that name when it exists.
    /// </summary>
    private void ReadSchacht()
    {
      MaxDatenKnoten schacht = new MaxDatenKnoten();

      this.datei.X(2);
      schacht.bezeichnung = this.datei.A(10);

      schacht.wasserstand = this.datei.F(8, 3);
      this.datei.I(1);
      this.datei.F(5, 1);

      var knoten = this.extranSystem.GetByName<KnotenDO>(schacht.bezeichnung);
      if (knoten != null)
      {
        schacht.sohlhoehe = knoten.Sohlhoehe;
      }
    }

    /// <summary>
    /// EH record over two lines. The first carries roughness and full-flow values for pipes,
    /// dry-weather flow for any edge and dry-weather water levels for the shafts at both ends; the
    /// second carries the maximum water levels. An unknown edge raises a warning, but all fields
    /// are still read so the next record starts in the right place.
    /// </summary>
    private void ReadHaltung()
    {
      this.datei.X(2);
      MaxDatenKante haltung = new MaxDatenKante();
      haltung.bezeichnung = this.datei.A(10);

      var rk = this.datei.F(8, 4);
      var durchfluss = this.datei.F(7, 3);
      var geschwindigkeit = this.datei.F(5, 2);

      var element = this.extranSystem.GetByName<KanteDO>(haltung.bezeichnung);
      if (element != null)
      {
        if (element is RohrDO)
        {
          (element as RohrDO).Rauigkeitsbeiwert = rk;
          (element as RohrDO).DurchflussVollfuellung = durchfluss;
          (element as RohrDO).GeschwindigkeitVollfuellung = geschwindigkeit;
        }
      }
      else
      {
        this.extranSystem.Validator.AddErrorMessage(ValidationType.Warning, haltung.bezeichnung, "Kante", string.Format(Resources.IsybauEyKanteNichtGefunden, "Kante", this.datei.CurrentRow));
      }

      var drosseln = this.datei.F(7, 3);
      var vdrosseln = this.datei.F(5, 2);
      if (element != null)
      {
        element.DurchflussTrocken = drosseln;
        if (element is RohrDO)
        {
          (element as RohrDO).GeschwindigkeitTrocken = vdrosseln;
        }
      }

      var oben = this.datei.F(8, 3);
      this.datei.X(1);
      var unten = this.datei.F(8, 3);
      this.datei.X(1);

      // Trockenwetterwasserstände setzen
      if (element != null)
      {
        // Shafts are found through the edge's end names; a missing shaft is skipped.
        var knotenOben = this.extranSystem.GetByName<SchachtDO>(element.SchachtOben);
        var knotenUnten = this.extranSystem.GetByName<SchachtDO>(element.SchachtUnten);

        if (knotenOben != null)
        {
          knotenOben.WasserstandTrocken = oben;
        }

        if (knotenUnten != null)
        {
          knotenUnten.WasserstandTrocken = unten;
        }
      }

      haltung.durchfluss = this.datei.F(7, 3);
      /////Entnahme
      this.datei.X(1);
      haltung.geschwindigkeit = this.datei.F(5, 2);
      // The second line of the record starts here; its type, number and name are skipped.
      this.datei.NextLine();
      this.datei.A(2);
      /////Nr
      this.datei.X(2);
      /////hKZ
      this.datei.A(10);

      haltung.wasserstandOben = this.datei.F(8, 3);

      haltung.wasserstandUnten = this.datei.F(8, 3);

      this.datei.F(5, 1);
      this.datei.I(1);
      this.datei.I(1);
      this.datei.I(1);
      this.datei.F(4, 2);
      this.datei.I(1);

      haltung.kante = element;
    }

    /// <summary>
    /// Errors and fatal results mark the import as failed; every result gets the current row of the
    /// reader.
    /// </summary>
    private void Validator_ValidationFailed(object sender, ValidationFailedEventArgs e)
    {
      if (e.Result.Typ == ValidationType.Error || e.Result.Typ == ValidationType.Fatal)
      {
        this.HatFehler = true;
      }

      if (this.datei != null)
      {
        e.Result.Zeile = this.datei.CurrentRow;
      }
    }
  }
}

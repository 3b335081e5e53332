using System;
using System.Data.Common;

using System.Drawing;
using System.IO;
using System.ComponentModel;

using Evdania.Basestructures.Enums;
using Evdania.Business.Framework;
using Evdania.Extran.Database;
using Evdania.Extran.Data.DataObjects.Properties;
using Evdania.IO.Logger;

using Math = System.Math;

using DotSpatial.Projections;
using DotSpatial.Data;


namespace Evdania.Extran.Data.DataObjects
{
    /// <summary>
    /// In dieser Klasse werden pixelbasierte Hintergrundbilder repräsentiert (BMP,GIF,JPEG,PNG,TIF).
    /// </summary>
    [Serializable]
    [Description("")]
    [ResultOutput("Hintergrundbild", true)]
    [DBModel("Hintergrundbild", true)]
    public class HintergrundbildDO : BildDO, IProjectableGeometry
    {
        /// <summary>
        /// Enthält den relativen Speicherort des Hintergrundbildes.
        /// </summary>
        protected string m_Speicherort;

        /// <summary>
        /// Enthält den Speicherort des Hintergrundbildes vor der letzten Änderung.
        /// </summary>
        protected string m_SpeicherortOld;

        /// <summary>
        /// Validierungsobjekt, das überprüft, ob der Pfad zur Bilddatei angegeben und der entsprechende File vorhanden ist.
        /// </summary>
        public static ValidationRule<HintergrundbildDO> ruleHintergrundbildSpeicherort;

        /// <summary>
        /// Validierungsobjekt, das überprüft, ob ein bestimmter Grenzwert für die Bild-Pixelanzahl überschritten wird.
        /// </summary>
        public static ValidationRule<HintergrundbildDO> ruleHintergrundbildIsPixelLimitExceeded;

        /// <summary>
        /// Der maximale Grenzwert für die Anzahl an Pixeln. Bei zu hohen Bildern sollte bspw. keine Bildverarbeitung
        /// (wie Ändern der Tranparenz) erfolgen, bzw. das Bild wird nicht geladen, da ansonsten OutOfMemoryExceptions drohen.
        /// </summary>
        private const int MaxPixelAnzahl = 10 * 1000 * 1000;

        /// <summary>
        /// Das aus der Bilddatei gelesene Hintergrundbild.
        /// </summary>
        private Bitmap m_bitmapObj;

        /// <summary>
        /// Initialisiert die Validierungsregeln.
        /// </summary>
        static HintergrundbildDO()
        {
            ruleHintergrundbildSpeicherort = new ValidationRule<HintergrundbildDO>(
                entity => ruleHintergrundbildSpeicherort.Validate<string>(entity, entity.Speicherort),
                new CheckElement[]
                {
                    new CheckCondition<HintergrundbildDO>
                    {
                        // Error: the file given in Speicherort must exist relative to the model
                        // database.
                        Condition = Me => Me.CheckExistBild(),
                        Message = EvdaniaObjektDO.GetResourceString("HintergrundbildDO_Speicherort_ConditionValidator1"),
                        Typ = ValidationType.Error
                    }
                },
                "ruleHintergrundbildSpeicherort".GetHashCode(),
                nameof(Speicherort));

            ruleHintergrundbildIsPixelLimitExceeded = new ValidationRule<HintergrundbildDO>(
                entity => ruleHintergrundbildIsPixelLimitExceeded.Validate<bool>(entity, entity.IsPixelLimitExceeded),
                new CheckElement[]
                {
                    new CheckCondition<HintergrundbildDO>
                    {
                        // Only a warning: oversized images stay valid but block transparency
                        // changes.
                        Condition = Me => !Me.IsPixelLimitExceeded,
                        Message = EvdaniaObjektDO.GetResourceString("HintergrundbildDO_IsPixelLimitExceeded_ConditionValidator1"),
                        Typ = ValidationType.Warning
                    }
                },
                "ruleHintergrundbildIsPixelLimitExceeded".GetHashCode(),
                nameof(IsPixelLimitExceeded));
        }

        #region IObjekt-Members

        /// <summary>
        /// Liefert die ID einer Hilfe-Datei, in der zusätzliche Informationen zu diesem Datenobjekt stehen.
        /// Falls kein Hilfethema diesem Objekt zugeordnet ist, wird null zurückgegeben.
        /// </summary>
        public override int GetHelpId()
        {
            return (int)PelraRo.Grundlagen;
        }

        #endregion IObjekt-Members

        #region IDatenobjekt-Members

        /// <summary>
        /// Liefert bzw. setzt den relativen Speicherort des Hintergrundbildes (ohne Angabe des Laufwerks) aus dem die 
        /// das Hintergrundbild in die Modelldatenbank eingelesen wird, bzw. in das die das Bild aus der Modelldatenbank
        /// ausgelesen wird.
        /// </summary>
        [EvdaniaMetaData("HintergrundbildDO_Speicherort", -1, false, true, false, false, false, 255)]
        [Description("relativer Dateipfad, ausgehend von der Modelldatenbank")]
        [ResultOutput(255)]
        [DBModel(255)]
        public string Speicherort
        {
            get
            {
                return m_Speicherort;
            }
            set
            {
                bool notifyEvent = false;
                // SetModified is called before the field is written, and the change events only
                // fire on a real change.
                if (value != m_Speicherort)
                {
                    SetModified();
                    m_Speicherort = value;
                    notifyEvent = true;
                }
                if (notifyEvent)
                {
                    NotifyPropertyChangedStarted(nameof(Speicherort));
                }
                // Validation runs on every assignment, even if the value is unchanged, so the rule
                // result is refreshed after an identical set as well.
                ruleHintergrundbildSpeicherort.IsValid(this);
                if (notifyEvent)
                {
                    NotifyPropertyChanged(nameof(Speicherort));
                    NotifyPropertyChangedFinished(nameof(Speicherort));
                }
            }
        }

        /// <summary>
        /// Gibt an, ob der definierte Grenzwert für die Bild-Pixelanzahl überschritten wird. Bei TRUE sollte
        /// keine Bildverarbeitung (wie Ändern der Tranparenz) erfolgen.
        /// </summary>
        [EvdaniaMetaData("HintergrundbildDO_IsPixelLimitExceeded", -1, false, false, true, true, false, -1, false)]
        [Description("Gibt an, ob der definierte Grenzwert für die Bild-Pixelanzahl überschritten wird. Bei TRUE sollte keine Bildverarbeitung (wie Ändern der Tranparenz) erfolgen.")]
        public bool IsPixelLimitExceeded
        {
            get
            {
                // Computed on each access, which may load the bitmap from the file the first time.
                return this.CalcIsPixelLimitExceeded();
            }
        }
        #endregion IDatenobjekt-Members

        #region BaseAttributObjektDO-Wrapper

        /// <summary>
        /// Ermittelt den Fähigkeitsstatus der Liegenschaft, ob und wie Ergebnisse gespeichert werden.
        /// </summary>
        protected override bool ResultOutput
        {
            get
            {
                return true;
            }
        }
        /// <summary>
        /// Bestimmt den Namen der Ergebnis- bzw. Modell-Datenbank-Tabelle.
        /// </summary>
        protected override string ResultTable
        {
            get
            {
                return "Hintergrundbild";
            }
        }


        /// <summary>
        /// ExecuteDbCommand zum Speichern der Ergebniswerte (ExecuteNonQuery).
        /// </summary>
        /// <param name="command">zu überschreibender Command.</param>
        private void ExecuteDbCommandResult(DbCommand command)
        {
            command.Parameters["@Speicherort"].Value = Speicherort;
            command.Parameters["@Anzeigen"].Value = Anzeigen;
            command.Parameters["@AusdehnungX"].Value = AusdehnungX;
            command.Parameters["@AusdehnungY"].Value = AusdehnungY;
            command.Parameters["@Transparenz"].Value = Transparenz;
            command.Parameters["@XKoordinate"].Value = XKoordinate;
            command.Parameters["@YKoordinate"].Value = YKoordinate;
            command.Parameters["@BildObj"].Value = BLOBConverter.ToBLOB(BildObj);
            command.Parameters["@Name"].Value = Name;
            command.Parameters["@Id"].Value = Id;
            command.Parameters["@Kommentar"].Value = Kommentar;
            command.Parameters["@LastModified"].Value = EvdaniaDateTimeConverter.ToDbObject(command, LastModified);
            // Update commands carry @Original_Id as the key. Insert commands lack it, so it is
            // only set when present.
            if (command.Parameters.IndexOf("@Original_Id") >= 0)
            {
                command.Parameters["@Original_Id"].Value = Id;
            }
            command.ExecuteNonQuery();
        }

        /// <summary>
        /// Ermittelt den Fähigkeitsstatus der Liegenschaft, ob und wie Stammdaten gespeichert werden.
        /// </summary>
        protected override bool ModelOutput
        {
            get
            {
                return true;
            }
        }
        /// <summary>
        /// ExecuteDbCommand zum Speichern/Einlesen der Stammdaten (ExecuteNonQuery).
        /// </summary>
        /// <param name="command">zu überschreibender Command.</param>
        private void ExecuteDbCommandStamm(DbCommand command)
        {
            command.Parameters["@Speicherort"].Value = Speicherort;
            command.Parameters["@Anzeigen"].Value = Anzeigen;
            command.Parameters["@AusdehnungX"].Value = AusdehnungX;
            command.Parameters["@AusdehnungY"].Value = AusdehnungY;
            command.Parameters["@Transparenz"].Value = Transparenz;
            command.Parameters["@XKoordinate"].Value = XKoordinate;
            command.Parameters["@YKoordinate"].Value = YKoordinate;
            command.Parameters["@BildObj"].Value = BLOBConverter.ToBLOB(BildObj);
            command.Parameters["@Name"].Value = Name;
            command.Parameters["@Id"].Value = Id;
            command.Parameters["@Kommentar"].Value = Kommentar;
            command.Parameters["@LastModified"].Value = EvdaniaDateTimeConverter.ToDbObject(command, LastModified);
            if (command.Parameters.IndexOf("@Original_Id") >= 0)
            {
                command.Parameters["@Original_Id"].Value = Id;
            }
            command.ExecuteNonQuery();
        }


        /// <summary>
        /// Kopiert alle ergebnisrelevanten Attributwerte in Sicherungsvariablen.
        /// </summary>
        protected override void Copy2Old()
        {
            m_SpeicherortOld = m_Speicherort;
            m_AnzeigenOld = m_Anzeigen;
            m_AusdehnungXOld = m_AusdehnungX;
            m_AusdehnungYOld = m_AusdehnungY;
            m_TransparenzOld = m_Transparenz;
            m_XKoordinateOld = m_XKoordinate;
            m_YKoordinateOld = m_YKoordinate;
            m_BildObjOld = m_BildObj;
            m_NameOld = m_Name;
            m_KommentarOld = m_Kommentar;
        }

        /// <summary>
        /// Stellt die Attributwerte aus den Sicherungsvariablen wieder her.
        /// </summary>
        protected override void CopyFromOld()
        {
            // Restores through the property setters, so validation, change events and the name or
            // bitmap reload run again for the restored values.
            Speicherort = m_SpeicherortOld;
            Anzeigen = m_AnzeigenOld;
            AusdehnungX = m_AusdehnungXOld;
            AusdehnungY = m_AusdehnungYOld;
            Transparenz = m_TransparenzOld;
            XKoordinate = m_XKoordinateOld;
            YKoordinate = m_YKoordinateOld;
            BildObj = m_BildObjOld;
            Name = m_NameOld;
            Kommentar = m_KommentarOld;
        }

        /// <summary>
        /// Konvertiert die Attributwerte in den Command.
        /// </summary>
        /// <typeparam name="DBAttributeTyp">Datenbankattribut-Typ.</typeparam>
        /// <param name="command">Object command.</param>
        protected override void ExecuteDbCommand<DBAttributeTyp>(DbCommand command)
        {
            if (typeof(DBAttributeTyp) == typeof(ResultOutputAttribute))
            {
                this.ExecuteDbCommandResult(command);
            }
            else
            {
                this.ExecuteDbCommandStamm(command);
            }
        }
        #endregion BaseAttributObjektDO-Wrapper

        /// <summary>
        /// Überprüft die Attributwerte des Objektes.
        /// </summary>
        /// <returns>true wenn die die Attributwerte den Konsistenzregeln entsprechen, ansonsten false.</returns>
        public override bool Validate()
        {
            bool retValue = base.Validate();
            // The &= operator is not short-circuiting, so every rule runs and records its messages
            // even after an earlier failure.
            retValue &= ruleHintergrundbildSpeicherort.IsValid(this);
            retValue &= ruleHintergrundbildIsPixelLimitExceeded.IsValid(this);
            return retValue;
        }

        /// <summary>
        /// Berechnet, ob der definierte Grenzwert für die Pixelanzahl der Hintergrundbildes überschritten wird.
        /// </summary>
        /// <returns>Boolescher Wert, der angibt, ob der definierte Grenzwert für die Pixelanzahl der Hintergrundbildes überschritten wird.</returns>
        public bool CalcIsPixelLimitExceeded()
        {
            return GetIsPixelLimitExceeded(this.BildObjToShow);
        }

        #region Bild Auslesen
        /// <summary>
        /// Die Bitmap für das Hintergrundbild muss individuell ausgelesen werden.
        /// Dazu wird auf den Speicherort innerhalb der eigenen liegenden .db zugegriffen.
        /// </summary>
        public override Bitmap CalcBildObjToShow()
        {
            // The bitmap is loaded lazily and cached. It is reloaded only when Speicherort
            // changes, and it is dropped in Delete.
            if (m_bitmapObj == null)
            {
                m_bitmapObj = LoadBitmapFromFile(this);
            }
            return m_bitmapObj;
        }

        /// <summary>
        /// Aktualisiert das Hintergrundbildobjekt durch erneutes Lesen der entsprechenden Bilddatei.
        /// </summary>
        private void UpdateBitmapFromChangedFile()
        {
            m_bitmapObj = LoadBitmapFromFile(this);
        }

        private static Bitmap LoadBitmapFromFile(HintergrundbildDO hintergrundbildObj)
        {
            Bitmap retValue = null;
            if (!string.IsNullOrEmpty(hintergrundbildObj.Speicherort))
            {
                string filePath = hintergrundbildObj.Speicherort;
                // Without a system or a database directory, Speicherort is used as an absolute or
                // working-directory path.
                if (hintergrundbildObj.EvdaniaSystem != null && !string.IsNullOrEmpty(hintergrundbildObj.EvdaniaSystem.ModelDatabase.DatabaseDirectory))
                {
                    filePath = DataOutsideOfDb.GetFilePathAbsolut(hintergrundbildObj.Speicherort, hintergrundbildObj.EvdaniaSystem);
                }
                if (!string.IsNullOrEmpty(filePath) && System.IO.File.Exists(filePath))
                {
                    try
                    {
                        // The file-based bitmap is copied and then disposed at once. The copy does
                        // not keep the file handle open, so the image file can still be deleted
                        // together with the model database.
                        var originalBitmap = new Bitmap(filePath);
                        retValue = new Bitmap(originalBitmap);
                        //since we are loading the image from a stream the stream must remain open during the lifetime of the image, therefore we need to copy it
                        // wenn der Stream nicht geschlossen wird, führt das bei Löschungsversuchen der Modelldatenbank auf der Datei zu Fehlern ('Zugriff verweigert')
                        originalBitmap.Dispose();
                    }
                    catch (ArgumentException e)
                    {
                        // Die Datei ist kein lesbares Bild; es wird kein Bild geladen.
                        Evdania.IO.Logger.Log.Message(e);
                    }
                    catch (OutOfMemoryException e)
                    {
                        // Clearing Speicherort runs the property setter again, which triggers
                        // validation and the name reset in InternalPropertyChanged, and the
                        // unreadable path is not loaded again.
                        hintergrundbildObj.Speicherort = null;
                        Evdania.IO.Logger.Log.Message(e);
                        System.Text.StringBuilder messageSB = new System.Text.StringBuilder();
                        messageSB.Append(Resources.FehlerOOMExcBeiHintergrundbild);
                        messageSB.Append("\n");
                        messageSB.Append(e.Message);
                        EvdaniaSystem.MessageReceiver.ShowErrorMessage(messageSB.ToString());
                    }
                    if (retValue != null)
                    {
                        // Seitenverhältnis prüfen und ggf. Ausdehnung anpassen
                        double bildseitenverhaeltnis = 1;
                        // The stored aspect ratio is only trusted if both extents are positive.
                        // Otherwise 1 is assumed, so a square image is accepted unchanged.
                        if (hintergrundbildObj.AusdehnungX.HasValue && hintergrundbildObj.AusdehnungX.Value > 0 && hintergrundbildObj.AusdehnungY.HasValue && hintergrundbildObj.AusdehnungY.Value > 0)
                        {
                            bildseitenverhaeltnis = hintergrundbildObj.AusdehnungX.Value / hintergrundbildObj.AusdehnungY.Value;
                        }
                        double tatsaechlichesSeitenverhaeltnis = 1;
                        if (retValue.Width > 0 && retValue.Height > 0)
                        {
                            tatsaechlichesSeitenverhaeltnis = (double)retValue.Width / retValue.Height;
                        }
                        // Ratios that differ by more than 0.0001 count as a mismatch. AusdehnungY
                        // is then recomputed from AusdehnungX, which stays fixed. Example:
                        // AusdehnungX 100 with a 400×200 image gives AusdehnungY 50.
                        if (System.Math.Abs(bildseitenverhaeltnis - tatsaechlichesSeitenverhaeltnis) > 0.0001)
                        {
                            // While this flag is set the extent changes here are marked as
                            // automatic adjustments. It is reset right after.
                            hintergrundbildObj.isAdjustAusdehnungOn = true;
                            // pro Pixel wird ein Ausdehnungswert von 1 angenommen
                            if (hintergrundbildObj.AusdehnungX.HasValue)
                            {
                                double faktor = hintergrundbildObj.AusdehnungX.Value / retValue.Width;
                                hintergrundbildObj.AusdehnungY = retValue.Height * faktor;
                            }
                            hintergrundbildObj.isAdjustAusdehnungOn = false;
                        }
                    }
                }
            }
            return retValue;
        }
        #endregion Bild Auslesen

        /// <summary>
        /// Prüft, ob die im Datenobjekt definierte Bilddatei vorhanden ist.
        /// </summary>
        /// <returns>true wenn der File vorhanden ist, ansonsten false.</returns>
        public bool CheckExistBild()
        {
            return DataOutsideOfDb.CheckExistFile(Speicherort, evdaniaSystem);
        }

        /// <summary>
        /// Passt die Bildausdehnung so an, dass das Bild innerhalb des angegebenen Bereichs möglichst groß angezeigt wird, ohne dass das Seitenverhältnis geändert wird.
        /// </summary>
        /// <param name="maxAusdehnung"></param>
        public void ScaleImageToMaxAusdehnungRatio(SizeF maxAusdehnung)
        {
            // Skalierung auf Bildmitte ausgerichtet
            // Nothing is changed when no bitmap can be loaded, because BildObjToShow is then null.
            if (this.BildObjToShow == null)
            {
                return;
            }
            double scaleWidthRatio = maxAusdehnung.Width / this.BildObjToShow.Width;
            double scaleHeigthRatio = maxAusdehnung.Height / this.BildObjToShow.Height;
            // The smaller factor is used so that both sides fit into maxAusdehnung while keeping
            // the aspect ratio. Example: a 200×100 image in a 50×50 area gives 0.25, which makes
            // the extent 50×25.
            double scaleRatio = scaleWidthRatio < scaleHeigthRatio ? scaleWidthRatio : scaleHeigthRatio;

            this.isAdjustAusdehnungOn = true;

            this.AusdehnungX = this.BildObjToShow.Width * scaleRatio;
            this.AusdehnungY = this.BildObjToShow.Height * scaleRatio;
            this.isAdjustAusdehnungOn = false;
        }

        /// <summary>
        /// Wird bei Änderung eines Attributwertes aufgerufen.
        /// </summary>
        /// <param name="property">Name des Attributes.</param>
        protected override void InternalPropertyChanged(string property)
        {
            base.InternalPropertyChanged(property);
            if(property == nameof(this.Speicherort))
            {
                // Name anpassen
                if(string.IsNullOrEmpty(this.Speicherort))
                {
                    Name = DefaultBildname; // Defaultname bei leerem Dateipfad
                }
                else
                {
                    var filename = new FileInfo(Speicherort).Name;
                    Name = filename;
                    // Names are cut to 30 characters.
                    if (Name.Length > 30)
                    {
                        Name = Name.Substring(0, 30);
                    }

                    // The bitmap is reloaded only for a non-empty path. For an empty path the
                    // cached bitmap stays as it is.
                    UpdateBitmapFromChangedFile();
                }
            }
            else if (property.Contains(nameof(this.Transparenz)) && Transparenz != 0)
            {
                if (this.IsPixelLimitExceeded)
                {
                    // Zurücksetzen des Transparenzwerts auf 0 aufgrund der zu großen Bild-Pixelanzahl
                    Transparenz = 0;
                }
            }
        }

        /// <summary>
        /// Überprüft anhand der Image-Pixelanzahl, ob der definierte Grenzwert für Bildbreite und -höhe
        /// des Hintergrundbildes überschritten wird.
        /// </summary>
        /// <param name="image">Das zu überprüfende Bildobjekt.</param>
        /// <returns>Ein boolescher Wert, der konkret angibt, ob der definierte Grenzwert 
        /// für Bildbreite und -höhe des Hintergrundbildes überschritten wird.</returns>
        public static bool GetIsPixelLimitExceeded(Image image)
        {
            bool isLimitExceeded = false;
            if (image != null)
            {
                try
                {
                    int bitmapWidth = image.Width;
                    int bitmapHeight = image.Height;

                    // Int multiplication. Both sides of an image beyond about 46341 pixels would
                    // overflow, which gives a wrong result.
                    int pixelAnzahl = bitmapWidth * bitmapHeight;

                    // The limit is 10,000,000 pixels. Example: 4000×2500 equals the limit and does
                    // not exceed it, while 4000×2501 does.
                    isLimitExceeded = pixelAnzahl > HintergrundbildDO.MaxPixelAnzahl;
                }
                catch (ArgumentException)
                {
                    // Bildformat kann nicht gelesen werden, kann in Detailanzeige angezeigt werden, wird hier nicht als zu hoch markiert
                }
            }

            return isLimitExceeded;
        }

        /// <summary>
        /// Objekt löschen.
        /// </summary>
        public override void Delete()
        {
            // The cached bitmap is released before deletion so that a later access does not keep
            // using it.
            m_bitmapObj = null;
            base.Delete();
        }


        public System.Action ReprojectGeometry(ProjectionInfo pSource, ProjectionInfo pTarget, DatumTransform dt, bool ignore0Coords)
        {
            if (this.XKoordinate.HasValue && this.YKoordinate.HasValue && this.AusdehnungX.HasValue && this.AusdehnungY.HasValue)
            {
                double[] linksunten = new double[] { this.XKoordinate.Value, YKoordinate.Value };
                double[] rechtsoben = new double[] { this.XKoordinate.Value + this.AusdehnungX.Value, this.YKoordinate.Value + this.AusdehnungY.Value };

                // Only the lower-left and upper-right corners are transformed. The box is rebuilt
                // from them, so any rotation or bending the projection adds to the other corners
                // is dropped.
                Reproject.ReprojectPoints(linksunten, new double[] { 0 }, pSource, 0, pTarget, 0, dt, 0, 1);
                Reproject.ReprojectPoints(rechtsoben, new double[] { 0 }, pSource, 0, pTarget, 0, dt, 0, 1);

                // The new values are returned as a deferred action instead of being applied
                // directly, so the caller decides when the change takes effect. Nothing is changed
                // until the action runs.
                return () =>
                {
                    this.XKoordinate = linksunten[0];
                    this.YKoordinate = linksunten[1];
                    this.AusdehnungX = rechtsoben[0] - linksunten[0];
                    this.AusdehnungY = rechtsoben[1] - linksunten[1];
                };
            }
            // With any position or extent unset there is nothing to reproject, and null is
            // returned instead of an action.
            return null;
        }

        public bool WriteWorldFile(bool overwriteWorldFile)
        {
            string pathWithoutExtension = Path.Combine(this.EvdaniaSystem.ModelDatabase.DatabaseDirectory, this.Speicherort);
            if(File.Exists(pathWithoutExtension))
            {
                System.Drawing.Bitmap bitmap = this.CalcBildObjToShow();
                int HEIGHT = bitmap.Size.Height;
                int WIDTH = bitmap.Size.Width;

                // topLeft
                double? lonGeoTopLeftX = this.XKoordinate;
                double? latGeoCentrY = this.AusdehnungX;
                // This holds AusdehnungX despite its name, so the result is the x centre of the
                // first pixel column. Example: X 1000, AusdehnungX 4000, WIDTH 4000 gives 1000.5.
                double? lonGeoCentrX = lonGeoTopLeftX + latGeoCentrY * (0.5 / WIDTH);
                // The world file wants the centre of the top-left pixel, while YKoordinate is the
                // bottom edge. Example: YKoordinate 1000, AusdehnungY 2000, HEIGHT 2000 gives 1000
                // + 2000 * (1 - 0.00025) = 2999.5.
                double? latGeoTopLeftY = this.YKoordinate + this.AusdehnungY * (1 - (0.5 / HEIGHT));

                // cell size
                double? lonGeoCellSize = this.AusdehnungX / WIDTH;
                // Negative because world file rows run from top to bottom while Y grows upwards.
                double? latGeoCellSize = -this.AusdehnungY / HEIGHT;

                // file
                string worldfilename = DotSpatial.Data.WorldFile.GenerateFilename(pathWithoutExtension);
                // Any null coordinate or extent makes the nullable arithmetic null, and then no
                // file is written and false is returned. An existing world file is only replaced
                // when overwriteWorldFile is set.
                if ((File.Exists(worldfilename) == false || overwriteWorldFile) && lonGeoCentrX != null && latGeoTopLeftY != null && lonGeoCellSize != null && latGeoCellSize != null)
                {
                    var wf = new DotSpatial.Data.WorldFile(pathWithoutExtension);
                    // Affine is set to a fresh six-element array before the named properties are
                    // assigned.
                    wf.Affine = new double[6];
                    wf.TopLeftX = lonGeoCentrX.Value;
                    wf.TopLeftY = latGeoTopLeftY.Value;
                    wf.CellWidth = lonGeoCellSize.Value;
                    wf.CellHeight = latGeoCellSize.Value;
                    wf.HorizontalSkew = 0;
                    wf.VerticalSkew = 0;
                    wf.Save();
                    return true;
                }
            }
            return false;
        }
        public void PositionFromWorldFile()
        {
            // Speicherort is resolved against the database directory as in LoadBitmapFromFile;
            // without a system or a database directory it is used as given.
            string pathWithoutExtension = this.Speicherort;
            if (this.EvdaniaSystem != null && !string.IsNullOrEmpty(this.EvdaniaSystem.ModelDatabase.DatabaseDirectory))
            {
                pathWithoutExtension = DataOutsideOfDb.GetFilePathAbsolut(this.Speicherort, this.EvdaniaSystem);
            }
            string worldfile = DotSpatial.Data.WorldFile.GenerateFilename(pathWithoutExtension);
            if (File.Exists(worldfile))
            {
                DotSpatial.Data.WorldFile wf = new DotSpatial.Data.WorldFile(pathWithoutExtension);
                // Only unrotated world files are applied; the object stores an axis-aligned box
                // and cannot represent skew, so a skewed file leaves the position unchanged.
                if(wf.HorizontalSkew == 0 && wf.VerticalSkew == 0)
                {
                    int HEIGHT = this.CalcBildObjToShow().Size.Height;
                    int WIDTH = this.CalcBildObjToShow().Size.Width;
                    this.AusdehnungX = WIDTH * wf.CellWidth;
                    // The sign is flipped because CellHeight is negative for north-up images, so
                    // AusdehnungY stays positive.
                    this.AusdehnungY = -HEIGHT * wf.CellHeight;
                    // Inverse of WriteWorldFile: the world file holds the centre of the top-left
                    // pixel, so half a cell is subtracted to get the left edge. Example: TopLeftX
                    // 1000.5 with CellWidth 1 gives XKoordinate 1000.
                    this.XKoordinate = wf.TopLeftX - (0.5) * wf.CellWidth;
                    // CellHeight is negative in a north-up world file, so adding (HEIGHT - 0.5)
                    // cells moves from the top-left pixel centre down to the bottom edge. Example:
                    // TopLeftY 2999.5, HEIGHT 2000, CellHeight -1 gives YKoordinate 1000.
                    this.YKoordinate = wf.TopLeftY + (HEIGHT - 0.5) * wf.CellHeight;
                }
            }
        }
    } // end public class HintergrundbildDO
}

using System;
using System.ComponentModel;
using System.Drawing;
using Evdania.Extran.Data.DataObjects;
using Evdania.Gui.Controls;
using Evdania.IO;
using Northwoods.Go;

namespace Evdania.HE_Editor
{
    /// <summary>
    /// Stellt ein Bild im Netzplan dar.
    /// Kann z.B. ein Hintergrundbild sein, aber auch ein Bild an einem Netzknoten.
    /// </summary>
    public class EvdaniaBild : GoImage
    {
        #region Felder

        private readonly BildDO bild;

        private readonly EvdaniaView netzansicht;

        #endregion

        #region Construktor

        /// <summary>
        /// Konstruktor
        /// </summary>
        /// <param name="netzansicht"></param>
        /// <param name="bildObj">Bild (Wird auch in der Datenbank so verwendet)</param>
        public EvdaniaBild(EvdaniaView netzansicht, BildDO bildObj)
        {
            this.bild = bildObj;
            this.netzansicht = netzansicht;
            this.bild.PropertyChanged += this.entity_PropertyChanged;
        }

        #endregion

        #region Methoden

        /// <summary>
        /// Initiert das Bild im Netzplan b.z.w. Layoutfenster
        /// lädt die Grafik von der Festplatte, muss auch händisch aufgerufen werden, wenn z.b. der Pfad der Datei geändert wurde.
        /// </summary>
        internal void Init()
        {
            AutoRescales = true;
            Name = this.bild.Name;

            if (this.bild.BildObjToShow != null)
            {
                SetImageFromBitmapObj();
            }
            else
            {
                // Without an image in the record the picture is cleared, but position, size and
                // visibility are still set.
                Image = null;
            }

            // The record holds real coordinates; the view works in converted ones, so every
            // position goes through ConvertRealCoord2FakeCoord.
            Location = EvdaniaView.ConvertRealCoord2FakeCoord(this.bild.ImageLocationLO);

            this.Size = this.bild.Ausdehnung;
            this.Visible = this.bild.Anzeigen;
        }

        /// <summary>
        /// Freigabe von Ressourcen
        /// </summary>
        internal void Dispose()
        {
            // Only background images unsubscribe here; for all other pictures the handler added in
            // the constructor stays attached to the record.
            if (this.bild is HintergrundbildDO)      
            {
                // Dieses Objekt gibt es immer nur einmal im Layout und wird als Klassenvariable gehalten.
                // Deshalb kann prinzipioell nicht auf immer der Bestimmte Datensatz registriert sein
                // Damit Kein Fehler entsteht, wenn dieses Objekt verworffen wird muss eine Freigabe erfolgen
     
                this.bild.PropertyChanged -= this.entity_PropertyChanged;
            }
        }

        /// <summary>
        /// Verarbeitung eines Eventes vom DatensatzObjekt.
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void entity_PropertyChanged(object sender, PropertyChangedEventArgs e)
        {
            if (!(sender is BildDO))
            {
                return;
            }

            // Visibility and the extent event are only touched when the value really differs from
            // the shown state.
            if (e.PropertyName.Equals("Anzeigen") && this.Visible != this.bild.Anzeigen)
            {
                this.Visible = this.bild.Anzeigen;
                // Every change to visibility, size or position raises the extent event when a
                // handler is attached, because the net's extent may change with it.
                if (this.netzansicht.NetExtentCouldBeChangedEvent != null)
                {
                    this.netzansicht.NetExtentCouldBeChangedEvent();
                }
            }
            else if (e.PropertyName.Contains("Ausdehnung"))
            {
                this.Size = this.bild.Ausdehnung;
                this.Location = EvdaniaView.ConvertRealCoord2FakeCoord(this.bild.ImageLocationLO);
                if (this.netzansicht.NetExtentCouldBeChangedEvent != null)
                {
                    this.netzansicht.NetExtentCouldBeChangedEvent();
                }

                ResetImage();
            }
            else if (e.PropertyName.Contains("Koordinate"))
            {
                this.Location = EvdaniaView.ConvertRealCoord2FakeCoord(this.bild.ImageLocationLO);
                if (this.netzansicht.NetExtentCouldBeChangedEvent != null)
                {
                    this.netzansicht.NetExtentCouldBeChangedEvent();
                }
            }
            else if (e.PropertyName.Equals("Name"))
            {
                // The picture is kept in a local across the Name assignment and set back
                // afterwards, so renaming never changes the shown image.
                Image bit = Image;
                Name = this.bild.Name;
                Image = bit;
            }
            else if (e.PropertyName.Equals("Speicherort"))
            {
                Name = this.bild.Name;
                // A new storage location reloads the image only when the record has one to show;
                // otherwise the previous image stays.
                if (this.bild.BildObjToShow != null)
                {
                    ResetImage();
                }
            }
            else if (e.PropertyName.Equals("Transparenz") || e.PropertyName.Equals("BildObj"))
            {
                if (this.bild.BildObjToShow != null)
                {
                    ResetImage();
                }
            }
        }

        /// <summary>
        /// Update des Images
        /// </summary>
        private void ResetImage()
        {
            SetImageFromBitmapObj();

            // SQL306859: ArgumentException von GDI+ beim Laden in die Palette behoben.
            this.Location = EvdaniaView.ConvertRealCoord2FakeCoord(this.bild.ImageLocationLO);
          
            this.Size = this.bild.Ausdehnung;
        }

        /// <summary>
        /// Bild aus dem Datensatzobjekt
        /// </summary>
        private void SetImageFromBitmapObj()
        {
            // Background images over the pixel limit skip the transparency step and are shown as
            // they are.
            if (this.bild is HintergrundbildDO && !(this.bild as HintergrundbildDO).IsPixelLimitExceeded)
            {
                Image hintergrundbildTransparent = null;
                try
                {
                    // Transparenz setzen
                    hintergrundbildTransparent = HelperClassHintergrundbild.GetImageWithOpacity(this.bild.BildObjToShow, this.bild.Transparenz);
                }
                catch (Exception ex)
                {
                    // Only OutOfMemoryException and ArgumentException from building the
                    // transparent copy are caught; any other exception is rethrown unchanged.
                    if (!(ex is OutOfMemoryException || ex is ArgumentException))
                    {
                        throw;
                    }

                    // Fehler beim umwandeln des Bildes mit Transparenz 
                    hintergrundbildTransparent = this.bild.BildObjToShow;

                    // Möglich ein zu großes Bild
                    Logger.Log.Message(ex);
                }

                Image = hintergrundbildTransparent;
            }
            else
            {
                Image = this.bild.BildObjToShow;
            }
        }

        #endregion
    }
}

using System;
using System.Collections;
using System.Collections.Generic;
using static Evdania.Business.Framework.BaseEntity;

namespace Evdania.Extran.Data.DataObjects
{
    /// <summary>
    /// DataObject, in dem alle Freistellungen innerhalb eines Objektauslegungsobjektes verwaltet werden.
    /// </summary>
    public class GipsFreistellungen : IEnumerable<KeyValuePair<Int16, GipsFreistellungDO>>
    {
        #region Members

        /// <summary>
        /// Der Massstab zu den UpdatePositionen
        /// </summary>
        public static GipsMassstabDO Massstab
        {
            // Static, so one scale is shared by every instance;
            // UpdateRelativPositionMassstabChanged reads it without a null check and needs it set
            // before the call.
            get;
            set;
        }

        /// <summary>
        /// Der Massstab vor einer Änderung, relevant für die Zeichnung der Freistellung relativ zur Position
        /// </summary>
        public static GipsMassstabDO MassstabOld
        {
            // Must hold the scale in force before the change; the old offset is subtracted with it
            // before the new one is added.
            get;
            set;
        }

        private ERecordState state;
        public ERecordState State
        {
            get { return state; }
            set { state = value; }
        }

        /// <summary>
        /// Dictionary über alle GipsFreistellungDOs in diesem Collection-DO. Das Dictionary wird über die ZusatzNr adressiert.
        /// </summary>
        private Dictionary<Int16, GipsFreistellungDO> _dictFreistellungenZusatzNr;

        /// <summary>
        /// Dictionary über alle GipsFreistellungDOs in diesem Collection-DO. Das Dictionary wird über die BeschriftungsNr adressiert.
        /// </summary>
        private Dictionary<Int16, GipsFreistellungDO> _dictFreistellungenLabelNr;
        #endregion

        #region Constructors

        /// <summary>
        /// Both dictionaries start empty and are never null afterwards; they are only replaced, by
        /// ConvertToLabelNrDict.
        /// </summary>
        internal GipsFreistellungen(ERecordState state)
        {
            this.state = state;
            _dictFreistellungenZusatzNr = new Dictionary<short, GipsFreistellungDO>();
            _dictFreistellungenLabelNr = new Dictionary<short, GipsFreistellungDO>();
        } 
        public GipsFreistellungen()
            : this(ERecordState.Unchanged)
        {
        }

        #endregion

        #region IEnumerable Member

        /// <summary>
        /// Enumerates only the BeschriftungsNr dictionary, so entries held only by ZusatzNr are
        /// never visited before ConvertToLabelNrDict has run.
        /// </summary>
        public IEnumerator<KeyValuePair<Int16, GipsFreistellungDO>> GetEnumerator()
        {
            return _dictFreistellungenLabelNr.GetEnumerator();
        }

        IEnumerator IEnumerable.GetEnumerator()
        {
            return GetEnumerator();
        }
        #endregion


        #region Public Methode

        /// <summary>
        /// Liefert ein GipsFreistellungDO, welches zu dieser Beschriftungsnummer gehört. Eine Beschriftungsnummer kann bis zu zweimal
        /// vorhanden sein (XY-Position und Winkelposition). Diese Methode liefert das GipsFreistellungDO, welches das erste Vorkommen hat.
        /// </summary>
        /// <param name="beschriftungsNr"></param>
        /// <returns></returns>
        public GipsFreistellungDO GetGipsFreistellungByBeschriftungsNr(Int16 beschriftungsNr)
        {
            // An empty label dictionary is treated as not yet converted, so the search falls back
            // to a linear scan of the ZusatzNr entries and returns the first match in dictionary
            // order, not the one with the smallest ZusatzNr.
            if ((_dictFreistellungenLabelNr == null) || (_dictFreistellungenLabelNr.Count == 0))
            {
                //Wenn die Daten noch nicht migriert sind, dann müssen wir zu erst das Label-Dictionary erzeugen.
                //Das ist für uns jedoch in diesem Fall nicht erfüllbar, da die zusätzlichen GipsFreistellungDO nicht im Zugriff sind.
                foreach (GipsFreistellungDO freistellung in _dictFreistellungenZusatzNr.Values)
                {
                    if (freistellung.BeschriftungsNr == beschriftungsNr)
                    {
                        return freistellung;
                    }
                }
            }
            else
            {

                if (_dictFreistellungenLabelNr.ContainsKey(beschriftungsNr))
                {
                    return _dictFreistellungenLabelNr[beschriftungsNr];
                }
            }
            return null;
        }


        /// <summary>
        /// Liefert die Koordinaten der extra gemanageten Gips-Freistellung zurück
        /// </summary>
        /// <param name="labelNr">die gesuchte Beschriftungsnummer</param>
        /// <param name="xPosition">liefert die Koordinate der X-Position der Freistellung</param>
        /// <param name="yPosition">liefert die Koordinate der Y-Position der Freistellung</param>
        /// <returns>wenn die Labelnr gefunden wurde, wird true geliefert</returns>
        public bool GetGipsFreistellungsCoordinatenBeschriftungsNr(Int16 labelNr, ref Double xPosition, ref Double yPosition)
        {
            bool isPositionKnown = false;
            // Reads only the label dictionary; on false the ref arguments keep the caller's
            // values.
            if (_dictFreistellungenLabelNr != null && _dictFreistellungenLabelNr.ContainsKey(labelNr))
            {
                isPositionKnown = true;
                xPosition = _dictFreistellungenLabelNr[labelNr].XPosition;
                yPosition = _dictFreistellungenLabelNr[labelNr].YPosition;
            }
            return isPositionKnown;
        }
       
        /// <summary>
        /// Von dieser Freistellung wird die Liste an Freistellungen, die durch 'ZusatzNr' identifiziert werden mit den Werten
        /// aktualisiert. Tritt ein Update auf und die Freistellung steht auf 'nicht zeichnen', dann bleibt diese Freistellung
        /// unverändert. Sollte die Freistellung jedoch nicht verhanden sein, wird sie hinzugefügt.
        /// </summary>
        /// <param name="freistellungen"></param>
        public void UpdateZusatzNr(GipsFreistellungen freistellungen)
        {
            // Reads the other instance's private ZusatzNr dictionary directly, because its
            // enumerator yields the label dictionary.
            foreach (KeyValuePair<Int16, GipsFreistellungDO> keyValue in freistellungen._dictFreistellungenZusatzNr)
            {
                if (_dictFreistellungenZusatzNr.ContainsKey(keyValue.Key))
                {
                    // An existing entry marked NichtZeichnen is kept even when the source has a
                    // different one; a missing key is always added.
                    if (!_dictFreistellungenZusatzNr[keyValue.Key].NichtZeichnen)
                    {
                        _dictFreistellungenZusatzNr[keyValue.Key] = keyValue.Value;
                    }
                }
                else
                {
                    _dictFreistellungenZusatzNr.Add(keyValue.Key, keyValue.Value);
                }
            }
        }

        /// <summary>
        /// Von dieser Freistellung wird die Liste an Freistellungen, die durch 'BeschriftungsNr' identifiziert werden mit den Werten
        /// aktualisiert. Tritt ein Update auf und die Freistellung steht auf 'nicht zeichnen', dann bleibt diese Freistellung
        /// unverändert. Sollte die Freistellung jedoch nicht verhanden sein, wird sie hinzugefügt.
        /// </summary>
        /// <param name="freistellungen"></param>
        public void UpdateBeschriftungsNr(GipsFreistellungen freistellungen)
        {
            // Goes through the source's enumerator, which yields its label dictionary.
            foreach (KeyValuePair<Int16, GipsFreistellungDO> keyValue in freistellungen)
            {
                if (_dictFreistellungenLabelNr.ContainsKey(keyValue.Key))
                {
                    if (!_dictFreistellungenLabelNr[keyValue.Key].NichtZeichnen)
                    {
                        _dictFreistellungenLabelNr[keyValue.Key] = keyValue.Value;
                    }
                }
                else
                {
                    _dictFreistellungenLabelNr.Add(keyValue.Key, keyValue.Value);
                }
            }
        }

        /// <summary>
        /// Fügt wenn möglich die GipsFreistellung in die Liste diese Freistellungsobjektes hinzu. Das Dictionary, das hinzugefügt wird ist
        /// das der ZusatzNr. Liegt ein Dictionary der LabelNr auch vor, bleibt es unverändert!
        /// </summary>
        /// <param name="freistellungDO"></param>
        /// <returns></returns>
        public bool AddZusatzNr(GipsFreistellungDO freistellungDO)
        {
            bool retValue = false;
            // Returns false and keeps the existing entry if the ZusatzNr is already present; the
            // label dictionary is not touched.
            if (!_dictFreistellungenZusatzNr.ContainsKey(freistellungDO.ZusatzNr))
            {
                retValue = true;
                _dictFreistellungenZusatzNr.Add(freistellungDO.ZusatzNr, freistellungDO);
            }
            return retValue;
        }

        public bool AddBeschriftungsNr(GipsFreistellungDO freistellungDO)
        {
            bool retValue = false;
            // Returns false and keeps the existing entry if the BeschriftungsNr is already
            // present.
            if (!_dictFreistellungenLabelNr.ContainsKey(freistellungDO.BeschriftungsNr))
            {
                retValue = true;
                _dictFreistellungenLabelNr.Add(freistellungDO.BeschriftungsNr, freistellungDO);
            }
            return retValue;
        }

        /// <summary>
        /// Ausgabe des aktuellen Zustands der Freistellungen
        /// </summary>
        private void Dump(String message)
        {
            foreach (KeyValuePair<Int16, GipsFreistellungDO> keyValue in _dictFreistellungenZusatzNr)
            {
            }
        }

        /// <summary>
        /// Konvertiert die Freistellungen von einer Version 7.1 in die Version 7.2
        /// </summary>
        public void ConvertTo72()
        {
            ConvertToLabelNrDict();
        }

        /// <summary>
        /// Konvertierung der Dictionary-Ablage von der ZusatzNr zur LabelNr, dabei gilt die ZusatzNr immer mit der kleinsten Zahl.
        /// </summary>
        public void ConvertToLabelNrDict()
        {
            // Prefers the ZusatzNr data; if there is none, the label dictionary is rebuilt from
            // itself, which yields the same content, so repeated calls are harmless.
            if (_dictFreistellungenZusatzNr != null && _dictFreistellungenZusatzNr.Count > 0)
            {
                _dictFreistellungenLabelNr = ConvertToLabelNrDict(_dictFreistellungenZusatzNr);
            }
            else
            {
                _dictFreistellungenLabelNr = ConvertToLabelNrDict(_dictFreistellungenLabelNr);
            }

            // After conversion only the label dictionary holds data, so the fallback scan in
            // GetGipsFreistellungByBeschriftungsNr is no longer used.
            _dictFreistellungenZusatzNr.Clear();
        }

        private Dictionary<short, GipsFreistellungDO> ConvertToLabelNrDict(Dictionary<short, GipsFreistellungDO> dict)
        {
            Dictionary<short, GipsFreistellungDO> freistellungenLabelNrDict = new Dictionary<short, GipsFreistellungDO>();
            if (dict == null)
            {
                return freistellungenLabelNrDict;
            }
            if (dict.Count == 0)
            {
                return freistellungenLabelNrDict;
            }
            foreach (GipsFreistellungDO freistellung in dict.Values)
            {
                if (!freistellungenLabelNrDict.ContainsKey(freistellung.BeschriftungsNr))
                {
                    freistellungenLabelNrDict.Add(freistellung.BeschriftungsNr, freistellung);
                }
                else
                {
                    // When a BeschriftungsNr occurs twice, the entry with the smaller ZusatzNr
                    // wins whatever the order, e.g. ZusatzNr 5 and 2 both on label 3 keeps 2.
                    if (freistellung.ZusatzNr < freistellungenLabelNrDict[freistellung.BeschriftungsNr].ZusatzNr)
                    {
                        freistellungenLabelNrDict[freistellung.BeschriftungsNr] = freistellung;
                    }
                }
            }
            return freistellungenLabelNrDict;
        }

        /// <summary>
        /// Methode, die die Position einer Freistellung setzt
        /// </summary>
        /// <param name="freistellung"></param>
        /// <param name="posX"></param>
        /// <param name="posY"></param>
        private void SetPosition(GipsFreistellungDO freistellung, Double posX, Double posY)
        {
            freistellung.XPosition = posX;
            freistellung.YPosition = posY;
        }

        /// <summary>
        /// Methode, die ein Relativ Update Flag setzt. Diese Methode stoßt ein Update der Position aufgrund von Massstabsänderungen an
        /// </summary>
        /// <param name="freistellung"></param>
        /// <param name="posX"></param>
        /// <param name="posY"></param>
        private void SetFlag(GipsFreistellungDO freistellung, Double posX, Double posY)
        {
            // The flag is set only when the recomputed position matches the stored one within
            // 1e-05, so only labels still at their computed place follow a later scale change.
            freistellung.UpdatePositionRelativ = (Math.Abs(freistellung.XPosition - posX) < 1e-05 &&
                                                  Math.Abs(freistellung.YPosition - posY) < 1e-05);
            freistellung.Relativ = false;
        }

        /// <summary>
        /// Berechnet für alle Freistellungen die Position relativ zur Freistellung 0 und übergibt sie an die Update- bzw. Flag-Methode
        /// </summary>
        /// <param name="objektKonfig"></param>
        /// <param name="updateOrFlagSet"></param>
        /// <param name="konfigOrMassstabChangedPosition"></param>
        private void FlagUpdateRelativPosition(GipsObjectConfigurationDO objektKonfig,
                                               FlagUpdateRelativPositionDo updateOrFlagSet,
                                               GetUpdateRelativPositionDo konfigOrMassstabChangedPosition)
        {
            // Any missing piece (configuration, label 0 or its configuration) leaves all positions
            // and State unchanged.
            if (objektKonfig == null) return;

            GipsFreistellungDO freistellung0 = GetGipsFreistellungByBeschriftungsNr(0);
            if (freistellung0 == null) return;

            GipsLabelConfigurationDO konfig0 = objektKonfig.ListLabelConfiguration.Find(
                                                            ent => (ent.Nr == 0)) as GipsLabelConfigurationDO;
            if (konfig0 == null) return;

            Double xPosition, yPosition;
            Double? angle = null;

            GipsPointConfigurationDO konfigPoint = objektKonfig as GipsPointConfigurationDO;
            if (konfigPoint != null)
            {
                // A point configuration always sets a rotation, 0 when it has no angle, so
                // GetUpdateRelativPositionKonfigChanged takes the rotated path; other
                // configurations keep the existing Rotation.
                angle = 0.0;
                if (konfigPoint.Angle != null) angle = konfigPoint.Angle;
            }

            // Label 0 is included; with its own configuration it gets its current position back.
            foreach (KeyValuePair<Int16, GipsFreistellungDO> keyValue in this)
            {
                GipsFreistellungDO freistellung = keyValue.Value;
                if (angle != null) freistellung.Rotation = angle;
                GipsLabelConfigurationDO konfig = objektKonfig.ListLabelConfiguration.Find(
                                             ent => (ent.Nr == keyValue.Key)) as GipsLabelConfigurationDO;
                // Labels without a matching configuration entry are skipped and keep their
                // position.
                if (konfig == null) continue;
                konfigOrMassstabChangedPosition(freistellung, freistellung0, konfig, konfig0, out xPosition, out yPosition);
                updateOrFlagSet(freistellung, xPosition, yPosition);
            }

            State = ERecordState.Modified;
        }


        /// <summary>
        /// Update einer relativen Position (bei GipsStrings)
        /// </summary>
        /// <param name="objektKonfig"></param>
        public void UpdateRelativPosition(GipsObjectConfigurationDO objektKonfig)
        {
            FlagUpdateRelativPosition(objektKonfig,
                new FlagUpdateRelativPositionDo(SetPosition),
                new GetUpdateRelativPositionDo(GetUpdateRelativPositionKonfigChanged)
                );
        }

        /// <summary>
        /// Setzen des Relativ-Update-Flags bei GipsStrings
        /// </summary>
        /// <param name="objektKonfig"></param>
        public void SetFlagUpdateRelativPosition(GipsObjectConfigurationDO objektKonfig)
        {
            FlagUpdateRelativPosition(objektKonfig,
                new FlagUpdateRelativPositionDo(SetFlag),
                new GetUpdateRelativPositionDo(GetUpdateRelativPositionKonfigChanged)
                );
        }
        /// <summary>
        /// update der relativen Position anh. der Konfiguration
        /// </summary>
        /// <param name="freistellung"></param>
        /// <param name="freistellung0"></param>
        /// <param name="konfig"></param>
        /// <param name="konfig0"></param>
        /// <param name="xPosition"></param>
        /// <param name="yPosition"></param>
        private void GetUpdateRelativPositionKonfigChanged(GipsFreistellungDO freistellung, GipsFreistellungDO freistellung0,
                                                           GipsLabelConfigurationDO konfig, GipsLabelConfigurationDO konfig0,
                                                           out Double xPosition, out Double yPosition)
        {
            //Die Basefreistellung ist also bereits im neuen Koordinatensystem
            //wir müssen uns also die neuen Freistellungskoordinaten küsnteln
            if (freistellung0.Rotation != null)
            {
                //aktuelle Position berechnen
                //Winkel spielt dabei mit
                Double xP = freistellung0.XPosition
                          - (konfig0.XOffsetEff * Math.Cos((Double)freistellung0.Rotation)
                          - konfig0.YOffsetEff * Math.Sin((Double)freistellung0.Rotation));
                // Removes label 0's rotated offset to get the anchor; e.g. rotation 0, position
                // (10,5) and offset (2,1) gives anchor (8,4).
                Double yP = freistellung0.YPosition
                          - (konfig0.XOffsetEff * Math.Sin((Double)freistellung0.Rotation)
                          + konfig0.YOffsetEff * Math.Cos((Double)freistellung0.Rotation));
                // Applies this label's offset rotated by the same angle around the anchor;
                // continuing, offset (3,0) gives (11,4).
                xPosition = xP + konfig.XOffsetEff * Math.Cos((Double)freistellung0.Rotation) -
                                  konfig.YOffsetEff * Math.Sin((Double)freistellung0.Rotation);
                yPosition = yP + konfig.XOffsetEff * Math.Sin((Double)freistellung0.Rotation) +
                                  konfig.YOffsetEff * Math.Cos((Double)freistellung0.Rotation);
            }
            else
            {
                //Winkel spielt keine Rolle
                Double xP = freistellung0.XPosition - konfig0.XOffsetEff;
                // Without rotation offsets are plain translations: anchor = label 0 position minus
                // its offset, result = anchor plus this label's offset.
                Double yP = freistellung0.YPosition - konfig0.YOffsetEff;
                xPosition = xP + konfig.XOffsetEff;
                yPosition = yP + konfig.YOffsetEff;
            }
        }


        /// <summary>
        /// Methode, die aufgrund der aktuellen Massstabsänderungen die Position einer Freistellung neu berechnet, Winkel aus Pointkonfig berücksichtigt
        /// </summary>
        /// <param name="objektKonfig"></param>
        public void UpdateRelativPositionMassstabChanged(GipsObjectConfigurationDO objektKonfig)
        {
            GipsFreistellungDO freistellung0 = GetGipsFreistellungByBeschriftungsNr(0);
            if (freistellung0 == null) return;

            // objektKonfig is not checked for null here, unlike FlagUpdateRelativPosition.
            GipsLabelConfigurationDO konfig0 = objektKonfig.ListLabelConfiguration.Find(
                                                            ent => (ent.Nr == 0)) as GipsLabelConfigurationDO;
            if (konfig0 == null) return;

            Double xPosition, yPosition;
            Double? xPositionFree0 = null, yPositionFree0 = null;
            Double? angle = null;

            GipsPointConfigurationDO konfigPoint = objektKonfig as GipsPointConfigurationDO;
            if (konfigPoint != null)
            {
                // Unlike FlagUpdateRelativPosition, a missing angle stays null, so the unrotated
                // formula is used and the label rotations are cleared below.
                if (konfigPoint.Angle != null) angle = konfigPoint.Angle;
            }

            foreach (KeyValuePair<Int16, GipsFreistellungDO> keyValue in this)
            {
                //Freistellung "Geometrie" listen
                if (keyValue.Key == 0)
                {
                    if (angle == null)
                    {
                        // Anchor from the old scale, then the new scaled offset; e.g. position
                        // 100, offset 2, old scale 10, new scale 20 gives anchor 80 and position
                        // 120.
                        xPositionFree0 = freistellung0.XPosition - konfig0.XOffset * MassstabOld.XOffset;
                        yPositionFree0 = freistellung0.YPosition - konfig0.YOffset * MassstabOld.YOffset;
                        xPosition = xPositionFree0.Value + konfig0.XOffset * Massstab.XOffset;
                        yPosition = yPositionFree0.Value + konfig0.YOffset * Massstab.YOffset;
                    }
                    else
                    {
                        freistellung0.Rotation = angle;
                        Double XPosFree0Alt;
                        Double YPosFree0Alt;
                        // The same anchor step with rotation: the old scaled offset is applied
                        // with its sign flipped while the anchor is found, then the new one is
                        // applied normally.
                        Rotate((double)angle, freistellung0.XPosition, freistellung0.YPosition,
                            -konfig0.XOffset * MassstabOld.XOffset, -konfig0.YOffset * MassstabOld.YOffset,
                             out XPosFree0Alt, out YPosFree0Alt);
                        xPositionFree0 = XPosFree0Alt;
                        yPositionFree0 = YPosFree0Alt;
                        Rotate((Double)angle, xPositionFree0.Value, yPositionFree0.Value,
                            konfig0.XOffset * Massstab.XOffset, konfig0.YOffset * Massstab.YOffset,
                             out xPosition, out yPosition);
                    }

                    SetPosition(freistellung0, xPosition, yPosition);
                }


            }
            // Text labels are placed only once label 0 has given an anchor; without a key 0 in the
            // label dictionary nothing else moves, but State is still set to Changed.
            if (xPositionFree0 != null && yPositionFree0 != null)
            {
                //Freistellungen "Text" und dazugehörige Markierungen
                foreach (KeyValuePair<Int16, GipsFreistellungDO> keyValue in this)
                {
                    if (keyValue.Key != 0)
                    {
                        GipsFreistellungDO freistellung = keyValue.Value;
                        // Overwritten with null when there is no angle, so any earlier rotation on
                        // the text label is dropped.
                        freistellung.Rotation = angle;
                        GipsLabelConfigurationDO konfig = objektKonfig.ListLabelConfiguration.Find(
                                                     ent => (ent.Nr == keyValue.Key)) as GipsLabelConfigurationDO;
                        if (konfig == null) continue;
                        if (angle == null)
                        {
                            xPosition = xPositionFree0.Value + konfig.XOffset * Massstab.XOffset;
                            yPosition = yPositionFree0.Value + konfig.YOffset * Massstab.YOffset;
                        }
                        else
                        {
                            Rotate((Double)angle, xPositionFree0.Value, yPositionFree0.Value,
                                    konfig.XOffset * Massstab.XOffset, konfig.YOffset * Massstab.YOffset,
                                     out xPosition, out yPosition);
                        }
                        SetPosition(freistellung, xPosition, yPosition);
                    }
                }
            }

            State = ERecordState.Modified;
        }

        // y'
        //  |
        //  |wv.-|u
        //  |    |
        //  |-------
        //  |   u|    T[cos(wv), -sin(wv)]
        //  |wv  |    T[sin(wv), cos(wv)]
        //  |____v-|------x'   T-1[cos(wv), sin(wv)]
        //            v       T-1[-sin(wv), cos(wv)]

        //  |
        //  |  y'alt    T-1 y
        //  |     |wv  
        //  |     |____x'alt
        //  |   u |
        //  -------|wv 
        //  |      |u
        //  |______|-v

        //  |   y
        //  |  /
        //  | /wv..-u
        //  |/        T x
        //  ----v_____________
        //  |    /            /  \
        //  |___/________    |  |
        //      vcos - usin |  | ucos + vsin
        //                  \  /

        //  |  y
        //  | / du
        //  |/      T x
        //  ----v__
        //  |u wv / \
        //  |    /   |

        //diese Methode rotiert die um den Ursprung berechneten Freistellungskoordinaten, anschl.
        //werden dafür die Rotationsmatrix angewendet
        private void Rotate(Double rotation, Double xPosition0, Double yPosition0, Double offsetX, Double offsetY, out Double posX, out Double posY)
        {
            // Standard 2D rotation of the offset (offsetX, offsetY) by rotation in radians, added
            // to the anchor; at rotation 0 this is a plain addition.
            posX = xPosition0 + offsetX * Math.Cos(rotation) - offsetY * Math.Sin(rotation);
            posY = yPosition0 + offsetX * Math.Sin(rotation) + offsetY * Math.Cos(rotation);
        }

        private delegate void FlagUpdateRelativPositionDo(GipsFreistellungDO freistellung, Double posX, Double posY);
        private delegate void GetUpdateRelativPositionDo(GipsFreistellungDO freistellung, GipsFreistellungDO freistellung0,
                    GipsLabelConfigurationDO konfig, GipsLabelConfigurationDO konfig0,
                    out Double xPosition, out Double yPosition);


        #endregion
    }
}

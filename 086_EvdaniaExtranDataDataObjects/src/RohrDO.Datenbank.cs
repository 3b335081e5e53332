using System;
using Evdania.Extran.Database;

namespace Evdania.Extran.Data.DataObjects
{
    /// <summary>
    /// Schreiben der Haltung in die Modelldatenbank (Tabelle Rohr) und in die Ergebnisdatenbank.
    /// </summary>
    public partial class RohrDO
    {
        /// <summary>
        /// Die Haltung wird in die Modelldatenbank geschrieben.
        /// </summary>
        protected override bool ModelOutput { get { return true; } }

        protected override void ExecuteDbCommand<DBAttributeTyp>(System.Data.Common.DbCommand command)
        {
            if (typeof(DBAttributeTyp) == typeof(ResultOutputAttribute))
                ExecuteDbCommandResult(command);
            else
                ExecuteDbCommandStamm(command);
        }

        /// <summary>
        /// Füllt die Parameter der Tabelle Rohr der Modelldatenbank (wie HReglerDO ohne seine eigenen Spalten) und führt den Befehl aus.
        /// </summary>
        private void ExecuteDbCommandStamm(System.Data.Common.DbCommand command)
        {
            command.Parameters["@Laenge"].Value = this.Laenge;
            command.Parameters["@Rauigkeitsbeiwert"].Value = this.Rauigkeitsbeiwert;
            command.Parameters["@Eintrittsverlust"].Value = this.Eintrittsverlust;
            command.Parameters["@Austrittsverlust"].Value = this.Austrittsverlust;
            command.Parameters["@Wandreibungsverlust"].Value = this.Wandreibungsverlust;
            command.Parameters["@Rueckschlagklappe"].Value = this.Rueckschlagklappe;
            command.Parameters["@KonstanterZufluss"].Value = this.KonstanterZufluss;
            command.Parameters["@KonstanterZuflussTezg"].Value = this.KonstanterZuflussTezg;
            command.Parameters["@Anzahl"].Value = this.Anzahl;
            command.Parameters["@Rauigkeitsansatz"].Value = this.Rauigkeitsansatz;
            command.Parameters["@GeschwindigkeitVollfuellung"].Value = this.GeschwindigkeitVollfuellung;
            command.Parameters["@DurchflussVollfuellung"].Value = this.DurchflussVollfuellung;
            command.Parameters["@Querschnitt"].Value = this.Querschnitt;
            command.Parameters["@Teileinzugsgebiet"].Value = this.Teileinzugsgebiet;
            if (this.TeileinzugsgebietRef != null)
            { command.Parameters["@TeileinzugsgebietRef"].Value = this.TeileinzugsgebietRef.Id; }
            else { command.Parameters["@TeileinzugsgebietRef"].Value = DBNull.Value; }
            command.Parameters["@Gefaelle"].Value = this.Gefaelle;
            command.Parameters["@Strasse"].Value = this.Strasse;
            if (this.StrasseRef != null)
            { command.Parameters["@StrasseRef"].Value = this.StrasseRef.Id; }
            else { command.Parameters["@StrasseRef"].Value = DBNull.Value; }
            command.Parameters["@Gesamtflaeche"].Value = this.Gesamtflaeche;
            command.Parameters["@Kanalart"].Value = this.Kanalart;
            command.Parameters["@BerechneteLaenge"].Value = this.BerechneteLaenge;
            command.Parameters["@ZeitmusterZufluss"].Value = this.ZeitmusterZufluss;
            if (this.ZeitmusterZuflussRef != null)
            { command.Parameters["@ZeitmusterZuflussRef"].Value = this.ZeitmusterZuflussRef.Id; }
            else { command.Parameters["@ZeitmusterZuflussRef"].Value = DBNull.Value; }
            command.Parameters["@Abflussart"].Value = this.Abflussart;
            command.Parameters["@Individualkonzept"].Value = this.Individualkonzept;
            command.Parameters["@HydraulischerRadius"].Value = this.HydraulischerRadius;
            command.Parameters["@RauhigkeitAnzeige"].Value = this.RauhigkeitAnzeige;
            command.Parameters["@Materialart"].Value = this.Materialart;
            command.Parameters["@Einzugsgebiet"].Value = this.Einzugsgebiet;
            command.Parameters["@BefestigteFlaeche"].Value = this.BefestigteFlaeche;
            command.Parameters["@UnbefestigteFlaeche"].Value = this.UnbefestigteFlaeche;
            command.Parameters["@Transporthaltung"].Value = this.Transporthaltung;
            command.Parameters["@Inliner"].Value = this.Inliner;
            command.Parameters["@Wanddicke"].Value = this.Wanddicke;
            command.Parameters["@Profiltyp"].Value = this.Profiltyp;
            command.Parameters["@Sonderprofilbezeichnung"].Value = this.Sonderprofilbezeichnung;
            if (this.SonderprofilbezeichnungRef != null)
            { command.Parameters["@SonderprofilbezeichnungRef"].Value = this.SonderprofilbezeichnungRef.Id; }
            else { command.Parameters["@SonderprofilbezeichnungRef"].Value = DBNull.Value; }
            command.Parameters["@Geometrie1"].Value = this.Geometrie1;
            command.Parameters["@Geometrie2"].Value = this.Geometrie2;
            command.Parameters["@Geometrie3"].Value = this.Geometrie3;
            command.Parameters["@Geometrie4"].Value = this.Geometrie4;
            command.Parameters["@SohlhoeheUnten"].Value = this.SohlhoeheUnten;
            command.Parameters["@SohlhoeheOben"].Value = this.SohlhoeheOben;
            command.Parameters["@SchachtOben"].Value = this.SchachtOben;
            if (this.SchachtObenRef != null)
            { command.Parameters["@SchachtObenRef"].Value = this.SchachtObenRef.Id; }
            else { command.Parameters["@SchachtObenRef"].Value = DBNull.Value; }
            command.Parameters["@SchachtUnten"].Value = this.SchachtUnten;
            if (this.SchachtUntenRef != null)
            { command.Parameters["@SchachtUntenRef"].Value = this.SchachtUntenRef.Id; }
            else { command.Parameters["@SchachtUntenRef"].Value = DBNull.Value; }
            command.Parameters["@Ereignisbilanzierung"].Value = this.Ereignisbilanzierung;
            command.Parameters["@EreignisGrenzwertEnde"].Value = this.EreignisGrenzwertEnde;
            command.Parameters["@EreignisGrenzwertAnfang"].Value = this.EreignisGrenzwertAnfang;
            command.Parameters["@EreignisTrenndauer"].Value = this.EreignisTrenndauer;
            command.Parameters["@Material"].Value = this.Material;
            command.Parameters["@EreignisIndividuell"].Value = this.EreignisIndividuell;
            command.Parameters["@Zusatztext1"].Value = this.Zusatztext1;
            command.Parameters["@Zusatztext2"].Value = this.Zusatztext2;
            command.Parameters["@Geometry"].Value = BLOBConverter.ToBLOB(this.Geometry);
            command.Parameters["@Planungsstatus"].Value = this.Planungsstatus;
            command.Parameters["@Color"].Value = this.Color;
            command.Parameters["@ColorIndex"].Value = this.ColorIndex;
            command.Parameters["@ColorLayerName"].Value = this.ColorLayerName;
            command.Parameters["@Name"].Value = this.Name;
            command.Parameters["@Id"].Value = this.Id;
            command.Parameters["@Kommentar"].Value = this.Kommentar;
            command.Parameters["@LastModified"].Value = EvdaniaDateTimeConverter.ToDbObject(command, this.LastModified);
            if (command.Parameters.IndexOf("@Original_Id") >= 0)
            {
                command.Parameters["@Original_Id"].Value = this.Id;
            }
            command.ExecuteNonQuery();
        }
    }
}

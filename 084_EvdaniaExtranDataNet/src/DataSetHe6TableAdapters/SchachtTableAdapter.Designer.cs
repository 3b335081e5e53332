namespace Evdania.Extran.Data.Net.DataSetHe6TableAdapters {
    /// <summary>
    ///Represents the connection and commands used to retrieve and save data.
    ///</summary>
    [global::System.ComponentModel.DesignerCategoryAttribute("code")]
    [global::System.ComponentModel.ToolboxItem(true)]
    [global::System.ComponentModel.DataObjectAttribute(true)]
    [global::System.ComponentModel.DesignerAttribute("Microsoft.VSDesigner.DataSource.Design.TableAdapterDesigner, Microsoft.VSDesigner" +
        ", Version=10.0.0.0, Culture=neutral, PublicKeyToken=b03f5f7f11d50a3a")]
    [global::System.ComponentModel.Design.HelpKeywordAttribute("vs.data.TableAdapter")]
    public partial class SchachtTableAdapter : global::System.ComponentModel.Component {
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "16.0.0.0")]
        [global::System.ComponentModel.Design.HelpKeywordAttribute("vs.data.TableAdapter")]
        [global::System.ComponentModel.DataObjectMethodAttribute(global::System.ComponentModel.DataObjectMethodType.Update, true)]
        public virtual int Update(string Name, string alter_Name, double? X, double? Y, double? Geländehöhe, double? Deckelhöhe, bool Druckdichter_Deckel, double? Sohlhöhe, short? Schachtform, double? Schachtdurchmesser, double? Schachtbreite, string Kanalart, string Schachtbaustoff, int? Straße, byte? Planungsstatus, byte? Sanierungsstatus, short? Baujahr, double? Überstauhäufigkeit, string Handle, int? Flags, int? Color, bool Beschriftung, System.DateTime? Zeit, bool Exportmarkierung, bool Bearbeitet, string Ort, string Ortsteil, string Wasserschutzzone, string Herstellungsdatum, double? Herstellungskosten, short? Abschreibungsverfahren, double? Abschreibungsprozentsatz, short? Abschreibungsdauer, short? Typ, short? Art, string Bauwerk, short? ISYLagegenauigkeitDeckel, short? ISYHoehengenauigkeitDeckel, string ISYBemerkung1, string ISYDeckelform, string ISYAbdeckungsklasse, double? ISYLaengeDeckel, double? ISYBreiteDeckel, string ISYSchachthals, string ISYSchachtunterteilform, double? ISYLaengeSchachtunterteil, double? ISYBreiteSchachtunterteil, double? ISYHoeheSchachtunterteil, short? ISYGerinneform, short? ISYAnzahlAnschluesse, string ISYBemerkung2, short? ISYBaustoffSchachthals, short? ISYBaustoffSchachtUnterteil, short? ISYBaustoffSchachtGerinne, short? ISYSteigeisengaenge, string ISYEinstieghilfe, string ISYInnenschutz, string ISYSchachtuebergangsplatte, string ISYAbdeckplatte, short? ISYHoehengenauigkeitSchachtsohle, double? Ueberstauhaeufigkeit_zul, double? Ueberstauvolumen_max_zul, double? Ueberstauvolumen_max, double? Ueberstauvolumen_mittl, double? Ueberstaudauer_mittl, int? Ueberstau_Anzahl, int? Einstau_Anzahl, double? Einstauhaeufigkeit, double? Einstaudauer_mittl, string Bemerkung, int? ISYOrtSchadensPot, int? ISYHydZklassESimUs_auto, int? ISYHydZklassESimUs_man, int? ISYHydZklassESimUf_auto, int? ISYHydZklassESimUf_man, int? ISYHydZklassLzUs_auto, int? ISYHydZklassLzUs_man, int? ISYHydZklassLzUf_auto, int? ISYHydZklassLzUf_man, double? ISYUfHfgkt_erf, string Original_Name, string Original_alter_Name, double? Original_X, double? Original_Y, double? Original_Geländehöhe, double? Original_Deckelhöhe, bool Original_Druckdichter_Deckel, double? Original_Sohlhöhe, short? Original_Schachtform, double? Original_Schachtdurchmesser, double? Original_Schachtbreite, string Original_Kanalart, string Original_Schachtbaustoff, int? Original_Straße, byte? Original_Planungsstatus, byte? Original_Sanierungsstatus, short? Original_Baujahr, double? Original_Überstauhäufigkeit, string Original_Handle, int? Original_Flags, int? Original_Color, bool Original_Beschriftung, System.DateTime? Original_Zeit, bool Original_Exportmarkierung, bool Original_Bearbeitet, string Original_Ort, string Original_Ortsteil, string Original_Wasserschutzzone, string Original_Herstellungsdatum, double? Original_Herstellungskosten, short? Original_Abschreibungsverfahren, double? Original_Abschreibungsprozentsatz, short? Original_Abschreibungsdauer, short? Original_Typ, short? Original_Art, string Original_Bauwerk, short? Original_ISYLagegenauigkeitDeckel, short? Original_ISYHoehengenauigkeitDeckel, string Original_ISYBemerkung1, string Original_ISYDeckelform, string Original_ISYAbdeckungsklasse, double? Original_ISYLaengeDeckel, double? Original_ISYBreiteDeckel, string Original_ISYSchachthals, string Original_ISYSchachtunterteilform, double? Original_ISYLaengeSchachtunterteil, double? Original_ISYBreiteSchachtunterteil, double? Original_ISYHoeheSchachtunterteil, short? Original_ISYGerinneform, short? Original_ISYAnzahlAnschluesse, string Original_ISYBemerkung2, short? Original_ISYBaustoffSchachthals, short? Original_ISYBaustoffSchachtUnterteil, short? Original_ISYBaustoffSchachtGerinne, short? Original_ISYSteigeisengaenge, string Original_ISYEinstieghilfe, string Original_ISYInnenschutz, string Original_ISYSchachtuebergangsplatte, string Original_ISYAbdeckplatte, short? Original_ISYHoehengenauigkeitSchachtsohle, double? Original_Ueberstauhaeufigkeit_zul, double? Original_Ueberstauvolumen_max_zul, double? Original_Ueberstauvolumen_max, double? Original_Ueberstauvolumen_mittl, double? Original_Ueberstaudauer_mittl, int? Original_Ueberstau_Anzahl, int? Original_Einstau_Anzahl, double? Original_Einstauhaeufigkeit, double? Original_Einstaudauer_mittl, string Original_Bemerkung, int? Original_ISYOrtSchadensPot, int? Original_ISYHydZklassESimUs_auto, int? Original_ISYHydZklassESimUs_man, int? Original_ISYHydZklassESimUf_auto, int? Original_ISYHydZklassESimUf_man, int? Original_ISYHydZklassLzUs_auto, int? Original_ISYHydZklassLzUs_man, int? Original_ISYHydZklassLzUf_auto, int? Original_ISYHydZklassLzUf_man, double? Original_ISYUfHfgkt_erf) {
            if ((Name == null)) {
                throw new global::System.ArgumentNullException("Name");
            }
            else {
                this.Adapter.UpdateCommand.Parameters[0].Value = ((string)(Name));
            }
            if ((alter_Name == null)) {
                this.Adapter.UpdateCommand.Parameters[1].Value = global::System.DBNull.Value;
            }
            else {
                this.Adapter.UpdateCommand.Parameters[1].Value = ((string)(alter_Name));
            }
            if ((X.HasValue == true)) {
                this.Adapter.UpdateCommand.Parameters[2].Value = ((double)(X.Value));
            }
            else {
                this.Adapter.UpdateCommand.Parameters[2].Value = global::System.DBNull.Value;
            }
            if ((Y.HasValue == true)) {
                this.Adapter.UpdateCommand.Parameters[3].Value = ((double)(Y.Value));
            }
            else {
                this.Adapter.UpdateCommand.Parameters[3].Value = global::System.DBNull.Value;
            }
            if ((Geländehöhe.HasValue == true)) {
                this.Adapter.UpdateCommand.Parameters[4].Value = ((double)(Geländehöhe.Value));
            }
            else {
                this.Adapter.UpdateCommand.Parameters[4].Value = global::System.DBNull.Value;
            }
            if ((Deckelhöhe.HasValue == true)) {
                this.Adapter.UpdateCommand.Parameters[5].Value = ((double)(Deckelhöhe.Value));
            }
            else {
                this.Adapter.UpdateCommand.Parameters[5].Value = global::System.DBNull.Value;
            }
            this.Adapter.UpdateCommand.Parameters[6].Value = ((bool)(Druckdichter_Deckel));
            if ((Sohlhöhe.HasValue == true)) {
                this.Adapter.UpdateCommand.Parameters[7].Value = ((double)(Sohlhöhe.Value));
            }
            else {
                this.Adapter.UpdateCommand.Parameters[7].Value = global::System.DBNull.Value;
            }
            if ((Schachtform.HasValue == true)) {
                this.Adapter.UpdateCommand.Parameters[8].Value = ((short)(Schachtform.Value));
            }
            else {
                this.Adapter.UpdateCommand.Parameters[8].Value = global::System.DBNull.Value;
            }
            if ((Schachtdurchmesser.HasValue == true)) {
                this.Adapter.UpdateCommand.Parameters[9].Value = ((double)(Schachtdurchmesser.Value));
            }
            else {
                this.Adapter.UpdateCommand.Parameters[9].Value = global::System.DBNull.Value;
            }
            if ((Schachtbreite.HasValue == true)) {
                this.Adapter.UpdateCommand.Parameters[10].Value = ((double)(Schachtbreite.Value));
            }
            else {
                this.Adapter.UpdateCommand.Parameters[10].Value = global::System.DBNull.Value;
            }
            if ((Kanalart == null)) {
                this.Adapter.UpdateCommand.Parameters[11].Value = global::System.DBNull.Value;
            }
            else {
                this.Adapter.UpdateCommand.Parameters[11].Value = ((string)(Kanalart));
            }
            if ((Schachtbaustoff == null)) {
                this.Adapter.UpdateCommand.Parameters[12].Value = global::System.DBNull.Value;
            }
            else {
                this.Adapter.UpdateCommand.Parameters[12].Value = ((string)(Schachtbaustoff));
            }
            if ((Straße.HasValue == true)) {
                this.Adapter.UpdateCommand.Parameters[13].Value = ((int)(Straße.Value));
            }
            else {
                this.Adapter.UpdateCommand.Parameters[13].Value = global::System.DBNull.Value;
            }
            if ((Planungsstatus.HasValue == true)) {
                this.Adapter.UpdateCommand.Parameters[14].Value = ((byte)(Planungsstatus.Value));
            }
            else {
                this.Adapter.UpdateCommand.Parameters[14].Value = global::System.DBNull.Value;
            }
            if ((Sanierungsstatus.HasValue == true)) {
                this.Adapter.UpdateCommand.Parameters[15].Value = ((byte)(Sanierungsstatus.Value));
            }
            else {
                this.Adapter.UpdateCommand.Parameters[15].Value = global::System.DBNull.Value;
            }
            if ((Baujahr.HasValue == true)) {
                this.Adapter.UpdateCommand.Parameters[16].Value = ((short)(Baujahr.Value));
            }
            else {
                this.Adapter.UpdateCommand.Parameters[16].Value = global::System.DBNull.Value;
            }
            if ((Überstauhäufigkeit.HasValue == true)) {
                this.Adapter.UpdateCommand.Parameters[17].Value = ((double)(Überstauhäufigkeit.Value));
            }
            else {
                this.Adapter.UpdateCommand.Parameters[17].Value = global::System.DBNull.Value;
            }
            if ((Handle == null)) {
                this.Adapter.UpdateCommand.Parameters[18].Value = global::System.DBNull.Value;
            }
            else {
                this.Adapter.UpdateCommand.Parameters[18].Value = ((string)(Handle));
            }
            if ((Flags.HasValue == true)) {
                this.Adapter.UpdateCommand.Parameters[19].Value = ((int)(Flags.Value));
            }
            else {
                this.Adapter.UpdateCommand.Parameters[19].Value = global::System.DBNull.Value;
            }
            if ((Color.HasValue == true)) {
                this.Adapter.UpdateCommand.Parameters[20].Value = ((int)(Color.Value));
            }
            else {
                this.Adapter.UpdateCommand.Parameters[20].Value = global::System.DBNull.Value;
            }
            this.Adapter.UpdateCommand.Parameters[21].Value = ((bool)(Beschriftung));
            if ((Zeit.HasValue == true)) {
                this.Adapter.UpdateCommand.Parameters[22].Value = ((System.DateTime)(Zeit.Value));
            }
            else {
                this.Adapter.UpdateCommand.Parameters[22].Value = global::System.DBNull.Value;
            }
            this.Adapter.UpdateCommand.Parameters[23].Value = ((bool)(Exportmarkierung));
            this.Adapter.UpdateCommand.Parameters[24].Value = ((bool)(Bearbeitet));
            if ((Ort == null)) {
                this.Adapter.UpdateCommand.Parameters[25].Value = global::System.DBNull.Value;
            }
            else {
                this.Adapter.UpdateCommand.Parameters[25].Value = ((string)(Ort));
            }
            if ((Ortsteil == null)) {
                this.Adapter.UpdateCommand.Parameters[26].Value = global::System.DBNull.Value;
            }
            else {
                this.Adapter.UpdateCommand.Parameters[26].Value = ((string)(Ortsteil));
            }
            if ((Wasserschutzzone == null)) {
                this.Adapter.UpdateCommand.Parameters[27].Value = global::System.DBNull.Value;
            }
            else {
                this.Adapter.UpdateCommand.Parameters[27].Value = ((string)(Wasserschutzzone));
            }
            if ((Herstellungsdatum == null)) {
                this.Adapter.UpdateCommand.Parameters[28].Value = global::System.DBNull.Value;
            }
            else {
                this.Adapter.UpdateCommand.Parameters[28].Value = ((string)(Herstellungsdatum));
            }
            if ((Herstellungskosten.HasValue == true)) {
                this.Adapter.UpdateCommand.Parameters[29].Value = ((double)(Herstellungskosten.Value));
            }
            else {
                this.Adapter.UpdateCommand.Parameters[29].Value = global::System.DBNull.Value;
            }
            if ((Abschreibungsverfahren.HasValue == true)) {
                this.Adapter.UpdateCommand.Parameters[30].Value = ((short)(Abschreibungsverfahren.Value));
            }
            else {
                this.Adapter.UpdateCommand.Parameters[30].Value = global::System.DBNull.Value;
            }
            if ((Abschreibungsprozentsatz.HasValue == true)) {
                this.Adapter.UpdateCommand.Parameters[31].Value = ((double)(Abschreibungsprozentsatz.Value));
            }
            else {
                this.Adapter.UpdateCommand.Parameters[31].Value = global::System.DBNull.Value;
            }
            if ((Abschreibungsdauer.HasValue == true)) {
                this.Adapter.UpdateCommand.Parameters[32].Value = ((short)(Abschreibungsdauer.Value));
            }
            else {
                this.Adapter.UpdateCommand.Parameters[32].Value = global::System.DBNull.Value;
            }
            if ((Typ.HasValue == true)) {
                this.Adapter.UpdateCommand.Parameters[33].Value = ((short)(Typ.Value));
            }
            else {
                this.Adapter.UpdateCommand.Parameters[33].Value = global::System.DBNull.Value;
            }
            if ((Art.HasValue == true)) {
                this.Adapter.UpdateCommand.Parameters[34].Value = ((short)(Art.Value));
            }
            else {
                this.Adapter.UpdateCommand.Parameters[34].Value = global::System.DBNull.Value;
            }
            if ((Bauwerk == null)) {
                this.Adapter.UpdateCommand.Parameters[35].Value = global::System.DBNull.Value;
            }
            else {
                this.Adapter.UpdateCommand.Parameters[35].Value = ((string)(Bauwerk));
            }
            if ((ISYLagegenauigkeitDeckel.HasValue == true)) {
                this.Adapter.UpdateCommand.Parameters[36].Value = ((short)(ISYLagegenauigkeitDeckel.Value));
            }
            else {
                this.Adapter.UpdateCommand.Parameters[36].Value = global::System.DBNull.Value;
            }
            if ((ISYHoehengenauigkeitDeckel.HasValue == true)) {
                this.Adapter.UpdateCommand.Parameters[37].Value = ((short)(ISYHoehengenauigkeitDeckel.Value));
            }
            else {
                this.Adapter.UpdateCommand.Parameters[37].Value = global::System.DBNull.Value;
            }
            if ((ISYBemerkung1 == null)) {
                this.Adapter.UpdateCommand.Parameters[38].Value = global::System.DBNull.Value;
            }
            else {
                this.Adapter.UpdateCommand.Parameters[38].Value = ((string)(ISYBemerkung1));
            }
            if ((ISYDeckelform == null)) {
                this.Adapter.UpdateCommand.Parameters[39].Value = global::System.DBNull.Value;
            }
            else {
                this.Adapter.UpdateCommand.Parameters[39].Value = ((string)(ISYDeckelform));
            }
            if ((ISYAbdeckungsklasse == null)) {
                this.Adapter.UpdateCommand.Parameters[40].Value = global::System.DBNull.Value;
            }
            else {
                this.Adapter.UpdateCommand.Parameters[40].Value = ((string)(ISYAbdeckungsklasse));
            }
            if ((ISYLaengeDeckel.HasValue == true)) {
                this.Adapter.UpdateCommand.Parameters[41].Value = ((double)(ISYLaengeDeckel.Value));
            }
            else {
                this.Adapter.UpdateCommand.Parameters[41].Value = global::System.DBNull.Value;
            }
            if ((ISYBreiteDeckel.HasValue == true)) {
                this.Adapter.UpdateCommand.Parameters[42].Value = ((double)(ISYBreiteDeckel.Value));
            }
            else {
                this.Adapter.UpdateCommand.Parameters[42].Value = global::System.DBNull.Value;
            }
            if ((ISYSchachthals == null)) {
                this.Adapter.UpdateCommand.Parameters[43].Value = global::System.DBNull.Value;
            }
            else {
                this.Adapter.UpdateCommand.Parameters[43].Value = ((string)(ISYSchachthals));
            }
            if ((ISYSchachtunterteilform == null)) {
                this.Adapter.UpdateCommand.Parameters[44].Value = global::System.DBNull.Value;
            }
            else {
                this.Adapter.UpdateCommand.Parameters[44].Value = ((string)(ISYSchachtunterteilform));
            }
            if ((ISYLaengeSchachtunterteil.HasValue == true)) {
                this.Adapter.UpdateCommand.Parameters[45].Value = ((double)(ISYLaengeSchachtunterteil.Value));
            }
            else {
                this.Adapter.UpdateCommand.Parameters[45].Value = global::System.DBNull.Value;
            }
            if ((ISYBreiteSchachtunterteil.HasValue == true)) {
                this.Adapter.UpdateCommand.Parameters[46].Value = ((double)(ISYBreiteSchachtunterteil.Value));
            }
            else {
                this.Adapter.UpdateCommand.Parameters[46].Value = global::System.DBNull.Value;
            }
            if ((ISYHoeheSchachtunterteil.HasValue == true)) {
                this.Adapter.UpdateCommand.Parameters[47].Value = ((double)(ISYHoeheSchachtunterteil.Value));
            }
            else {
                this.Adapter.UpdateCommand.Parameters[47].Value = global::System.DBNull.Value;
            }
            if ((ISYGerinneform.HasValue == true)) {
                this.Adapter.UpdateCommand.Parameters[48].Value = ((short)(ISYGerinneform.Value));
            }
            else {
                this.Adapter.UpdateCommand.Parameters[48].Value = global::System.DBNull.Value;
            }
            if ((ISYAnzahlAnschluesse.HasValue == true)) {
                this.Adapter.UpdateCommand.Parameters[49].Value = ((short)(ISYAnzahlAnschluesse.Value));
            }
            else {
                this.Adapter.UpdateCommand.Parameters[49].Value = global::System.DBNull.Value;
            }
            if ((ISYBemerkung2 == null)) {
                this.Adapter.UpdateCommand.Parameters[50].Value = global::System.DBNull.Value;
            }
            else {
                this.Adapter.UpdateCommand.Parameters[50].Value = ((string)(ISYBemerkung2));
            }
            if ((ISYBaustoffSchachthals.HasValue == true)) {
                this.Adapter.UpdateCommand.Parameters[51].Value = ((short)(ISYBaustoffSchachthals.Value));
            }
            else {
                this.Adapter.UpdateCommand.Parameters[51].Value = global::System.DBNull.Value;
            }
            if ((ISYBaustoffSchachtUnterteil.HasValue == true)) {
                this.Adapter.UpdateCommand.Parameters[52].Value = ((short)(ISYBaustoffSchachtUnterteil.Value));
            }
            else {
                this.Adapter.UpdateCommand.Parameters[52].Value = global::System.DBNull.Value;
            }
            if ((ISYBaustoffSchachtGerinne.HasValue == true)) {
                this.Adapter.UpdateCommand.Parameters[53].Value = ((short)(ISYBaustoffSchachtGerinne.Value));
            }
            else {
                this.Adapter.UpdateCommand.Parameters[53].Value = global::System.DBNull.Value;
            }
            if ((ISYSteigeisengaenge.HasValue == true)) {
                this.Adapter.UpdateCommand.Parameters[54].Value = ((short)(ISYSteigeisengaenge.Value));
            }
            else {
                this.Adapter.UpdateCommand.Parameters[54].Value = global::System.DBNull.Value;
            }
            if ((ISYEinstieghilfe == null)) {
                this.Adapter.UpdateCommand.Parameters[55].Value = global::System.DBNull.Value;
            }
            else {
                this.Adapter.UpdateCommand.Parameters[55].Value = ((string)(ISYEinstieghilfe));
            }
            if ((ISYInnenschutz == null)) {
                this.Adapter.UpdateCommand.Parameters[56].Value = global::System.DBNull.Value;
            }
            else {
                this.Adapter.UpdateCommand.Parameters[56].Value = ((string)(ISYInnenschutz));
            }
            if ((ISYSchachtuebergangsplatte == null)) {
                this.Adapter.UpdateCommand.Parameters[57].Value = global::System.DBNull.Value;
            }
            else {
                this.Adapter.UpdateCommand.Parameters[57].Value = ((string)(ISYSchachtuebergangsplatte));
            }
            if ((ISYAbdeckplatte == null)) {
                this.Adapter.UpdateCommand.Parameters[58].Value = global::System.DBNull.Value;
            }
            else {
                this.Adapter.UpdateCommand.Parameters[58].Value = ((string)(ISYAbdeckplatte));
            }
            if ((ISYHoehengenauigkeitSchachtsohle.HasValue == true)) {
                this.Adapter.UpdateCommand.Parameters[59].Value = ((short)(ISYHoehengenauigkeitSchachtsohle.Value));
            }
            else {
                this.Adapter.UpdateCommand.Parameters[59].Value = global::System.DBNull.Value;
            }
            if ((Ueberstauhaeufigkeit_zul.HasValue == true)) {
                this.Adapter.UpdateCommand.Parameters[60].Value = ((double)(Ueberstauhaeufigkeit_zul.Value));
            }
            else {
                this.Adapter.UpdateCommand.Parameters[60].Value = global::System.DBNull.Value;
            }
            if ((Ueberstauvolumen_max_zul.HasValue == true)) {
                this.Adapter.UpdateCommand.Parameters[61].Value = ((double)(Ueberstauvolumen_max_zul.Value));
            }
            else {
                this.Adapter.UpdateCommand.Parameters[61].Value = global::System.DBNull.Value;
            }
            if ((Ueberstauvolumen_max.HasValue == true)) {
                this.Adapter.UpdateCommand.Parameters[62].Value = ((double)(Ueberstauvolumen_max.Value));
            }
            else {
                this.Adapter.UpdateCommand.Parameters[62].Value = global::System.DBNull.Value;
            }
            if ((Ueberstauvolumen_mittl.HasValue == true)) {
                this.Adapter.UpdateCommand.Parameters[63].Value = ((double)(Ueberstauvolumen_mittl.Value));
            }
            else {
                this.Adapter.UpdateCommand.Parameters[63].Value = global::System.DBNull.Value;
            }
            if ((Ueberstaudauer_mittl.HasValue == true)) {
                this.Adapter.UpdateCommand.Parameters[64].Value = ((double)(Ueberstaudauer_mittl.Value));
            }
            else {
                this.Adapter.UpdateCommand.Parameters[64].Value = global::System.DBNull.Value;
            }
            if ((Ueberstau_Anzahl.HasValue == true)) {
                this.Adapter.UpdateCommand.Parameters[65].Value = ((int)(Ueberstau_Anzahl.Value));
            }
            else {
                this.Adapter.UpdateCommand.Parameters[65].Value = global::System.DBNull.Value;
            }
            if ((Einstau_Anzahl.HasValue == true)) {
                this.Adapter.UpdateCommand.Parameters[66].Value = ((int)(Einstau_Anzahl.Value));
            }
            else {
                this.Adapter.UpdateCommand.Parameters[66].Value = global::System.DBNull.Value;
            }
            if ((Einstauhaeufigkeit.HasValue == true)) {
                this.Adapter.UpdateCommand.Parameters[67].Value = ((double)(Einstauhaeufigkeit.Value));
            }
            else {
                this.Adapter.UpdateCommand.Parameters[67].Value = global::System.DBNull.Value;
            }
            if ((Einstaudauer_mittl.HasValue == true)) {
                this.Adapter.UpdateCommand.Parameters[68].Value = ((double)(Einstaudauer_mittl.Value));
            }
            else {
                this.Adapter.UpdateCommand.Parameters[68].Value = global::System.DBNull.Value;
            }
            if ((Bemerkung == null)) {
                this.Adapter.UpdateCommand.Parameters[69].Value = global::System.DBNull.Value;
            }
            else {
                this.Adapter.UpdateCommand.Parameters[69].Value = ((string)(Bemerkung));
            }
            if ((ISYOrtSchadensPot.HasValue == true)) {
                this.Adapter.UpdateCommand.Parameters[70].Value = ((int)(ISYOrtSchadensPot.Value));
            }
            else {
                this.Adapter.UpdateCommand.Parameters[70].Value = global::System.DBNull.Value;
            }
            if ((ISYHydZklassESimUs_auto.HasValue == true)) {
                this.Adapter.UpdateCommand.Parameters[71].Value = ((int)(ISYHydZklassESimUs_auto.Value));
            }
            else {
                this.Adapter.UpdateCommand.Parameters[71].Value = global::System.DBNull.Value;
            }
            if ((ISYHydZklassESimUs_man.HasValue == true)) {
                this.Adapter.UpdateCommand.Parameters[72].Value = ((int)(ISYHydZklassESimUs_man.Value));
            }
            else {
                this.Adapter.UpdateCommand.Parameters[72].Value = global::System.DBNull.Value;
            }
            if ((ISYHydZklassESimUf_auto.HasValue == true)) {
                this.Adapter.UpdateCommand.Parameters[73].Value = ((int)(ISYHydZklassESimUf_auto.Value));
            }
            else {
                this.Adapter.UpdateCommand.Parameters[73].Value = global::System.DBNull.Value;
            }
            if ((ISYHydZklassESimUf_man.HasValue == true)) {
                this.Adapter.UpdateCommand.Parameters[74].Value = ((int)(ISYHydZklassESimUf_man.Value));
            }
            else {
                this.Adapter.UpdateCommand.Parameters[74].Value = global::System.DBNull.Value;
            }
            if ((ISYHydZklassLzUs_auto.HasValue == true)) {
                this.Adapter.UpdateCommand.Parameters[75].Value = ((int)(ISYHydZklassLzUs_auto.Value));
            }
            else {
                this.Adapter.UpdateCommand.Parameters[75].Value = global::System.DBNull.Value;
            }
            if ((ISYHydZklassLzUs_man.HasValue == true)) {
                this.Adapter.UpdateCommand.Parameters[76].Value = ((int)(ISYHydZklassLzUs_man.Value));
            }
            else {
                this.Adapter.UpdateCommand.Parameters[76].Value = global::System.DBNull.Value;
            }
            if ((ISYHydZklassLzUf_auto.HasValue == true)) {
                this.Adapter.UpdateCommand.Parameters[77].Value = ((int)(ISYHydZklassLzUf_auto.Value));
            }
            else {
                this.Adapter.UpdateCommand.Parameters[77].Value = global::System.DBNull.Value;
            }
            if ((ISYHydZklassLzUf_man.HasValue == true)) {
                this.Adapter.UpdateCommand.Parameters[78].Value = ((int)(ISYHydZklassLzUf_man.Value));
            }
            else {
                this.Adapter.UpdateCommand.Parameters[78].Value = global::System.DBNull.Value;
            }
            if ((ISYUfHfgkt_erf.HasValue == true)) {
                this.Adapter.UpdateCommand.Parameters[79].Value = ((double)(ISYUfHfgkt_erf.Value));
            }
            else {
                this.Adapter.UpdateCommand.Parameters[79].Value = global::System.DBNull.Value;
            }
            if ((Original_Name == null)) {
                throw new global::System.ArgumentNullException("Original_Name");
            }
            else {
                this.Adapter.UpdateCommand.Parameters[80].Value = ((string)(Original_Name));
            }
            if ((Original_alter_Name == null)) {
                this.Adapter.UpdateCommand.Parameters[81].Value = ((object)(1));
                this.Adapter.UpdateCommand.Parameters[82].Value = global::System.DBNull.Value;
            }
            else {
                this.Adapter.UpdateCommand.Parameters[81].Value = ((object)(0));
                this.Adapter.UpdateCommand.Parameters[82].Value = ((string)(Original_alter_Name));
            }
            if ((Original_X.HasValue == true)) {
                this.Adapter.UpdateCommand.Parameters[83].Value = ((object)(0));
                this.Adapter.UpdateCommand.Parameters[84].Value = ((double)(Original_X.Value));
            }
            else {
                this.Adapter.UpdateCommand.Parameters[83].Value = ((object)(1));
                this.Adapter.UpdateCommand.Parameters[84].Value = global::System.DBNull.Value;
            }
            if ((Original_Y.HasValue == true)) {
                this.Adapter.UpdateCommand.Parameters[85].Value = ((object)(0));
                this.Adapter.UpdateCommand.Parameters[86].Value = ((double)(Original_Y.Value));
            }
            else {
                this.Adapter.UpdateCommand.Parameters[85].Value = ((object)(1));
                this.Adapter.UpdateCommand.Parameters[86].Value = global::System.DBNull.Value;
            }
            if ((Original_Geländehöhe.HasValue == true)) {
                this.Adapter.UpdateCommand.Parameters[87].Value = ((object)(0));
                this.Adapter.UpdateCommand.Parameters[88].Value = ((double)(Original_Geländehöhe.Value));
            }
            else {
                this.Adapter.UpdateCommand.Parameters[87].Value = ((object)(1));
                this.Adapter.UpdateCommand.Parameters[88].Value = global::System.DBNull.Value;
            }
            if ((Original_Deckelhöhe.HasValue == true)) {
                this.Adapter.UpdateCommand.Parameters[89].Value = ((object)(0));
                this.Adapter.UpdateCommand.Parameters[90].Value = ((double)(Original_Deckelhöhe.Value));
            }
            else {
                this.Adapter.UpdateCommand.Parameters[89].Value = ((object)(1));
                this.Adapter.UpdateCommand.Parameters[90].Value = global::System.DBNull.Value;
            }
            this.Adapter.UpdateCommand.Parameters[91].Value = ((object)(0));
            this.Adapter.UpdateCommand.Parameters[92].Value = ((bool)(Original_Druckdichter_Deckel));
            if ((Original_Sohlhöhe.HasValue == true)) {
                this.Adapter.UpdateCommand.Parameters[93].Value = ((object)(0));
                this.Adapter.UpdateCommand.Parameters[94].Value = ((double)(Original_Sohlhöhe.Value));
            }
            else {
                this.Adapter.UpdateCommand.Parameters[93].Value = ((object)(1));
                this.Adapter.UpdateCommand.Parameters[94].Value = global::System.DBNull.Value;
            }
            if ((Original_Schachtform.HasValue == true)) {
                this.Adapter.UpdateCommand.Parameters[95].Value = ((object)(0));
                this.Adapter.UpdateCommand.Parameters[96].Value = ((short)(Original_Schachtform.Value));
            }
            else {
                this.Adapter.UpdateCommand.Parameters[95].Value = ((object)(1));
                this.Adapter.UpdateCommand.Parameters[96].Value = global::System.DBNull.Value;
            }
            if ((Original_Schachtdurchmesser.HasValue == true)) {
                this.Adapter.UpdateCommand.Parameters[97].Value = ((object)(0));
                this.Adapter.UpdateCommand.Parameters[98].Value = ((double)(Original_Schachtdurchmesser.Value));
            }
            else {
                this.Adapter.UpdateCommand.Parameters[97].Value = ((object)(1));
                this.Adapter.UpdateCommand.Parameters[98].Value = global::System.DBNull.Value;
            }
            if ((Original_Schachtbreite.HasValue == true)) {
                this.Adapter.UpdateCommand.Parameters[99].Value = ((object)(0));
                this.Adapter.UpdateCommand.Parameters[100].Value = ((double)(Original_Schachtbreite.Value));
            }
            else {
                this.Adapter.UpdateCommand.Parameters[99].Value = ((object)(1));
                this.Adapter.UpdateCommand.Parameters[100].Value = global::System.DBNull.Value;
            }
            if ((Original_Kanalart == null)) {
                this.Adapter.UpdateCommand.Parameters[101].Value = ((object)(1));
                this.Adapter.UpdateCommand.Parameters[102].Value = global::System.DBNull.Value;
            }
            else {
                this.Adapter.UpdateCommand.Parameters[101].Value = ((object)(0));
                this.Adapter.UpdateCommand.Parameters[102].Value = ((string)(Original_Kanalart));
            }
            if ((Original_Schachtbaustoff == null)) {
                this.Adapter.UpdateCommand.Parameters[103].Value = ((object)(1));
                this.Adapter.UpdateCommand.Parameters[104].Value = global::System.DBNull.Value;
            }
            else {
                this.Adapter.UpdateCommand.Parameters[103].Value = ((object)(0));
                this.Adapter.UpdateCommand.Parameters[104].Value = ((string)(Original_Schachtbaustoff));
            }
            if ((Original_Straße.HasValue == true)) {
                this.Adapter.UpdateCommand.Parameters[105].Value = ((object)(0));
                this.Adapter.UpdateCommand.Parameters[106].Value = ((int)(Original_Straße.Value));
            }
            else {
                this.Adapter.UpdateCommand.Parameters[105].Value = ((object)(1));
                this.Adapter.UpdateCommand.Parameters[106].Value = global::System.DBNull.Value;
            }
            if ((Original_Planungsstatus.HasValue == true)) {
                this.Adapter.UpdateCommand.Parameters[107].Value = ((object)(0));
                this.Adapter.UpdateCommand.Parameters[108].Value = ((byte)(Original_Planungsstatus.Value));
            }
            else {
                this.Adapter.UpdateCommand.Parameters[107].Value = ((object)(1));
                this.Adapter.UpdateCommand.Parameters[108].Value = global::System.DBNull.Value;
            }
            if ((Original_Sanierungsstatus.HasValue == true)) {
                this.Adapter.UpdateCommand.Parameters[109].Value = ((object)(0));
                this.Adapter.UpdateCommand.Parameters[110].Value = ((byte)(Original_Sanierungsstatus.Value));
            }
            else {
                this.Adapter.UpdateCommand.Parameters[109].Value = ((object)(1));
                this.Adapter.UpdateCommand.Parameters[110].Value = global::System.DBNull.Value;
            }
            if ((Original_Baujahr.HasValue == true)) {
                this.Adapter.UpdateCommand.Parameters[111].Value = ((object)(0));
                this.Adapter.UpdateCommand.Parameters[112].Value = ((short)(Original_Baujahr.Value));
            }
            else {
                this.Adapter.UpdateCommand.Parameters[111].Value = ((object)(1));
                this.Adapter.UpdateCommand.Parameters[112].Value = global::System.DBNull.Value;
            }
            if ((Original_Überstauhäufigkeit.HasValue == true)) {
                this.Adapter.UpdateCommand.Parameters[113].Value = ((object)(0));
                this.Adapter.UpdateCommand.Parameters[114].Value = ((double)(Original_Überstauhäufigkeit.Value));
            }
            else {
                this.Adapter.UpdateCommand.Parameters[113].Value = ((object)(1));
                this.Adapter.UpdateCommand.Parameters[114].Value = global::System.DBNull.Value;
            }
            if ((Original_Handle == null)) {
                this.Adapter.UpdateCommand.Parameters[115].Value = ((object)(1));
                this.Adapter.UpdateCommand.Parameters[116].Value = global::System.DBNull.Value;
            }
            else {
                this.Adapter.UpdateCommand.Parameters[115].Value = ((object)(0));
                this.Adapter.UpdateCommand.Parameters[116].Value = ((string)(Original_Handle));
            }
            if ((Original_Flags.HasValue == true)) {
                this.Adapter.UpdateCommand.Parameters[117].Value = ((object)(0));
                this.Adapter.UpdateCommand.Parameters[118].Value = ((int)(Original_Flags.Value));
            }
            else {
                this.Adapter.UpdateCommand.Parameters[117].Value = ((object)(1));
                this.Adapter.UpdateCommand.Parameters[118].Value = global::System.DBNull.Value;
            }
            if ((Original_Color.HasValue == true)) {
                this.Adapter.UpdateCommand.Parameters[119].Value = ((object)(0));
                this.Adapter.UpdateCommand.Parameters[120].Value = ((int)(Original_Color.Value));
            }
            else {
                this.Adapter.UpdateCommand.Parameters[119].Value = ((object)(1));
                this.Adapter.UpdateCommand.Parameters[120].Value = global::System.DBNull.Value;
            }
            this.Adapter.UpdateCommand.Parameters[121].Value = ((object)(0));
            this.Adapter.UpdateCommand.Parameters[122].Value = ((bool)(Original_Beschriftung));
            if ((Original_Zeit.HasValue == true)) {
                this.Adapter.UpdateCommand.Parameters[123].Value = ((object)(0));
                this.Adapter.UpdateCommand.Parameters[124].Value = ((System.DateTime)(Original_Zeit.Value));
            }
            else {
                this.Adapter.UpdateCommand.Parameters[123].Value = ((object)(1));
                this.Adapter.UpdateCommand.Parameters[124].Value = global::System.DBNull.Value;
            }
            this.Adapter.UpdateCommand.Parameters[125].Value = ((object)(0));
            this.Adapter.UpdateCommand.Parameters[126].Value = ((bool)(Original_Exportmarkierung));
            this.Adapter.UpdateCommand.Parameters[127].Value = ((object)(0));
            this.Adapter.UpdateCommand.Parameters[128].Value = ((bool)(Original_Bearbeitet));
            if ((Original_Ort == null)) {
                this.Adapter.UpdateCommand.Parameters[129].Value = ((object)(1));
                this.Adapter.UpdateCommand.Parameters[130].Value = global::System.DBNull.Value;
            }
            else {
                this.Adapter.UpdateCommand.Parameters[129].Value = ((object)(0));
                this.Adapter.UpdateCommand.Parameters[130].Value = ((string)(Original_Ort));
            }
            if ((Original_Ortsteil == null)) {
                this.Adapter.UpdateCommand.Parameters[131].Value = ((object)(1));
                this.Adapter.UpdateCommand.Parameters[132].Value = global::System.DBNull.Value;
            }
            else {
                this.Adapter.UpdateCommand.Parameters[131].Value = ((object)(0));
                this.Adapter.UpdateCommand.Parameters[132].Value = ((string)(Original_Ortsteil));
            }
            if ((Original_Wasserschutzzone == null)) {
                this.Adapter.UpdateCommand.Parameters[133].Value = ((object)(1));
                this.Adapter.UpdateCommand.Parameters[134].Value = global::System.DBNull.Value;
            }
            else {
                this.Adapter.UpdateCommand.Parameters[133].Value = ((object)(0));
                this.Adapter.UpdateCommand.Parameters[134].Value = ((string)(Original_Wasserschutzzone));
            }
            if ((Original_Herstellungsdatum == null)) {
                this.Adapter.UpdateCommand.Parameters[135].Value = ((object)(1));
                this.Adapter.UpdateCommand.Parameters[136].Value = global::System.DBNull.Value;
            }
            else {
                this.Adapter.UpdateCommand.Parameters[135].Value = ((object)(0));
                this.Adapter.UpdateCommand.Parameters[136].Value = ((string)(Original_Herstellungsdatum));
            }
            if ((Original_Herstellungskosten.HasValue == true)) {
                this.Adapter.UpdateCommand.Parameters[137].Value = ((object)(0));
                this.Adapter.UpdateCommand.Parameters[138].Value = ((double)(Original_Herstellungskosten.Value));
            }
            else {
                this.Adapter.UpdateCommand.Parameters[137].Value = ((object)(1));
                this.Adapter.UpdateCommand.Parameters[138].Value = global::System.DBNull.Value;
            }
            if ((Original_Abschreibungsverfahren.HasValue == true)) {
                this.Adapter.UpdateCommand.Parameters[139].Value = ((object)(0));
                this.Adapter.UpdateCommand.Parameters[140].Value = ((short)(Original_Abschreibungsverfahren.Value));
            }
            else {
                this.Adapter.UpdateCommand.Parameters[139].Value = ((object)(1));
                this.Adapter.UpdateCommand.Parameters[140].Value = global::System.DBNull.Value;
            }
            if ((Original_Abschreibungsprozentsatz.HasValue == true)) {
                this.Adapter.UpdateCommand.Parameters[141].Value = ((object)(0));
                this.Adapter.UpdateCommand.Parameters[142].Value = ((double)(Original_Abschreibungsprozentsatz.Value));
            }
            else {
                this.Adapter.UpdateCommand.Parameters[141].Value = ((object)(1));
                this.Adapter.UpdateCommand.Parameters[142].Value = global::System.DBNull.Value;
            }
            if ((Original_Abschreibungsdauer.HasValue == true)) {
                this.Adapter.UpdateCommand.Parameters[143].Value = ((object)(0));
                this.Adapter.UpdateCommand.Parameters[144].Value = ((short)(Original_Abschreibungsdauer.Value));
            }
            else {
                this.Adapter.UpdateCommand.Parameters[143].Value = ((object)(1));
                this.Adapter.UpdateCommand.Parameters[144].Value = global::System.DBNull.Value;
            }
            if ((Original_Typ.HasValue == true)) {
                this.Adapter.UpdateCommand.Parameters[145].Value = ((object)(0));
                this.Adapter.UpdateCommand.Parameters[146].Value = ((short)(Original_Typ.Value));
            }
            else {
                this.Adapter.UpdateCommand.Parameters[145].Value = ((object)(1));
                this.Adapter.UpdateCommand.Parameters[146].Value = global::System.DBNull.Value;
            }
            if ((Original_Art.HasValue == true)) {
                this.Adapter.UpdateCommand.Parameters[147].Value = ((object)(0));
                this.Adapter.UpdateCommand.Parameters[148].Value = ((short)(Original_Art.Value));
            }
            else {
                this.Adapter.UpdateCommand.Parameters[147].Value = ((object)(1));
                this.Adapter.UpdateCommand.Parameters[148].Value = global::System.DBNull.Value;
            }
            if ((Original_Bauwerk == null)) {
                this.Adapter.UpdateCommand.Parameters[149].Value = ((object)(1));
                this.Adapter.UpdateCommand.Parameters[150].Value = global::System.DBNull.Value;
            }
            else {
                this.Adapter.UpdateCommand.Parameters[149].Value = ((object)(0));
                this.Adapter.UpdateCommand.Parameters[150].Value = ((string)(Original_Bauwerk));
            }
            if ((Original_ISYLagegenauigkeitDeckel.HasValue == true)) {
                this.Adapter.UpdateCommand.Parameters[151].Value = ((object)(0));
                this.Adapter.UpdateCommand.Parameters[152].Value = ((short)(Original_ISYLagegenauigkeitDeckel.Value));
            }
            else {
                this.Adapter.UpdateCommand.Parameters[151].Value = ((object)(1));
                this.Adapter.UpdateCommand.Parameters[152].Value = global::System.DBNull.Value;
            }
            if ((Original_ISYHoehengenauigkeitDeckel.HasValue == true)) {
                this.Adapter.UpdateCommand.Parameters[153].Value = ((object)(0));
                this.Adapter.UpdateCommand.Parameters[154].Value = ((short)(Original_ISYHoehengenauigkeitDeckel.Value));
            }
            else {
                this.Adapter.UpdateCommand.Parameters[153].Value = ((object)(1));
                this.Adapter.UpdateCommand.Parameters[154].Value = global::System.DBNull.Value;
            }
            if ((Original_ISYBemerkung1 == null)) {
                this.Adapter.UpdateCommand.Parameters[155].Value = ((object)(1));
                this.Adapter.UpdateCommand.Parameters[156].Value = global::System.DBNull.Value;
            }
            else {
                this.Adapter.UpdateCommand.Parameters[155].Value = ((object)(0));
                this.Adapter.UpdateCommand.Parameters[156].Value = ((string)(Original_ISYBemerkung1));
            }
            if ((Original_ISYDeckelform == null)) {
                this.Adapter.UpdateCommand.Parameters[157].Value = ((object)(1));
                this.Adapter.UpdateCommand.Parameters[158].Value = global::System.DBNull.Value;
            }
            else {
                this.Adapter.UpdateCommand.Parameters[157].Value = ((object)(0));
                this.Adapter.UpdateCommand.Parameters[158].Value = ((string)(Original_ISYDeckelform));
            }
            if ((Original_ISYAbdeckungsklasse == null)) {
                this.Adapter.UpdateCommand.Parameters[159].Value = ((object)(1));
                this.Adapter.UpdateCommand.Parameters[160].Value = global::System.DBNull.Value;
            }
            else {
                this.Adapter.UpdateCommand.Parameters[159].Value = ((object)(0));
                this.Adapter.UpdateCommand.Parameters[160].Value = ((string)(Original_ISYAbdeckungsklasse));
            }
            if ((Original_ISYLaengeDeckel.HasValue == true)) {
                this.Adapter.UpdateCommand.Parameters[161].Value = ((object)(0));
                this.Adapter.UpdateCommand.Parameters[162].Value = ((double)(Original_ISYLaengeDeckel.Value));
            }
            else {
                this.Adapter.UpdateCommand.Parameters[161].Value = ((object)(1));
                this.Adapter.UpdateCommand.Parameters[162].Value = global::System.DBNull.Value;
            }
            if ((Original_ISYBreiteDeckel.HasValue == true)) {
                this.Adapter.UpdateCommand.Parameters[163].Value = ((object)(0));
                this.Adapter.UpdateCommand.Parameters[164].Value = ((double)(Original_ISYBreiteDeckel.Value));
            }
            else {
                this.Adapter.UpdateCommand.Parameters[163].Value = ((object)(1));
                this.Adapter.UpdateCommand.Parameters[164].Value = global::System.DBNull.Value;
            }
            if ((Original_ISYSchachthals == null)) {
                this.Adapter.UpdateCommand.Parameters[165].Value = ((object)(1));
                this.Adapter.UpdateCommand.Parameters[166].Value = global::System.DBNull.Value;
            }
            else {
                this.Adapter.UpdateCommand.Parameters[165].Value = ((object)(0));
                this.Adapter.UpdateCommand.Parameters[166].Value = ((string)(Original_ISYSchachthals));
            }
            if ((Original_ISYSchachtunterteilform == null)) {
                this.Adapter.UpdateCommand.Parameters[167].Value = ((object)(1));
                this.Adapter.UpdateCommand.Parameters[168].Value = global::System.DBNull.Value;
            }
            else {
                this.Adapter.UpdateCommand.Parameters[167].Value = ((object)(0));
                this.Adapter.UpdateCommand.Parameters[168].Value = ((string)(Original_ISYSchachtunterteilform));
            }
            if ((Original_ISYLaengeSchachtunterteil.HasValue == true)) {
                this.Adapter.UpdateCommand.Parameters[169].Value = ((object)(0));
                this.Adapter.UpdateCommand.Parameters[170].Value = ((double)(Original_ISYLaengeSchachtunterteil.Value));
            }
            else {
                this.Adapter.UpdateCommand.Parameters[169].Value = ((object)(1));
                this.Adapter.UpdateCommand.Parameters[170].Value = global::System.DBNull.Value;
            }
            if ((Original_ISYBreiteSchachtunterteil.HasValue == true)) {
                this.Adapter.UpdateCommand.Parameters[171].Value = ((object)(0));
                this.Adapter.UpdateCommand.Parameters[172].Value = ((double)(Original_ISYBreiteSchachtunterteil.Value));
            }
            else {
                this.Adapter.UpdateCommand.Parameters[171].Value = ((object)(1));
                this.Adapter.UpdateCommand.Parameters[172].Value = global::System.DBNull.Value;
            }
            if ((Original_ISYHoeheSchachtunterteil.HasValue == true)) {
                this.Adapter.UpdateCommand.Parameters[173].Value = ((object)(0));
                this.Adapter.UpdateCommand.Parameters[174].Value = ((double)(Original_ISYHoeheSchachtunterteil.Value));
            }
            else {
                this.Adapter.UpdateCommand.Parameters[173].Value = ((object)(1));
                this.Adapter.UpdateCommand.Parameters[174].Value = global::System.DBNull.Value;
            }
            if ((Original_ISYGerinneform.HasValue == true)) {
                this.Adapter.UpdateCommand.Parameters[175].Value = ((object)(0));
                this.Adapter.UpdateCommand.Parameters[176].Value = ((short)(Original_ISYGerinneform.Value));
            }
            else {
                this.Adapter.UpdateCommand.Parameters[175].Value = ((object)(1));
                this.Adapter.UpdateCommand.Parameters[176].Value = global::System.DBNull.Value;
            }
            if ((Original_ISYAnzahlAnschluesse.HasValue == true)) {
                this.Adapter.UpdateCommand.Parameters[177].Value = ((object)(0));
                this.Adapter.UpdateCommand.Parameters[178].Value = ((short)(Original_ISYAnzahlAnschluesse.Value));
            }
            else {
                this.Adapter.UpdateCommand.Parameters[177].Value = ((object)(1));
                this.Adapter.UpdateCommand.Parameters[178].Value = global::System.DBNull.Value;
            }
            if ((Original_ISYBemerkung2 == null)) {
                this.Adapter.UpdateCommand.Parameters[179].Value = ((object)(1));
                this.Adapter.UpdateCommand.Parameters[180].Value = global::System.DBNull.Value;
            }
            else {
                this.Adapter.UpdateCommand.Parameters[179].Value = ((object)(0));
                this.Adapter.UpdateCommand.Parameters[180].Value = ((string)(Original_ISYBemerkung2));
            }
            if ((Original_ISYBaustoffSchachthals.HasValue == true)) {
                this.Adapter.UpdateCommand.Parameters[181].Value = ((object)(0));
                this.Adapter.UpdateCommand.Parameters[182].Value = ((short)(Original_ISYBaustoffSchachthals.Value));
            }
            else {
                this.Adapter.UpdateCommand.Parameters[181].Value = ((object)(1));
                this.Adapter.UpdateCommand.Parameters[182].Value = global::System.DBNull.Value;
            }
            if ((Original_ISYBaustoffSchachtUnterteil.HasValue == true)) {
                this.Adapter.UpdateCommand.Parameters[183].Value = ((object)(0));
                this.Adapter.UpdateCommand.Parameters[184].Value = ((short)(Original_ISYBaustoffSchachtUnterteil.Value));
            }
            else {
                this.Adapter.UpdateCommand.Parameters[183].Value = ((object)(1));
                this.Adapter.UpdateCommand.Parameters[184].Value = global::System.DBNull.Value;
            }
            if ((Original_ISYBaustoffSchachtGerinne.HasValue == true)) {
                this.Adapter.UpdateCommand.Parameters[185].Value = ((object)(0));
                this.Adapter.UpdateCommand.Parameters[186].Value = ((short)(Original_ISYBaustoffSchachtGerinne.Value));
            }
            else {
                this.Adapter.UpdateCommand.Parameters[185].Value = ((object)(1));
                this.Adapter.UpdateCommand.Parameters[186].Value = global::System.DBNull.Value;
            }
            if ((Original_ISYSteigeisengaenge.HasValue == true)) {
                this.Adapter.UpdateCommand.Parameters[187].Value = ((object)(0));
                this.Adapter.UpdateCommand.Parameters[188].Value = ((short)(Original_ISYSteigeisengaenge.Value));
            }
            else {
                this.Adapter.UpdateCommand.Parameters[187].Value = ((object)(1));
                this.Adapter.UpdateCommand.Parameters[188].Value = global::System.DBNull.Value;
            }
            if ((Original_ISYEinstieghilfe == null)) {
                this.Adapter.UpdateCommand.Parameters[189].Value = ((object)(1));
                this.Adapter.UpdateCommand.Parameters[190].Value = global::System.DBNull.Value;
            }
            else {
                this.Adapter.UpdateCommand.Parameters[189].Value = ((object)(0));
                this.Adapter.UpdateCommand.Parameters[190].Value = ((string)(Original_ISYEinstieghilfe));
            }
            if ((Original_ISYInnenschutz == null)) {
                this.Adapter.UpdateCommand.Parameters[191].Value = ((object)(1));
                this.Adapter.UpdateCommand.Parameters[192].Value = global::System.DBNull.Value;
            }
            else {
                this.Adapter.UpdateCommand.Parameters[191].Value = ((object)(0));
                this.Adapter.UpdateCommand.Parameters[192].Value = ((string)(Original_ISYInnenschutz));
            }
            if ((Original_ISYSchachtuebergangsplatte == null)) {
                this.Adapter.UpdateCommand.Parameters[193].Value = ((object)(1));
                this.Adapter.UpdateCommand.Parameters[194].Value = global::System.DBNull.Value;
            }
            else {
                this.Adapter.UpdateCommand.Parameters[193].Value = ((object)(0));
                this.Adapter.UpdateCommand.Parameters[194].Value = ((string)(Original_ISYSchachtuebergangsplatte));
            }
            if ((Original_ISYAbdeckplatte == null)) {
                this.Adapter.UpdateCommand.Parameters[195].Value = ((object)(1));
                this.Adapter.UpdateCommand.Parameters[196].Value = global::System.DBNull.Value;
            }
            else {
                this.Adapter.UpdateCommand.Parameters[195].Value = ((object)(0));
                this.Adapter.UpdateCommand.Parameters[196].Value = ((string)(Original_ISYAbdeckplatte));
            }
            if ((Original_ISYHoehengenauigkeitSchachtsohle.HasValue == true)) {
                this.Adapter.UpdateCommand.Parameters[197].Value = ((object)(0));
                this.Adapter.UpdateCommand.Parameters[198].Value = ((short)(Original_ISYHoehengenauigkeitSchachtsohle.Value));
            }
            else {
                this.Adapter.UpdateCommand.Parameters[197].Value = ((object)(1));
                this.Adapter.UpdateCommand.Parameters[198].Value = global::System.DBNull.Value;
            }
            if ((Original_Ueberstauhaeufigkeit_zul.HasValue == true)) {
                this.Adapter.UpdateCommand.Parameters[199].Value = ((object)(0));
                this.Adapter.UpdateCommand.Parameters[200].Value = ((double)(Original_Ueberstauhaeufigkeit_zul.Value));
            }
            else {
                this.Adapter.UpdateCommand.Parameters[199].Value = ((object)(1));
                this.Adapter.UpdateCommand.Parameters[200].Value = global::System.DBNull.Value;
            }
            if ((Original_Ueberstauvolumen_max_zul.HasValue == true)) {
                this.Adapter.UpdateCommand.Parameters[201].Value = ((object)(0));
                this.Adapter.UpdateCommand.Parameters[202].Value = ((double)(Original_Ueberstauvolumen_max_zul.Value));
            }
            else {
                this.Adapter.UpdateCommand.Parameters[201].Value = ((object)(1));
                this.Adapter.UpdateCommand.Parameters[202].Value = global::System.DBNull.Value;
            }
            if ((Original_Ueberstauvolumen_max.HasValue == true)) {
                this.Adapter.UpdateCommand.Parameters[203].Value = ((object)(0));
                this.Adapter.UpdateCommand.Parameters[204].Value = ((double)(Original_Ueberstauvolumen_max.Value));
            }
            else {
                this.Adapter.UpdateCommand.Parameters[203].Value = ((object)(1));
                this.Adapter.UpdateCommand.Parameters[204].Value = global::System.DBNull.Value;
            }
            if ((Original_Ueberstauvolumen_mittl.HasValue == true)) {
                this.Adapter.UpdateCommand.Parameters[205].Value = ((object)(0));
                this.Adapter.UpdateCommand.Parameters[206].Value = ((double)(Original_Ueberstauvolumen_mittl.Value));
            }
            else {
                this.Adapter.UpdateCommand.Parameters[205].Value = ((object)(1));
                this.Adapter.UpdateCommand.Parameters[206].Value = global::System.DBNull.Value;
            }
            if ((Original_Ueberstaudauer_mittl.HasValue == true)) {
                this.Adapter.UpdateCommand.Parameters[207].Value = ((object)(0));
                this.Adapter.UpdateCommand.Parameters[208].Value = ((double)(Original_Ueberstaudauer_mittl.Value));
            }
            else {
                this.Adapter.UpdateCommand.Parameters[207].Value = ((object)(1));
                this.Adapter.UpdateCommand.Parameters[208].Value = global::System.DBNull.Value;
            }
            if ((Original_Ueberstau_Anzahl.HasValue == true)) {
                this.Adapter.UpdateCommand.Parameters[209].Value = ((object)(0));
                this.Adapter.UpdateCommand.Parameters[210].Value = ((int)(Original_Ueberstau_Anzahl.Value));
            }
            else {
                this.Adapter.UpdateCommand.Parameters[209].Value = ((object)(1));
                this.Adapter.UpdateCommand.Parameters[210].Value = global::System.DBNull.Value;
            }
            if ((Original_Einstau_Anzahl.HasValue == true)) {
                this.Adapter.UpdateCommand.Parameters[211].Value = ((object)(0));
                this.Adapter.UpdateCommand.Parameters[212].Value = ((int)(Original_Einstau_Anzahl.Value));
            }
            else {
                this.Adapter.UpdateCommand.Parameters[211].Value = ((object)(1));
                this.Adapter.UpdateCommand.Parameters[212].Value = global::System.DBNull.Value;
            }
            if ((Original_Einstauhaeufigkeit.HasValue == true)) {
                this.Adapter.UpdateCommand.Parameters[213].Value = ((object)(0));
                this.Adapter.UpdateCommand.Parameters[214].Value = ((double)(Original_Einstauhaeufigkeit.Value));
            }
            else {
                this.Adapter.UpdateCommand.Parameters[213].Value = ((object)(1));
                this.Adapter.UpdateCommand.Parameters[214].Value = global::System.DBNull.Value;
            }
            if ((Original_Einstaudauer_mittl.HasValue == true)) {
                this.Adapter.UpdateCommand.Parameters[215].Value = ((object)(0));
                this.Adapter.UpdateCommand.Parameters[216].Value = ((double)(Original_Einstaudauer_mittl.Value));
            }
            else {
                this.Adapter.UpdateCommand.Parameters[215].Value = ((object)(1));
                this.Adapter.UpdateCommand.Parameters[216].Value = global::System.DBNull.Value;
            }
            if ((Original_Bemerkung == null)) {
                this.Adapter.UpdateCommand.Parameters[217].Value = ((object)(1));
                this.Adapter.UpdateCommand.Parameters[218].Value = global::System.DBNull.Value;
            }
            else {
                this.Adapter.UpdateCommand.Parameters[217].Value = ((object)(0));
                this.Adapter.UpdateCommand.Parameters[218].Value = ((string)(Original_Bemerkung));
            }
            if ((Original_ISYOrtSchadensPot.HasValue == true)) {
                this.Adapter.UpdateCommand.Parameters[219].Value = ((object)(0));
                this.Adapter.UpdateCommand.Parameters[220].Value = ((int)(Original_ISYOrtSchadensPot.Value));
            }
            else {
                this.Adapter.UpdateCommand.Parameters[219].Value = ((object)(1));
                this.Adapter.UpdateCommand.Parameters[220].Value = global::System.DBNull.Value;
            }
            if ((Original_ISYHydZklassESimUs_auto.HasValue == true)) {
                this.Adapter.UpdateCommand.Parameters[221].Value = ((object)(0));
                this.Adapter.UpdateCommand.Parameters[222].Value = ((int)(Original_ISYHydZklassESimUs_auto.Value));
            }
            else {
                this.Adapter.UpdateCommand.Parameters[221].Value = ((object)(1));
                this.Adapter.UpdateCommand.Parameters[222].Value = global::System.DBNull.Value;
            }
            if ((Original_ISYHydZklassESimUs_man.HasValue == true)) {
                this.Adapter.UpdateCommand.Parameters[223].Value = ((object)(0));
                this.Adapter.UpdateCommand.Parameters[224].Value = ((int)(Original_ISYHydZklassESimUs_man.Value));
            }
            else {
                this.Adapter.UpdateCommand.Parameters[223].Value = ((object)(1));
                this.Adapter.UpdateCommand.Parameters[224].Value = global::System.DBNull.Value;
            }
            if ((Original_ISYHydZklassESimUf_auto.HasValue == true)) {
                this.Adapter.UpdateCommand.Parameters[225].Value = ((object)(0));
                this.Adapter.UpdateCommand.Parameters[226].Value = ((int)(Original_ISYHydZklassESimUf_auto.Value));
            }
            else {
                this.Adapter.UpdateCommand.Parameters[225].Value = ((object)(1));
                this.Adapter.UpdateCommand.Parameters[226].Value = global::System.DBNull.Value;
            }
            if ((Original_ISYHydZklassESimUf_man.HasValue == true)) {
                this.Adapter.UpdateCommand.Parameters[227].Value = ((object)(0));
                this.Adapter.UpdateCommand.Parameters[228].Value = ((int)(Original_ISYHydZklassESimUf_man.Value));
            }
            else {
                this.Adapter.UpdateCommand.Parameters[227].Value = ((object)(1));
                this.Adapter.UpdateCommand.Parameters[228].Value = global::System.DBNull.Value;
            }
            if ((Original_ISYHydZklassLzUs_auto.HasValue == true)) {
                this.Adapter.UpdateCommand.Parameters[229].Value = ((object)(0));
                this.Adapter.UpdateCommand.Parameters[230].Value = ((int)(Original_ISYHydZklassLzUs_auto.Value));
            }
            else {
                this.Adapter.UpdateCommand.Parameters[229].Value = ((object)(1));
                this.Adapter.UpdateCommand.Parameters[230].Value = global::System.DBNull.Value;
            }
            if ((Original_ISYHydZklassLzUs_man.HasValue == true)) {
                this.Adapter.UpdateCommand.Parameters[231].Value = ((object)(0));
                this.Adapter.UpdateCommand.Parameters[232].Value = ((int)(Original_ISYHydZklassLzUs_man.Value));
            }
            else {
                this.Adapter.UpdateCommand.Parameters[231].Value = ((object)(1));
                this.Adapter.UpdateCommand.Parameters[232].Value = global::System.DBNull.Value;
            }
            if ((Original_ISYHydZklassLzUf_auto.HasValue == true)) {
                this.Adapter.UpdateCommand.Parameters[233].Value = ((object)(0));
                this.Adapter.UpdateCommand.Parameters[234].Value = ((int)(Original_ISYHydZklassLzUf_auto.Value));
            }
            else {
                this.Adapter.UpdateCommand.Parameters[233].Value = ((object)(1));
                this.Adapter.UpdateCommand.Parameters[234].Value = global::System.DBNull.Value;
            }
            if ((Original_ISYHydZklassLzUf_man.HasValue == true)) {
                this.Adapter.UpdateCommand.Parameters[235].Value = ((object)(0));
                this.Adapter.UpdateCommand.Parameters[236].Value = ((int)(Original_ISYHydZklassLzUf_man.Value));
            }
            else {
                this.Adapter.UpdateCommand.Parameters[235].Value = ((object)(1));
                this.Adapter.UpdateCommand.Parameters[236].Value = global::System.DBNull.Value;
            }
            if ((Original_ISYUfHfgkt_erf.HasValue == true)) {
                this.Adapter.UpdateCommand.Parameters[237].Value = ((object)(0));
                this.Adapter.UpdateCommand.Parameters[238].Value = ((double)(Original_ISYUfHfgkt_erf.Value));
            }
            else {
                this.Adapter.UpdateCommand.Parameters[237].Value = ((object)(1));
                this.Adapter.UpdateCommand.Parameters[238].Value = global::System.DBNull.Value;
            }
            global::System.Data.ConnectionState previousConnectionState = this.Adapter.UpdateCommand.Connection.State;
            if (((this.Adapter.UpdateCommand.Connection.State & global::System.Data.ConnectionState.Open) 
                        != global::System.Data.ConnectionState.Open)) {
                this.Adapter.UpdateCommand.Connection.Open();
            }
            int returnValue;
            try {
                returnValue = this.Adapter.UpdateCommand.ExecuteNonQuery();
            }
            finally {
                if ((previousConnectionState == global::System.Data.ConnectionState.Closed)) {
                    this.Adapter.UpdateCommand.Connection.Close();
                }
            }
            return returnValue;
        }
    }
}
#pragma warning restore 1591

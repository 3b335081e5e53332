/*
 * Inserts one row by copying eighty caller-supplied values into the positional parameters of the
 * insert command reached through Adapter, then executing that command once. Argument n lands in
 * parameter slot n. Null strings and nullables without a value become DBNull, and the four bool
 * arguments are copied as they are. Name is the one argument whose null is refused. The command
 * must already hold at least eighty parameters in this order. Its connection is opened on demand,
 * and it is closed again afterwards only if it was closed before the call.
 */
using System;
using System.Data;
using System.Data.OleDb;

namespace Evdania.Extran.Data.Net.DataSetHe6TableAdapters {
    /// <summary>
    ///Represents the connection and commands used to retrieve and save data.
    ///</summary>
    public partial class SchachtTableAdapter : global::System.ComponentModel.Component {

        /// <summary>
        ///Insert Command used for TableAdapter.
        ///</summary>
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "16.0.0.0")]
        [global::System.ComponentModel.Design.HelpKeywordAttribute("vs.data.TableAdapter")]
        [global::System.ComponentModel.DataObjectMethodAttribute(global::System.ComponentModel.DataObjectMethodType.Insert, true)]
        public virtual int Insert(string Name, string alter_Name, global::System.Nullable<double> X, global::System.Nullable<double> Y, global::System.Nullable<double> Geländehöhe, global::System.Nullable<double> Deckelhöhe, bool Druckdichter_Deckel, global::System.Nullable<double> Sohlhöhe, global::System.Nullable<short> Schachtform, global::System.Nullable<double> Schachtdurchmesser, global::System.Nullable<double> Schachtbreite, string Kanalart, string Schachtbaustoff, global::System.Nullable<int> Straße, global::System.Nullable<byte> Planungsstatus, global::System.Nullable<byte> Sanierungsstatus, global::System.Nullable<short> Baujahr, global::System.Nullable<double> Überstauhäufigkeit, string Handle, global::System.Nullable<int> Flags, global::System.Nullable<int> Color, bool Beschriftung, global::System.Nullable<System.DateTime> Zeit, bool Exportmarkierung, bool Bearbeitet, string Ort, string Ortsteil, string Wasserschutzzone, string Herstellungsdatum, global::System.Nullable<double> Herstellungskosten, global::System.Nullable<short> Abschreibungsverfahren, global::System.Nullable<double> Abschreibungsprozentsatz, global::System.Nullable<short> Abschreibungsdauer, global::System.Nullable<short> Typ, global::System.Nullable<short> Art, string Bauwerk, global::System.Nullable<short> ISYLagegenauigkeitDeckel, global::System.Nullable<short> ISYHoehengenauigkeitDeckel, string ISYBemerkung1, string ISYDeckelform, string ISYAbdeckungsklasse, global::System.Nullable<double> ISYLaengeDeckel, global::System.Nullable<double> ISYBreiteDeckel, string ISYSchachthals, string ISYSchachtunterteilform, global::System.Nullable<double> ISYLaengeSchachtunterteil, global::System.Nullable<double> ISYBreiteSchachtunterteil, global::System.Nullable<double> ISYHoeheSchachtunterteil, global::System.Nullable<short> ISYGerinneform, global::System.Nullable<short> ISYAnzahlAnschluesse, string ISYBemerkung2, global::System.Nullable<short> ISYBaustoffSchachthals, global::System.Nullable<short> ISYBaustoffSchachtUnterteil, global::System.Nullable<short> ISYBaustoffSchachtGerinne, global::System.Nullable<short> ISYSteigeisengaenge, string ISYEinstieghilfe, string ISYInnenschutz, string ISYSchachtuebergangsplatte, string ISYAbdeckplatte, global::System.Nullable<short> ISYHoehengenauigkeitSchachtsohle, global::System.Nullable<double> Ueberstauhaeufigkeit_zul, global::System.Nullable<double> Ueberstauvolumen_max_zul, global::System.Nullable<double> Ueberstauvolumen_max, global::System.Nullable<double> Ueberstauvolumen_mittl, global::System.Nullable<double> Ueberstaudauer_mittl, global::System.Nullable<int> Ueberstau_Anzahl, global::System.Nullable<int> Einstau_Anzahl, global::System.Nullable<double> Einstauhaeufigkeit, global::System.Nullable<double> Einstaudauer_mittl, string Bemerkung, global::System.Nullable<int> ISYOrtSchadensPot, global::System.Nullable<int> ISYHydZklassESimUs_auto, global::System.Nullable<int> ISYHydZklassESimUs_man, global::System.Nullable<int> ISYHydZklassESimUf_auto, global::System.Nullable<int> ISYHydZklassESimUf_man, global::System.Nullable<int> ISYHydZklassLzUs_auto, global::System.Nullable<int> ISYHydZklassLzUs_man, global::System.Nullable<int> ISYHydZklassLzUf_auto, global::System.Nullable<int> ISYHydZklassLzUf_man, global::System.Nullable<double> ISYUfHfgkt_erf) {
            // This check runs before any parameter is touched. So a thrown ArgumentNullException
            // sends nothing to the database, and every parameter value stays as the previous call
            // left it. An empty string is not null, passes the check and is stored as an empty
            // name.
            if ((Name == null)) {
                // The exception carries the argument's name as its parameter name, so callers can
                // tell which input was rejected without inspecting the message text.
                throw new global::System.ArgumentNullException("Name");
            }
            else {
                // Values are addressed by index, not by parameter name, so slot 0 must be the
                // command's parameter for Name. If the command's parameter collection were
                // reordered, values of compatible types would land silently in the wrong columns.
                // If it were shortened, the indexer would fail partway through, leaving earlier
                // slots already overwritten.
                this.Adapter.InsertCommand.Parameters[0].Value = ((string)(Name));
            }
            // Optional strings follow one rule throughout this method. Null becomes DBNull.Value,
            // so the column is written as SQL NULL, while any non-null string is passed through
            // unchanged. For example, alter_Name = null stores NULL, but an empty alter_Name
            // stores an empty string, not NULL.
            if ((alter_Name == null)) {
                this.Adapter.InsertCommand.Parameters[1].Value = global::System.DBNull.Value;
            }
            else {
                this.Adapter.InsertCommand.Parameters[1].Value = ((string)(alter_Name));
            }
            // Nullable numbers are tested with HasValue. X = 3.5 unwraps to 3.5, is boxed and
            // assigned, while X = null (HasValue false) takes the else branch and yields DBNull.
            // The cast on the unwrapped value does not change it, because the parameter receives
            // an object in both branches.
            if ((X.HasValue == true)) {
                this.Adapter.InsertCommand.Parameters[2].Value = ((double)(X.Value));
            }
            else {
                this.Adapter.InsertCommand.Parameters[2].Value = global::System.DBNull.Value;
            }
            if ((Y.HasValue == true)) {
                this.Adapter.InsertCommand.Parameters[3].Value = ((double)(Y.Value));
            }
            else {
                this.Adapter.InsertCommand.Parameters[3].Value = global::System.DBNull.Value;
            }
            // The height values in slots 4, 5 and 7 are set independently of each other. Nothing
            // here checks how they relate, so any combination the caller supplies is written as
            // given.
            if ((Geländehöhe.HasValue == true)) {
                this.Adapter.InsertCommand.Parameters[4].Value = ((double)(Geländehöhe.Value));
            }
            else {
                this.Adapter.InsertCommand.Parameters[4].Value = global::System.DBNull.Value;
            }
            if ((Deckelhöhe.HasValue == true)) {
                this.Adapter.InsertCommand.Parameters[5].Value = ((double)(Deckelhöhe.Value));
            }
            else {
                this.Adapter.InsertCommand.Parameters[5].Value = global::System.DBNull.Value;
            }
            // Druckdichter_Deckel is a plain bool with no null case, so this column always
            // receives true or false and never NULL through this method. The same holds for the
            // other bool arguments in slots 21, 23 and 24.
            this.Adapter.InsertCommand.Parameters[6].Value = ((bool)(Druckdichter_Deckel));
            if ((Sohlhöhe.HasValue == true)) {
                this.Adapter.InsertCommand.Parameters[7].Value = ((double)(Sohlhöhe.Value));
            }
            else {
                this.Adapter.InsertCommand.Parameters[7].Value = global::System.DBNull.Value;
            }
            // The declared width of each nullable argument (byte, short, int, double) fixes the
            // boxed type placed in the parameter. Here Schachtform arrives as a short, and a
            // caller holding an int must cast it explicitly before the call.
            if ((Schachtform.HasValue == true)) {
                this.Adapter.InsertCommand.Parameters[8].Value = ((short)(Schachtform.Value));
            }
            else {
                this.Adapter.InsertCommand.Parameters[8].Value = global::System.DBNull.Value;
            }
            // Schachtdurchmesser and Schachtbreite (slots 9 and 10) are both optional and not tied
            // to each other. Either, both or neither may be written as NULL.
            if ((Schachtdurchmesser.HasValue == true)) {
                this.Adapter.InsertCommand.Parameters[9].Value = ((double)(Schachtdurchmesser.Value));
            }
            else {
                this.Adapter.InsertCommand.Parameters[9].Value = global::System.DBNull.Value;
            }
            if ((Schachtbreite.HasValue == true)) {
                this.Adapter.InsertCommand.Parameters[10].Value = ((double)(Schachtbreite.Value));
            }
            else {
                this.Adapter.InsertCommand.Parameters[10].Value = global::System.DBNull.Value;
            }
            // Kanalart and Schachtbaustoff are free text. No length, trimming or allowed-value
            // check happens here, so whatever the database column accepts decides whether the
            // insert succeeds.
            if ((Kanalart == null)) {
                this.Adapter.InsertCommand.Parameters[11].Value = global::System.DBNull.Value;
            }
            else {
                this.Adapter.InsertCommand.Parameters[11].Value = ((string)(Kanalart));
            }
            if ((Schachtbaustoff == null)) {
                this.Adapter.InsertCommand.Parameters[12].Value = global::System.DBNull.Value;
            }
            else {
                this.Adapter.InsertCommand.Parameters[12].Value = ((string)(Schachtbaustoff));
            }
            // Straße is carried as an int rather than text. A value of 0 is written as 0, which is
            // distinct from passing null, which writes NULL.
            if ((Straße.HasValue == true)) {
                this.Adapter.InsertCommand.Parameters[13].Value = ((int)(Straße.Value));
            }
            else {
                this.Adapter.InsertCommand.Parameters[13].Value = global::System.DBNull.Value;
            }
            // Planungsstatus and Sanierungsstatus are bytes, so only 0 to 255 can reach slots 14
            // and 15. A wider value must be converted, or rejected, by the caller, because the
            // argument type cannot hold it.
            if ((Planungsstatus.HasValue == true)) {
                this.Adapter.InsertCommand.Parameters[14].Value = ((byte)(Planungsstatus.Value));
            }
            else {
                this.Adapter.InsertCommand.Parameters[14].Value = global::System.DBNull.Value;
            }
            if ((Sanierungsstatus.HasValue == true)) {
                this.Adapter.InsertCommand.Parameters[15].Value = ((byte)(Sanierungsstatus.Value));
            }
            else {
                this.Adapter.InsertCommand.Parameters[15].Value = global::System.DBNull.Value;
            }
            // Baujahr is a short, limiting it to -32768 through 32767. No plausibility check is
            // made, so any value in that range is written as given.
            if ((Baujahr.HasValue == true)) {
                this.Adapter.InsertCommand.Parameters[16].Value = ((short)(Baujahr.Value));
            }
            else {
                this.Adapter.InsertCommand.Parameters[16].Value = global::System.DBNull.Value;
            }
            // Überstauhäufigkeit in slot 17 is a separate argument from Ueberstauhaeufigkeit_zul
            // in slot 60. Each fills its own parameter, and neither is derived from the other.
            if ((Überstauhäufigkeit.HasValue == true)) {
                this.Adapter.InsertCommand.Parameters[17].Value = ((double)(Überstauhäufigkeit.Value));
            }
            else {
                this.Adapter.InsertCommand.Parameters[17].Value = global::System.DBNull.Value;
            }
            // Handle is optional text. Null stores NULL, and any other string, including an empty
            // one, is stored verbatim.
            if ((Handle == null)) {
                this.Adapter.InsertCommand.Parameters[18].Value = global::System.DBNull.Value;
            }
            else {
                this.Adapter.InsertCommand.Parameters[18].Value = ((string)(Handle));
            }
            // Flags and Color are passed through as ints with no masking or range check. Negative
            // values and values with high bits set reach the parameter unchanged.
            if ((Flags.HasValue == true)) {
                this.Adapter.InsertCommand.Parameters[19].Value = ((int)(Flags.Value));
            }
            else {
                this.Adapter.InsertCommand.Parameters[19].Value = global::System.DBNull.Value;
            }
            if ((Color.HasValue == true)) {
                this.Adapter.InsertCommand.Parameters[20].Value = ((int)(Color.Value));
            }
            else {
                this.Adapter.InsertCommand.Parameters[20].Value = global::System.DBNull.Value;
            }
            // Beschriftung, like the other bool arguments, has no null path and is written as its
            // current true or false value.
            this.Adapter.InsertCommand.Parameters[21].Value = ((bool)(Beschriftung));
            // Zeit is the only DateTime argument. No rounding, truncation or time-zone conversion
            // is done here, so the parameter gets exactly the DateTime the caller passed, or
            // DBNull when Zeit is null.
            if ((Zeit.HasValue == true)) {
                this.Adapter.InsertCommand.Parameters[22].Value = ((System.DateTime)(Zeit.Value));
            }
            else {
                this.Adapter.InsertCommand.Parameters[22].Value = global::System.DBNull.Value;
            }
            // Exportmarkierung and Bearbeitet are always written. A caller wanting defaults for
            // these columns must pass them explicitly, because the signature offers no way to omit
            // them.
            this.Adapter.InsertCommand.Parameters[23].Value = ((bool)(Exportmarkierung));
            this.Adapter.InsertCommand.Parameters[24].Value = ((bool)(Bearbeitet));
            // Ort, Ortsteil and Wasserschutzzone in slots 25 to 27 use the same null-to-DBNull
            // rule as the other strings. Empty strings are not converted to NULL.
            if ((Ort == null)) {
                this.Adapter.InsertCommand.Parameters[25].Value = global::System.DBNull.Value;
            }
            else {
                this.Adapter.InsertCommand.Parameters[25].Value = ((string)(Ort));
            }
            if ((Ortsteil == null)) {
                this.Adapter.InsertCommand.Parameters[26].Value = global::System.DBNull.Value;
            }
            else {
                this.Adapter.InsertCommand.Parameters[26].Value = ((string)(Ortsteil));
            }
            if ((Wasserschutzzone == null)) {
                this.Adapter.InsertCommand.Parameters[27].Value = global::System.DBNull.Value;
            }
            else {
                this.Adapter.InsertCommand.Parameters[27].Value = ((string)(Wasserschutzzone));
            }
            // Herstellungsdatum is taken as a string, not a DateTime, so it is written as text
            // with no parsing or format check. Whatever the caller passes is stored verbatim,
            // whether or not it reads as a date.
            if ((Herstellungsdatum == null)) {
                this.Adapter.InsertCommand.Parameters[28].Value = global::System.DBNull.Value;
            }
            else {
                this.Adapter.InsertCommand.Parameters[28].Value = ((string)(Herstellungsdatum));
            }
            // Herstellungskosten is passed through without a range check. Negative numbers, zero
            // and NaN all reach the parameter unchanged.
            if ((Herstellungskosten.HasValue == true)) {
                this.Adapter.InsertCommand.Parameters[29].Value = ((double)(Herstellungskosten.Value));
            }
            else {
                this.Adapter.InsertCommand.Parameters[29].Value = global::System.DBNull.Value;
            }
            // The values in slots 30 to 32 are assigned independently. Nothing here checks that
            // they agree with one another or that a percentage lies between any bounds.
            if ((Abschreibungsverfahren.HasValue == true)) {
                this.Adapter.InsertCommand.Parameters[30].Value = ((short)(Abschreibungsverfahren.Value));
            }
            else {
                this.Adapter.InsertCommand.Parameters[30].Value = global::System.DBNull.Value;
            }
            if ((Abschreibungsprozentsatz.HasValue == true)) {
                this.Adapter.InsertCommand.Parameters[31].Value = ((double)(Abschreibungsprozentsatz.Value));
            }
            else {
                this.Adapter.InsertCommand.Parameters[31].Value = global::System.DBNull.Value;
            }
            if ((Abschreibungsdauer.HasValue == true)) {
                this.Adapter.InsertCommand.Parameters[32].Value = ((short)(Abschreibungsdauer.Value));
            }
            else {
                this.Adapter.InsertCommand.Parameters[32].Value = global::System.DBNull.Value;
            }
            // Typ and Art are short codes passed through without validation against any list of
            // allowed values.
            if ((Typ.HasValue == true)) {
                this.Adapter.InsertCommand.Parameters[33].Value = ((short)(Typ.Value));
            }
            else {
                this.Adapter.InsertCommand.Parameters[33].Value = global::System.DBNull.Value;
            }
            if ((Art.HasValue == true)) {
                this.Adapter.InsertCommand.Parameters[34].Value = ((short)(Art.Value));
            }
            else {
                this.Adapter.InsertCommand.Parameters[34].Value = global::System.DBNull.Value;
            }
            // Bauwerk is optional text stored verbatim when not null.
            if ((Bauwerk == null)) {
                this.Adapter.InsertCommand.Parameters[35].Value = global::System.DBNull.Value;
            }
            else {
                this.Adapter.InsertCommand.Parameters[35].Value = ((string)(Bauwerk));
            }
            // Slots 36 through 59 apply the same two rules as the earlier arguments: null strings
            // and empty nullables become DBNull, and everything else is copied unchanged.
            if ((ISYLagegenauigkeitDeckel.HasValue == true)) {
                this.Adapter.InsertCommand.Parameters[36].Value = ((short)(ISYLagegenauigkeitDeckel.Value));
            }
            else {
                this.Adapter.InsertCommand.Parameters[36].Value = global::System.DBNull.Value;
            }
            if ((ISYHoehengenauigkeitDeckel.HasValue == true)) {
                this.Adapter.InsertCommand.Parameters[37].Value = ((short)(ISYHoehengenauigkeitDeckel.Value));
            }
            else {
                this.Adapter.InsertCommand.Parameters[37].Value = global::System.DBNull.Value;
            }
            if ((ISYBemerkung1 == null)) {
                this.Adapter.InsertCommand.Parameters[38].Value = global::System.DBNull.Value;
            }
            else {
                this.Adapter.InsertCommand.Parameters[38].Value = ((string)(ISYBemerkung1));
            }
            if ((ISYDeckelform == null)) {
                this.Adapter.InsertCommand.Parameters[39].Value = global::System.DBNull.Value;
            }
            else {
                this.Adapter.InsertCommand.Parameters[39].Value = ((string)(ISYDeckelform));
            }
            if ((ISYAbdeckungsklasse == null)) {
                this.Adapter.InsertCommand.Parameters[40].Value = global::System.DBNull.Value;
            }
            else {
                this.Adapter.InsertCommand.Parameters[40].Value = ((string)(ISYAbdeckungsklasse));
            }
            // ISYLaengeDeckel and ISYBreiteDeckel are separate optional doubles. Supplying one
            // without the other writes a value to one column and NULL to the other.
            if ((ISYLaengeDeckel.HasValue == true)) {
                this.Adapter.InsertCommand.Parameters[41].Value = ((double)(ISYLaengeDeckel.Value));
            }
            else {
                this.Adapter.InsertCommand.Parameters[41].Value = global::System.DBNull.Value;
            }
            if ((ISYBreiteDeckel.HasValue == true)) {
                this.Adapter.InsertCommand.Parameters[42].Value = ((double)(ISYBreiteDeckel.Value));
            }
            else {
                this.Adapter.InsertCommand.Parameters[42].Value = global::System.DBNull.Value;
            }
            // ISYSchachthals and ISYSchachtunterteilform are stored as text, unlike the numeric
            // ISY fields around them.
            if ((ISYSchachthals == null)) {
                this.Adapter.InsertCommand.Parameters[43].Value = global::System.DBNull.Value;
            }
            else {
                this.Adapter.InsertCommand.Parameters[43].Value = ((string)(ISYSchachthals));
            }
            if ((ISYSchachtunterteilform == null)) {
                this.Adapter.InsertCommand.Parameters[44].Value = global::System.DBNull.Value;
            }
            else {
                this.Adapter.InsertCommand.Parameters[44].Value = ((string)(ISYSchachtunterteilform));
            }
            // The three dimensions in slots 45 to 47 are not checked for being positive. Zero and
            // negative values are written as given, and only a null argument produces NULL.
            if ((ISYLaengeSchachtunterteil.HasValue == true)) {
                this.Adapter.InsertCommand.Parameters[45].Value = ((double)(ISYLaengeSchachtunterteil.Value));
            }
            else {
                this.Adapter.InsertCommand.Parameters[45].Value = global::System.DBNull.Value;
            }
            if ((ISYBreiteSchachtunterteil.HasValue == true)) {
                this.Adapter.InsertCommand.Parameters[46].Value = ((double)(ISYBreiteSchachtunterteil.Value));
            }
            else {
                this.Adapter.InsertCommand.Parameters[46].Value = global::System.DBNull.Value;
            }
            if ((ISYHoeheSchachtunterteil.HasValue == true)) {
                this.Adapter.InsertCommand.Parameters[47].Value = ((double)(ISYHoeheSchachtunterteil.Value));
            }
            else {
                this.Adapter.InsertCommand.Parameters[47].Value = global::System.DBNull.Value;
            }
            if ((ISYGerinneform.HasValue == true)) {
                this.Adapter.InsertCommand.Parameters[48].Value = ((short)(ISYGerinneform.Value));
            }
            else {
                this.Adapter.InsertCommand.Parameters[48].Value = global::System.DBNull.Value;
            }
            // ISYAnzahlAnschluesse is a short count with no lower bound check. A negative value
            // passes through, and 0 is stored as 0 rather than NULL.
            if ((ISYAnzahlAnschluesse.HasValue == true)) {
                this.Adapter.InsertCommand.Parameters[49].Value = ((short)(ISYAnzahlAnschluesse.Value));
            }
            else {
                this.Adapter.InsertCommand.Parameters[49].Value = global::System.DBNull.Value;
            }
            if ((ISYBemerkung2 == null)) {
                this.Adapter.InsertCommand.Parameters[50].Value = global::System.DBNull.Value;
            }
            else {
                this.Adapter.InsertCommand.Parameters[50].Value = ((string)(ISYBemerkung2));
            }
            // Slots 51 to 53 take short codes, not the text used for Schachtbaustoff in slot 12.
            // Callers therefore cannot reuse a string value here without converting it first.
            if ((ISYBaustoffSchachthals.HasValue == true)) {
                this.Adapter.InsertCommand.Parameters[51].Value = ((short)(ISYBaustoffSchachthals.Value));
            }
            else {
                this.Adapter.InsertCommand.Parameters[51].Value = global::System.DBNull.Value;
            }
            if ((ISYBaustoffSchachtUnterteil.HasValue == true)) {
                this.Adapter.InsertCommand.Parameters[52].Value = ((short)(ISYBaustoffSchachtUnterteil.Value));
            }
            else {
                this.Adapter.InsertCommand.Parameters[52].Value = global::System.DBNull.Value;
            }
            if ((ISYBaustoffSchachtGerinne.HasValue == true)) {
                this.Adapter.InsertCommand.Parameters[53].Value = ((short)(ISYBaustoffSchachtGerinne.Value));
            }
            else {
                this.Adapter.InsertCommand.Parameters[53].Value = global::System.DBNull.Value;
            }
            if ((ISYSteigeisengaenge.HasValue == true)) {
                this.Adapter.InsertCommand.Parameters[54].Value = ((short)(ISYSteigeisengaenge.Value));
            }
            else {
                this.Adapter.InsertCommand.Parameters[54].Value = global::System.DBNull.Value;
            }
            // The four text fields in slots 55 to 58 follow the string rule. Null means NULL, and
            // any other value, including an empty string, is kept.
            if ((ISYEinstieghilfe == null)) {
                this.Adapter.InsertCommand.Parameters[55].Value = global::System.DBNull.Value;
            }
            else {
                this.Adapter.InsertCommand.Parameters[55].Value = ((string)(ISYEinstieghilfe));
            }
            if ((ISYInnenschutz == null)) {
                this.Adapter.InsertCommand.Parameters[56].Value = global::System.DBNull.Value;
            }
            else {
                this.Adapter.InsertCommand.Parameters[56].Value = ((string)(ISYInnenschutz));
            }
            if ((ISYSchachtuebergangsplatte == null)) {
                this.Adapter.InsertCommand.Parameters[57].Value = global::System.DBNull.Value;
            }
            else {
                this.Adapter.InsertCommand.Parameters[57].Value = ((string)(ISYSchachtuebergangsplatte));
            }
            if ((ISYAbdeckplatte == null)) {
                this.Adapter.InsertCommand.Parameters[58].Value = global::System.DBNull.Value;
            }
            else {
                this.Adapter.InsertCommand.Parameters[58].Value = ((string)(ISYAbdeckplatte));
            }
            if ((ISYHoehengenauigkeitSchachtsohle.HasValue == true)) {
                this.Adapter.InsertCommand.Parameters[59].Value = ((short)(ISYHoehengenauigkeitSchachtsohle.Value));
            }
            else {
                this.Adapter.InsertCommand.Parameters[59].Value = global::System.DBNull.Value;
            }
            // The values in slots 60 to 68 are each optional on their own. A count of 0, for
            // example Ueberstau_Anzahl = 0, is written as 0, while null is written as NULL, so
            // callers must keep the two apart.
            if ((Ueberstauhaeufigkeit_zul.HasValue == true)) {
                this.Adapter.InsertCommand.Parameters[60].Value = ((double)(Ueberstauhaeufigkeit_zul.Value));
            }
            else {
                this.Adapter.InsertCommand.Parameters[60].Value = global::System.DBNull.Value;
            }
            if ((Ueberstauvolumen_max_zul.HasValue == true)) {
                this.Adapter.InsertCommand.Parameters[61].Value = ((double)(Ueberstauvolumen_max_zul.Value));
            }
            else {
                this.Adapter.InsertCommand.Parameters[61].Value = global::System.DBNull.Value;
            }
            if ((Ueberstauvolumen_max.HasValue == true)) {
                this.Adapter.InsertCommand.Parameters[62].Value = ((double)(Ueberstauvolumen_max.Value));
            }
            else {
                this.Adapter.InsertCommand.Parameters[62].Value = global::System.DBNull.Value;
            }
            if ((Ueberstauvolumen_mittl.HasValue == true)) {
                this.Adapter.InsertCommand.Parameters[63].Value = ((double)(Ueberstauvolumen_mittl.Value));
            }
            else {
                this.Adapter.InsertCommand.Parameters[63].Value = global::System.DBNull.Value;
            }
            if ((Ueberstaudauer_mittl.HasValue == true)) {
                this.Adapter.InsertCommand.Parameters[64].Value = ((double)(Ueberstaudauer_mittl.Value));
            }
            else {
                this.Adapter.InsertCommand.Parameters[64].Value = global::System.DBNull.Value;
            }
            // Ueberstau_Anzahl and Einstau_Anzahl are ints, whereas the neighbouring frequencies,
            // volumes and durations are doubles. Passing a fractional count requires a conversion
            // by the caller.
            if ((Ueberstau_Anzahl.HasValue == true)) {
                this.Adapter.InsertCommand.Parameters[65].Value = ((int)(Ueberstau_Anzahl.Value));
            }
            else {
                this.Adapter.InsertCommand.Parameters[65].Value = global::System.DBNull.Value;
            }
            if ((Einstau_Anzahl.HasValue == true)) {
                this.Adapter.InsertCommand.Parameters[66].Value = ((int)(Einstau_Anzahl.Value));
            }
            else {
                this.Adapter.InsertCommand.Parameters[66].Value = global::System.DBNull.Value;
            }
            if ((Einstauhaeufigkeit.HasValue == true)) {
                this.Adapter.InsertCommand.Parameters[67].Value = ((double)(Einstauhaeufigkeit.Value));
            }
            else {
                this.Adapter.InsertCommand.Parameters[67].Value = global::System.DBNull.Value;
            }
            if ((Einstaudauer_mittl.HasValue == true)) {
                this.Adapter.InsertCommand.Parameters[68].Value = ((double)(Einstaudauer_mittl.Value));
            }
            else {
                this.Adapter.InsertCommand.Parameters[68].Value = global::System.DBNull.Value;
            }
            // Bemerkung is written verbatim when not null. It is a different slot (69) from
            // ISYBemerkung1 and ISYBemerkung2 (38 and 50).
            if ((Bemerkung == null)) {
                this.Adapter.InsertCommand.Parameters[69].Value = global::System.DBNull.Value;
            }
            else {
                this.Adapter.InsertCommand.Parameters[69].Value = ((string)(Bemerkung));
            }
            // ISYOrtSchadensPot is an optional int copied as given.
            if ((ISYOrtSchadensPot.HasValue == true)) {
                this.Adapter.InsertCommand.Parameters[70].Value = ((int)(ISYOrtSchadensPot.Value));
            }
            else {
                this.Adapter.InsertCommand.Parameters[70].Value = global::System.DBNull.Value;
            }
            // Slots 71 to 78 hold four _auto/_man pairs. Each member is written separately, and
            // nothing here computes one from the other or prefers one when both are supplied.
            if ((ISYHydZklassESimUs_auto.HasValue == true)) {
                this.Adapter.InsertCommand.Parameters[71].Value = ((int)(ISYHydZklassESimUs_auto.Value));
            }
            else {
                this.Adapter.InsertCommand.Parameters[71].Value = global::System.DBNull.Value;
            }
            if ((ISYHydZklassESimUs_man.HasValue == true)) {
                this.Adapter.InsertCommand.Parameters[72].Value = ((int)(ISYHydZklassESimUs_man.Value));
            }
            else {
                this.Adapter.InsertCommand.Parameters[72].Value = global::System.DBNull.Value;
            }
            if ((ISYHydZklassESimUf_auto.HasValue == true)) {
                this.Adapter.InsertCommand.Parameters[73].Value = ((int)(ISYHydZklassESimUf_auto.Value));
            }
            else {
                this.Adapter.InsertCommand.Parameters[73].Value = global::System.DBNull.Value;
            }
            if ((ISYHydZklassESimUf_man.HasValue == true)) {
                this.Adapter.InsertCommand.Parameters[74].Value = ((int)(ISYHydZklassESimUf_man.Value));
            }
            else {
                this.Adapter.InsertCommand.Parameters[74].Value = global::System.DBNull.Value;
            }
            if ((ISYHydZklassLzUs_auto.HasValue == true)) {
                this.Adapter.InsertCommand.Parameters[75].Value = ((int)(ISYHydZklassLzUs_auto.Value));
            }
            else {
                this.Adapter.InsertCommand.Parameters[75].Value = global::System.DBNull.Value;
            }
            if ((ISYHydZklassLzUs_man.HasValue == true)) {
                this.Adapter.InsertCommand.Parameters[76].Value = ((int)(ISYHydZklassLzUs_man.Value));
            }
            else {
                this.Adapter.InsertCommand.Parameters[76].Value = global::System.DBNull.Value;
            }
            if ((ISYHydZklassLzUf_auto.HasValue == true)) {
                this.Adapter.InsertCommand.Parameters[77].Value = ((int)(ISYHydZklassLzUf_auto.Value));
            }
            else {
                this.Adapter.InsertCommand.Parameters[77].Value = global::System.DBNull.Value;
            }
            if ((ISYHydZklassLzUf_man.HasValue == true)) {
                this.Adapter.InsertCommand.Parameters[78].Value = ((int)(ISYHydZklassLzUf_man.Value));
            }
            else {
                this.Adapter.InsertCommand.Parameters[78].Value = global::System.DBNull.Value;
            }
            // Slot 79 is the highest index written, so the command needs at least eighty
            // parameters. Any parameter beyond slot 79 keeps whatever value it already had.
            if ((ISYUfHfgkt_erf.HasValue == true)) {
                this.Adapter.InsertCommand.Parameters[79].Value = ((double)(ISYUfHfgkt_erf.Value));
            }
            else {
                this.Adapter.InsertCommand.Parameters[79].Value = global::System.DBNull.Value;
            }
            // The state is recorded before anything changes, so the finally block can tell whether
            // this method was the one that opened the connection.
            ConnectionState previousConnectionState = this.Adapter.InsertCommand.Connection.State;
            // The test masks out everything but the Open flag. A Closed connection gives 0 & Open
            // = 0, which differs from Open, so it is opened. A connection in state Open |
            // Executing gives Open after masking and is left alone.
            if (((this.Adapter.InsertCommand.Connection.State & ConnectionState.Open) 
                        != ConnectionState.Open)) {
                // If Open throws, the exception leaves the method before the try block, so no
                // close is attempted. The parameter values assigned above remain on the command.
                this.Adapter.InsertCommand.Connection.Open();
            }
            try {
                // ExecuteNonQuery returns the number of rows the provider reports as affected, and
                // that count is returned to the caller unchanged.
                int returnValue = this.Adapter.InsertCommand.ExecuteNonQuery();
                return returnValue;
            }
            finally {
                // Only a connection that was exactly Closed before the call is closed again. This
                // runs whether ExecuteNonQuery returns or throws. A connection the caller had
                // already opened stays open, so several inserts can share one open connection
                // without it being reopened each time.
                if ((previousConnectionState == ConnectionState.Closed)) {
                    this.Adapter.InsertCommand.Connection.Close();
                }
            }
        }
    }
}

#pragma warning restore 1591

/*
 * Adds one row through the adapter's InsertCommand by copying the caller's arguments into its
 * parameters by index and running the command once. The arguments fill slots 0 to 84 in the order
 * they are declared: three value fields, three strings, seventy-eight nullable doubles in three
 * runs of twenty-six (Fl, Hr, Br), then the Exportmarkierung flag. A null string or a nullable
 * double without a value is written as DBNull.Value, so the database receives SQL NULL. The
 * connection is opened only if it is not already open, and it is closed afterwards only if it
 * started closed. The int returned is the row count reported by ExecuteNonQuery.
 */
namespace Evdania.Extran.Data.Net.DataSetHe6TableAdapters {
    using System;
    using System.Data;
    using System.Diagnostics;
    using System.ComponentModel;

    public partial class ProfileTableAdapter : global::System.ComponentModel.Component {
        #region Methods

        /// <summary>
        /// DataObjectMethodAttribute marks this as the default Insert method for data-source
        /// components that read that attribute. Every one of the 85 parameter slots is written on
        /// each call, so no value from an earlier call can carry over into the next row. OleDb
        /// binds parameters by position, not by name, so each slot number below must match the
        /// placeholder order of InsertCommand. Adding or moving an argument means shifting every
        /// later index. The method is virtual, so a subclass may replace the whole binding.
        /// </summary>
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "16.0.0.0")]
        [global::System.ComponentModel.Design.HelpKeywordAttribute("vs.data.TableAdapter")]
        [global::System.ComponentModel.DataObjectMethodAttribute(global::System.ComponentModel.DataObjectMethodType.Insert, true)]
        public virtual int Insert(short Nummer, bool Offen, bool Norm, string Bezeichnung, string Lang, string Bemerkung, global::System.Nullable<double> Fl01, global::System.Nullable<double> Fl02, global::System.Nullable<double> Fl03, global::System.Nullable<double> Fl04, global::System.Nullable<double> Fl05, global::System.Nullable<double> Fl06, global::System.Nullable<double> Fl07, global::System.Nullable<double> Fl08, global::System.Nullable<double> Fl09, global::System.Nullable<double> Fl10, global::System.Nullable<double> Fl11, global::System.Nullable<double> Fl12, global::System.Nullable<double> Fl13, global::System.Nullable<double> Fl14, global::System.Nullable<double> Fl15, global::System.Nullable<double> Fl16, global::System.Nullable<double> Fl17, global::System.Nullable<double> Fl18, global::System.Nullable<double> Fl19, global::System.Nullable<double> Fl20, global::System.Nullable<double> Fl21, global::System.Nullable<double> Fl22, global::System.Nullable<double> Fl23, global::System.Nullable<double> Fl24, global::System.Nullable<double> Fl25, global::System.Nullable<double> Fl26, global::System.Nullable<double> Hr01, global::System.Nullable<double> Hr02, global::System.Nullable<double> Hr03, global::System.Nullable<double> Hr04, global::System.Nullable<double> Hr05, global::System.Nullable<double> Hr06, global::System.Nullable<double> Hr07, global::System.Nullable<double> Hr08, global::System.Nullable<double> Hr09, global::System.Nullable<double> Hr10, global::System.Nullable<double> Hr11, global::System.Nullable<double> Hr12, global::System.Nullable<double> Hr13, global::System.Nullable<double> Hr14, global::System.Nullable<double> Hr15, global::System.Nullable<double> Hr16, global::System.Nullable<double> Hr17, global::System.Nullable<double> Hr18, global::System.Nullable<double> Hr19, global::System.Nullable<double> Hr20, global::System.Nullable<double> Hr21, global::System.Nullable<double> Hr22, global::System.Nullable<double> Hr23, global::System.Nullable<double> Hr24, global::System.Nullable<double> Hr25, global::System.Nullable<double> Hr26, global::System.Nullable<double> Br01, global::System.Nullable<double> Br02, global::System.Nullable<double> Br03, global::System.Nullable<double> Br04, global::System.Nullable<double> Br05, global::System.Nullable<double> Br06, global::System.Nullable<double> Br07, global::System.Nullable<double> Br08, global::System.Nullable<double> Br09, global::System.Nullable<double> Br10, global::System.Nullable<double> Br11, global::System.Nullable<double> Br12, global::System.Nullable<double> Br13, global::System.Nullable<double> Br14, global::System.Nullable<double> Br15, global::System.Nullable<double> Br16, global::System.Nullable<double> Br17, global::System.Nullable<double> Br18, global::System.Nullable<double> Br19, global::System.Nullable<double> Br20, global::System.Nullable<double> Br21, global::System.Nullable<double> Br22, global::System.Nullable<double> Br23, global::System.Nullable<double> Br24, global::System.Nullable<double> Br25, global::System.Nullable<double> Br26, bool Exportmarkierung) {
            ((global::System.Data.OleDb.OleDbParameter)(this.Adapter.InsertCommand.Parameters[0])).Value = ((short)(Nummer));
            ((global::System.Data.OleDb.OleDbParameter)(this.Adapter.InsertCommand.Parameters[1])).Value = ((bool)(Offen));
            ((global::System.Data.OleDb.OleDbParameter)(this.Adapter.InsertCommand.Parameters[2])).Value = ((bool)(Norm));
            // Slots 0 to 2 (Nummer, Offen, Norm) are value types that cannot be null, so they are
            // copied directly. Bezeichnung takes slot 3. A null reference is turned into
            // DBNull.Value because ADO.NET treats a null Value as no value supplied, not as SQL
            // NULL.
            if ((Bezeichnung == null)) {
                ((global::System.Data.OleDb.OleDbParameter)(this.Adapter.InsertCommand.Parameters[3])).Value = global::System.DBNull.Value;
            }
            else {
                ((global::System.Data.OleDb.OleDbParameter)(this.Adapter.InsertCommand.Parameters[3])).Value = ((string)(Bezeichnung));
            }
            // Lang uses the same null-to-DBNull rule in slot 4; any non-null string is passed
            // through unchanged.
            if ((Lang == null)) {
                ((global::System.Data.OleDb.OleDbParameter)(this.Adapter.InsertCommand.Parameters[4])).Value = global::System.DBNull.Value;
            }
            else {
                ((global::System.Data.OleDb.OleDbParameter)(this.Adapter.InsertCommand.Parameters[4])).Value = ((string)(Lang));
            }
            // Bemerkung fills slot 5, the last text slot; the nullable doubles begin right after
            // it at slot 6.
            if ((Bemerkung == null)) {
                ((global::System.Data.OleDb.OleDbParameter)(this.Adapter.InsertCommand.Parameters[5])).Value = global::System.DBNull.Value;
            }
            else {
                ((global::System.Data.OleDb.OleDbParameter)(this.Adapter.InsertCommand.Parameters[5])).Value = ((string)(Bemerkung));
            }
            // Fl01 to Fl26 occupy slots 6 to 31, so FlN lands at index 5 + N. A present value is
            // unwrapped to double, and an empty Nullable becomes DBNull.Value. Example: Fl01 = 2.5
            // puts 2.5 in slot 6, while Fl01 = null puts DBNull.Value there.
            if ((Fl01.HasValue == true)) {
                ((global::System.Data.OleDb.OleDbParameter)(this.Adapter.InsertCommand.Parameters[6])).Value = ((double)(Fl01.Value));
            }
            else {
                ((global::System.Data.OleDb.OleDbParameter)(this.Adapter.InsertCommand.Parameters[6])).Value = global::System.DBNull.Value;
            }
            // Fl02 goes to slot 7 (5 + 2). Only a missing value becomes NULL; 0.0 is stored as
            // zero.
            if ((Fl02.HasValue == true)) {
                ((global::System.Data.OleDb.OleDbParameter)(this.Adapter.InsertCommand.Parameters[7])).Value = ((double)(Fl02.Value));
            }
            else {
                ((global::System.Data.OleDb.OleDbParameter)(this.Adapter.InsertCommand.Parameters[7])).Value = global::System.DBNull.Value;
            }
            // Fl03 goes to slot 8. HasValue alone decides the branch, so NaN or infinity is passed
            // on as a real double.
            if ((Fl03.HasValue == true)) {
                ((global::System.Data.OleDb.OleDbParameter)(this.Adapter.InsertCommand.Parameters[8])).Value = ((double)(Fl03.Value));
            }
            else {
                ((global::System.Data.OleDb.OleDbParameter)(this.Adapter.InsertCommand.Parameters[8])).Value = global::System.DBNull.Value;
            }
            // Fl04 to slot 9; either branch writes the slot, so the previous call's value is
            // always overwritten.
            if ((Fl04.HasValue == true)) {
                ((global::System.Data.OleDb.OleDbParameter)(this.Adapter.InsertCommand.Parameters[9])).Value = ((double)(Fl04.Value));
            }
            else {
                ((global::System.Data.OleDb.OleDbParameter)(this.Adapter.InsertCommand.Parameters[9])).Value = global::System.DBNull.Value;
            }
            // Fl05 to slot 10 (5 + 5), DBNull.Value when the argument is null.
            if ((Fl05.HasValue == true)) {
                ((global::System.Data.OleDb.OleDbParameter)(this.Adapter.InsertCommand.Parameters[10])).Value = ((double)(Fl05.Value));
            }
            else {
                ((global::System.Data.OleDb.OleDbParameter)(this.Adapter.InsertCommand.Parameters[10])).Value = global::System.DBNull.Value;
            }
            // Fl06 to slot 11; the double cast only unwraps the Nullable and does not change the
            // number.
            if ((Fl06.HasValue == true)) {
                ((global::System.Data.OleDb.OleDbParameter)(this.Adapter.InsertCommand.Parameters[11])).Value = ((double)(Fl06.Value));
            }
            else {
                ((global::System.Data.OleDb.OleDbParameter)(this.Adapter.InsertCommand.Parameters[11])).Value = global::System.DBNull.Value;
            }
            // Fl07 to slot 12; for example, Fl07 = 1.25 stores 1.25 and Fl07 = null stores
            // DBNull.Value.
            if ((Fl07.HasValue == true)) {
                ((global::System.Data.OleDb.OleDbParameter)(this.Adapter.InsertCommand.Parameters[12])).Value = ((double)(Fl07.Value));
            }
            else {
                ((global::System.Data.OleDb.OleDbParameter)(this.Adapter.InsertCommand.Parameters[12])).Value = global::System.DBNull.Value;
            }
            // Fl08 to slot 13, following the same present-or-NULL rule.
            if ((Fl08.HasValue == true)) {
                ((global::System.Data.OleDb.OleDbParameter)(this.Adapter.InsertCommand.Parameters[13])).Value = ((double)(Fl08.Value));
            }
            else {
                ((global::System.Data.OleDb.OleDbParameter)(this.Adapter.InsertCommand.Parameters[13])).Value = global::System.DBNull.Value;
            }
            // Fl09 to slot 14; a mistyped index here would silently send this value to a
            // neighbouring column.
            if ((Fl09.HasValue == true)) {
                ((global::System.Data.OleDb.OleDbParameter)(this.Adapter.InsertCommand.Parameters[14])).Value = ((double)(Fl09.Value));
            }
            else {
                ((global::System.Data.OleDb.OleDbParameter)(this.Adapter.InsertCommand.Parameters[14])).Value = global::System.DBNull.Value;
            }
            // Fl10 to slot 15 (5 + 10).
            if ((Fl10.HasValue == true)) {
                ((global::System.Data.OleDb.OleDbParameter)(this.Adapter.InsertCommand.Parameters[15])).Value = ((double)(Fl10.Value));
            }
            else {
                ((global::System.Data.OleDb.OleDbParameter)(this.Adapter.InsertCommand.Parameters[15])).Value = global::System.DBNull.Value;
            }
            // Fl11 to slot 16; a missing value becomes DBNull.Value, a present one is written as
            // double.
            if ((Fl11.HasValue == true)) {
                ((global::System.Data.OleDb.OleDbParameter)(this.Adapter.InsertCommand.Parameters[16])).Value = ((double)(Fl11.Value));
            }
            else {
                ((global::System.Data.OleDb.OleDbParameter)(this.Adapter.InsertCommand.Parameters[16])).Value = global::System.DBNull.Value;
            }
            // Fl12 to slot 17.
            if ((Fl12.HasValue == true)) {
                ((global::System.Data.OleDb.OleDbParameter)(this.Adapter.InsertCommand.Parameters[17])).Value = ((double)(Fl12.Value));
            }
            else {
                ((global::System.Data.OleDb.OleDbParameter)(this.Adapter.InsertCommand.Parameters[17])).Value = global::System.DBNull.Value;
            }
            // Fl13 to slot 18, the midpoint of the Fl run (slots 6 to 31).
            if ((Fl13.HasValue == true)) {
                ((global::System.Data.OleDb.OleDbParameter)(this.Adapter.InsertCommand.Parameters[18])).Value = ((double)(Fl13.Value));
            }
            else {
                ((global::System.Data.OleDb.OleDbParameter)(this.Adapter.InsertCommand.Parameters[18])).Value = global::System.DBNull.Value;
            }
            // Fl14 to slot 19 (5 + 14).
            if ((Fl14.HasValue == true)) {
                ((global::System.Data.OleDb.OleDbParameter)(this.Adapter.InsertCommand.Parameters[19])).Value = ((double)(Fl14.Value));
            }
            else {
                ((global::System.Data.OleDb.OleDbParameter)(this.Adapter.InsertCommand.Parameters[19])).Value = global::System.DBNull.Value;
            }
            // Fl15 to slot 20; null still produces DBNull.Value rather than leaving the slot
            // untouched.
            if ((Fl15.HasValue == true)) {
                ((global::System.Data.OleDb.OleDbParameter)(this.Adapter.InsertCommand.Parameters[20])).Value = ((double)(Fl15.Value));
            }
            else {
                ((global::System.Data.OleDb.OleDbParameter)(this.Adapter.InsertCommand.Parameters[20])).Value = global::System.DBNull.Value;
            }
            // Fl16 to slot 21.
            if ((Fl16.HasValue == true)) {
                ((global::System.Data.OleDb.OleDbParameter)(this.Adapter.InsertCommand.Parameters[21])).Value = ((double)(Fl16.Value));
            }
            else {
                ((global::System.Data.OleDb.OleDbParameter)(this.Adapter.InsertCommand.Parameters[21])).Value = global::System.DBNull.Value;
            }
            // Fl17 to slot 22 (5 + 17).
            if ((Fl17.HasValue == true)) {
                ((global::System.Data.OleDb.OleDbParameter)(this.Adapter.InsertCommand.Parameters[22])).Value = ((double)(Fl17.Value));
            }
            else {
                ((global::System.Data.OleDb.OleDbParameter)(this.Adapter.InsertCommand.Parameters[22])).Value = global::System.DBNull.Value;
            }
            // Fl18 to slot 23; only HasValue decides between the number and NULL.
            if ((Fl18.HasValue == true)) {
                ((global::System.Data.OleDb.OleDbParameter)(this.Adapter.InsertCommand.Parameters[23])).Value = ((double)(Fl18.Value));
            }
            else {
                ((global::System.Data.OleDb.OleDbParameter)(this.Adapter.InsertCommand.Parameters[23])).Value = global::System.DBNull.Value;
            }
            // Fl19 to slot 24.
            if ((Fl19.HasValue == true)) {
                ((global::System.Data.OleDb.OleDbParameter)(this.Adapter.InsertCommand.Parameters[24])).Value = ((double)(Fl19.Value));
            }
            else {
                ((global::System.Data.OleDb.OleDbParameter)(this.Adapter.InsertCommand.Parameters[24])).Value = global::System.DBNull.Value;
            }
            // Fl20 to slot 25 (5 + 20).
            if ((Fl20.HasValue == true)) {
                ((global::System.Data.OleDb.OleDbParameter)(this.Adapter.InsertCommand.Parameters[25])).Value = ((double)(Fl20.Value));
            }
            else {
                ((global::System.Data.OleDb.OleDbParameter)(this.Adapter.InsertCommand.Parameters[25])).Value = global::System.DBNull.Value;
            }
            // Fl21 to slot 26; a negative value is passed as is, since no range check is made.
            if ((Fl21.HasValue == true)) {
                ((global::System.Data.OleDb.OleDbParameter)(this.Adapter.InsertCommand.Parameters[26])).Value = ((double)(Fl21.Value));
            }
            else {
                ((global::System.Data.OleDb.OleDbParameter)(this.Adapter.InsertCommand.Parameters[26])).Value = global::System.DBNull.Value;
            }
            // Fl22 to slot 27.
            if ((Fl22.HasValue == true)) {
                ((global::System.Data.OleDb.OleDbParameter)(this.Adapter.InsertCommand.Parameters[27])).Value = ((double)(Fl22.Value));
            }
            else {
                ((global::System.Data.OleDb.OleDbParameter)(this.Adapter.InsertCommand.Parameters[27])).Value = global::System.DBNull.Value;
            }
            // Fl23 to slot 28 (5 + 23).
            if ((Fl23.HasValue == true)) {
                ((global::System.Data.OleDb.OleDbParameter)(this.Adapter.InsertCommand.Parameters[28])).Value = ((double)(Fl23.Value));
            }
            else {
                ((global::System.Data.OleDb.OleDbParameter)(this.Adapter.InsertCommand.Parameters[28])).Value = global::System.DBNull.Value;
            }
            // Fl24 to slot 29.
            if ((Fl24.HasValue == true)) {
                ((global::System.Data.OleDb.OleDbParameter)(this.Adapter.InsertCommand.Parameters[29])).Value = ((double)(Fl24.Value));
            }
            else {
                ((global::System.Data.OleDb.OleDbParameter)(this.Adapter.InsertCommand.Parameters[29])).Value = global::System.DBNull.Value;
            }
            // Fl25 to slot 30, with the same present-or-NULL rule.
            if ((Fl25.HasValue == true)) {
                ((global::System.Data.OleDb.OleDbParameter)(this.Adapter.InsertCommand.Parameters[30])).Value = ((double)(Fl25.Value));
            }
            else {
                ((global::System.Data.OleDb.OleDbParameter)(this.Adapter.InsertCommand.Parameters[30])).Value = global::System.DBNull.Value;
            }
            // Fl26 to slot 31 closes the Fl run; 26 values fill slots 6 through 31.
            if ((Fl26.HasValue == true)) {
                ((global::System.Data.OleDb.OleDbParameter)(this.Adapter.InsertCommand.Parameters[31])).Value = ((double)(Fl26.Value));
            }
            else {
                ((global::System.Data.OleDb.OleDbParameter)(this.Adapter.InsertCommand.Parameters[31])).Value = global::System.DBNull.Value;
            }
            // Hr01 to Hr26 take slots 32 to 57, so HrN maps to index 31 + N. Hr01 lands at 32 and
            // Hr26 at 57. An empty Nullable again becomes DBNull.Value.
            if ((Hr01.HasValue == true)) {
                ((global::System.Data.OleDb.OleDbParameter)(this.Adapter.InsertCommand.Parameters[32])).Value = ((double)(Hr01.Value));
            }
            else {
                ((global::System.Data.OleDb.OleDbParameter)(this.Adapter.InsertCommand.Parameters[32])).Value = global::System.DBNull.Value;
            }
            // Hr02 to slot 33 (31 + 2).
            if ((Hr02.HasValue == true)) {
                ((global::System.Data.OleDb.OleDbParameter)(this.Adapter.InsertCommand.Parameters[33])).Value = ((double)(Hr02.Value));
            }
            else {
                ((global::System.Data.OleDb.OleDbParameter)(this.Adapter.InsertCommand.Parameters[33])).Value = global::System.DBNull.Value;
            }
            // Hr03 to slot 34; zero is a value and is stored as 0, not NULL.
            if ((Hr03.HasValue == true)) {
                ((global::System.Data.OleDb.OleDbParameter)(this.Adapter.InsertCommand.Parameters[34])).Value = ((double)(Hr03.Value));
            }
            else {
                ((global::System.Data.OleDb.OleDbParameter)(this.Adapter.InsertCommand.Parameters[34])).Value = global::System.DBNull.Value;
            }
            // Hr04 to slot 35.
            if ((Hr04.HasValue == true)) {
                ((global::System.Data.OleDb.OleDbParameter)(this.Adapter.InsertCommand.Parameters[35])).Value = ((double)(Hr04.Value));
            }
            else {
                ((global::System.Data.OleDb.OleDbParameter)(this.Adapter.InsertCommand.Parameters[35])).Value = global::System.DBNull.Value;
            }
            // Hr05 to slot 36 (31 + 5).
            if ((Hr05.HasValue == true)) {
                ((global::System.Data.OleDb.OleDbParameter)(this.Adapter.InsertCommand.Parameters[36])).Value = ((double)(Hr05.Value));
            }
            else {
                ((global::System.Data.OleDb.OleDbParameter)(this.Adapter.InsertCommand.Parameters[36])).Value = global::System.DBNull.Value;
            }
            // Hr06 to slot 37; every slot is rewritten on each call, so an omitted value never
            // keeps an older number.
            if ((Hr06.HasValue == true)) {
                ((global::System.Data.OleDb.OleDbParameter)(this.Adapter.InsertCommand.Parameters[37])).Value = ((double)(Hr06.Value));
            }
            else {
                ((global::System.Data.OleDb.OleDbParameter)(this.Adapter.InsertCommand.Parameters[37])).Value = global::System.DBNull.Value;
            }
            // Hr07 to slot 38.
            if ((Hr07.HasValue == true)) {
                ((global::System.Data.OleDb.OleDbParameter)(this.Adapter.InsertCommand.Parameters[38])).Value = ((double)(Hr07.Value));
            }
            else {
                ((global::System.Data.OleDb.OleDbParameter)(this.Adapter.InsertCommand.Parameters[38])).Value = global::System.DBNull.Value;
            }
            // Hr08 to slot 39 (31 + 8).
            if ((Hr08.HasValue == true)) {
                ((global::System.Data.OleDb.OleDbParameter)(this.Adapter.InsertCommand.Parameters[39])).Value = ((double)(Hr08.Value));
            }
            else {
                ((global::System.Data.OleDb.OleDbParameter)(this.Adapter.InsertCommand.Parameters[39])).Value = global::System.DBNull.Value;
            }
            // Hr09 to slot 40; for example, Hr09 = 3.0 stores 3.0 and Hr09 = null stores
            // DBNull.Value.
            if ((Hr09.HasValue == true)) {
                ((global::System.Data.OleDb.OleDbParameter)(this.Adapter.InsertCommand.Parameters[40])).Value = ((double)(Hr09.Value));
            }
            else {
                ((global::System.Data.OleDb.OleDbParameter)(this.Adapter.InsertCommand.Parameters[40])).Value = global::System.DBNull.Value;
            }
            // Hr10 to slot 41.
            if ((Hr10.HasValue == true)) {
                ((global::System.Data.OleDb.OleDbParameter)(this.Adapter.InsertCommand.Parameters[41])).Value = ((double)(Hr10.Value));
            }
            else {
                ((global::System.Data.OleDb.OleDbParameter)(this.Adapter.InsertCommand.Parameters[41])).Value = global::System.DBNull.Value;
            }
            // Hr11 to slot 42 (31 + 11).
            if ((Hr11.HasValue == true)) {
                ((global::System.Data.OleDb.OleDbParameter)(this.Adapter.InsertCommand.Parameters[42])).Value = ((double)(Hr11.Value));
            }
            else {
                ((global::System.Data.OleDb.OleDbParameter)(this.Adapter.InsertCommand.Parameters[42])).Value = global::System.DBNull.Value;
            }
            // Hr12 to slot 43; the value is unwrapped from the Nullable only after HasValue has
            // been checked.
            if ((Hr12.HasValue == true)) {
                ((global::System.Data.OleDb.OleDbParameter)(this.Adapter.InsertCommand.Parameters[43])).Value = ((double)(Hr12.Value));
            }
            else {
                ((global::System.Data.OleDb.OleDbParameter)(this.Adapter.InsertCommand.Parameters[43])).Value = global::System.DBNull.Value;
            }
            // Hr13 to slot 44, the midpoint of the Hr run.
            if ((Hr13.HasValue == true)) {
                ((global::System.Data.OleDb.OleDbParameter)(this.Adapter.InsertCommand.Parameters[44])).Value = ((double)(Hr13.Value));
            }
            else {
                ((global::System.Data.OleDb.OleDbParameter)(this.Adapter.InsertCommand.Parameters[44])).Value = global::System.DBNull.Value;
            }
            // Hr14 to slot 45 (31 + 14).
            if ((Hr14.HasValue == true)) {
                ((global::System.Data.OleDb.OleDbParameter)(this.Adapter.InsertCommand.Parameters[45])).Value = ((double)(Hr14.Value));
            }
            else {
                ((global::System.Data.OleDb.OleDbParameter)(this.Adapter.InsertCommand.Parameters[45])).Value = global::System.DBNull.Value;
            }
            // Hr15 to slot 46.
            if ((Hr15.HasValue == true)) {
                ((global::System.Data.OleDb.OleDbParameter)(this.Adapter.InsertCommand.Parameters[46])).Value = ((double)(Hr15.Value));
            }
            else {
                ((global::System.Data.OleDb.OleDbParameter)(this.Adapter.InsertCommand.Parameters[46])).Value = global::System.DBNull.Value;
            }
            // Hr16 to slot 47; NaN has HasValue true and is therefore not turned into NULL.
            if ((Hr16.HasValue == true)) {
                ((global::System.Data.OleDb.OleDbParameter)(this.Adapter.InsertCommand.Parameters[47])).Value = ((double)(Hr16.Value));
            }
            else {
                ((global::System.Data.OleDb.OleDbParameter)(this.Adapter.InsertCommand.Parameters[47])).Value = global::System.DBNull.Value;
            }
            // Hr17 to slot 48 (31 + 17).
            if ((Hr17.HasValue == true)) {
                ((global::System.Data.OleDb.OleDbParameter)(this.Adapter.InsertCommand.Parameters[48])).Value = ((double)(Hr17.Value));
            }
            else {
                ((global::System.Data.OleDb.OleDbParameter)(this.Adapter.InsertCommand.Parameters[48])).Value = global::System.DBNull.Value;
            }
            // Hr18 to slot 49.
            if ((Hr18.HasValue == true)) {
                ((global::System.Data.OleDb.OleDbParameter)(this.Adapter.InsertCommand.Parameters[49])).Value = ((double)(Hr18.Value));
            }
            else {
                ((global::System.Data.OleDb.OleDbParameter)(this.Adapter.InsertCommand.Parameters[49])).Value = global::System.DBNull.Value;
            }
            // Hr19 to slot 50 (31 + 19).
            if ((Hr19.HasValue == true)) {
                ((global::System.Data.OleDb.OleDbParameter)(this.Adapter.InsertCommand.Parameters[50])).Value = ((double)(Hr19.Value));
            }
            else {
                ((global::System.Data.OleDb.OleDbParameter)(this.Adapter.InsertCommand.Parameters[50])).Value = global::System.DBNull.Value;
            }
            // Hr20 to slot 51; the same index offset applies to every member of this run.
            if ((Hr20.HasValue == true)) {
                ((global::System.Data.OleDb.OleDbParameter)(this.Adapter.InsertCommand.Parameters[51])).Value = ((double)(Hr20.Value));
            }
            else {
                ((global::System.Data.OleDb.OleDbParameter)(this.Adapter.InsertCommand.Parameters[51])).Value = global::System.DBNull.Value;
            }
            // Hr21 to slot 52.
            if ((Hr21.HasValue == true)) {
                ((global::System.Data.OleDb.OleDbParameter)(this.Adapter.InsertCommand.Parameters[52])).Value = ((double)(Hr21.Value));
            }
            else {
                ((global::System.Data.OleDb.OleDbParameter)(this.Adapter.InsertCommand.Parameters[52])).Value = global::System.DBNull.Value;
            }
            // Hr22 to slot 53 (31 + 22).
            if ((Hr22.HasValue == true)) {
                ((global::System.Data.OleDb.OleDbParameter)(this.Adapter.InsertCommand.Parameters[53])).Value = ((double)(Hr22.Value));
            }
            else {
                ((global::System.Data.OleDb.OleDbParameter)(this.Adapter.InsertCommand.Parameters[53])).Value = global::System.DBNull.Value;
            }
            // Hr23 to slot 54.
            if ((Hr23.HasValue == true)) {
                ((global::System.Data.OleDb.OleDbParameter)(this.Adapter.InsertCommand.Parameters[54])).Value = ((double)(Hr23.Value));
            }
            else {
                ((global::System.Data.OleDb.OleDbParameter)(this.Adapter.InsertCommand.Parameters[54])).Value = global::System.DBNull.Value;
            }
            // Hr24 to slot 55 (31 + 24).
            if ((Hr24.HasValue == true)) {
                ((global::System.Data.OleDb.OleDbParameter)(this.Adapter.InsertCommand.Parameters[55])).Value = ((double)(Hr24.Value));
            }
            else {
                ((global::System.Data.OleDb.OleDbParameter)(this.Adapter.InsertCommand.Parameters[55])).Value = global::System.DBNull.Value;
            }
            // Hr25 to slot 56, present value or DBNull.Value.
            if ((Hr25.HasValue == true)) {
                ((global::System.Data.OleDb.OleDbParameter)(this.Adapter.InsertCommand.Parameters[56])).Value = ((double)(Hr25.Value));
            }
            else {
                ((global::System.Data.OleDb.OleDbParameter)(this.Adapter.InsertCommand.Parameters[56])).Value = global::System.DBNull.Value;
            }
            // Hr26 to slot 57 ends the Hr run; 26 values fill slots 32 through 57.
            if ((Hr26.HasValue == true)) {
                ((global::System.Data.OleDb.OleDbParameter)(this.Adapter.InsertCommand.Parameters[57])).Value = ((double)(Hr26.Value));
            }
            else {
                ((global::System.Data.OleDb.OleDbParameter)(this.Adapter.InsertCommand.Parameters[57])).Value = global::System.DBNull.Value;
            }
            // Br01 to Br26 take slots 58 to 83, so BrN sits at index 57 + N. Br26 lands at 83,
            // which leaves slot 84 for Exportmarkierung.
            if ((Br01.HasValue == true)) {
                ((global::System.Data.OleDb.OleDbParameter)(this.Adapter.InsertCommand.Parameters[58])).Value = ((double)(Br01.Value));
            }
            else {
                ((global::System.Data.OleDb.OleDbParameter)(this.Adapter.InsertCommand.Parameters[58])).Value = global::System.DBNull.Value;
            }
            // Br02 to slot 59 (57 + 2).
            if ((Br02.HasValue == true)) {
                ((global::System.Data.OleDb.OleDbParameter)(this.Adapter.InsertCommand.Parameters[59])).Value = ((double)(Br02.Value));
            }
            else {
                ((global::System.Data.OleDb.OleDbParameter)(this.Adapter.InsertCommand.Parameters[59])).Value = global::System.DBNull.Value;
            }
            // Br03 to slot 60; a missing value becomes DBNull.Value and a present one is written
            // as double.
            if ((Br03.HasValue == true)) {
                ((global::System.Data.OleDb.OleDbParameter)(this.Adapter.InsertCommand.Parameters[60])).Value = ((double)(Br03.Value));
            }
            else {
                ((global::System.Data.OleDb.OleDbParameter)(this.Adapter.InsertCommand.Parameters[60])).Value = global::System.DBNull.Value;
            }
            // Br04 to slot 61.
            if ((Br04.HasValue == true)) {
                ((global::System.Data.OleDb.OleDbParameter)(this.Adapter.InsertCommand.Parameters[61])).Value = ((double)(Br04.Value));
            }
            else {
                ((global::System.Data.OleDb.OleDbParameter)(this.Adapter.InsertCommand.Parameters[61])).Value = global::System.DBNull.Value;
            }
            // Br05 to slot 62 (57 + 5).
            if ((Br05.HasValue == true)) {
                ((global::System.Data.OleDb.OleDbParameter)(this.Adapter.InsertCommand.Parameters[62])).Value = ((double)(Br05.Value));
            }
            else {
                ((global::System.Data.OleDb.OleDbParameter)(this.Adapter.InsertCommand.Parameters[62])).Value = global::System.DBNull.Value;
            }
            // Br06 to slot 63; for example, Br06 = 0.5 stores 0.5.
            if ((Br06.HasValue == true)) {
                ((global::System.Data.OleDb.OleDbParameter)(this.Adapter.InsertCommand.Parameters[63])).Value = ((double)(Br06.Value));
            }
            else {
                ((global::System.Data.OleDb.OleDbParameter)(this.Adapter.InsertCommand.Parameters[63])).Value = global::System.DBNull.Value;
            }
            // Br07 to slot 64.
            if ((Br07.HasValue == true)) {
                ((global::System.Data.OleDb.OleDbParameter)(this.Adapter.InsertCommand.Parameters[64])).Value = ((double)(Br07.Value));
            }
            else {
                ((global::System.Data.OleDb.OleDbParameter)(this.Adapter.InsertCommand.Parameters[64])).Value = global::System.DBNull.Value;
            }
            // Br08 to slot 65 (57 + 8).
            if ((Br08.HasValue == true)) {
                ((global::System.Data.OleDb.OleDbParameter)(this.Adapter.InsertCommand.Parameters[65])).Value = ((double)(Br08.Value));
            }
            else {
                ((global::System.Data.OleDb.OleDbParameter)(this.Adapter.InsertCommand.Parameters[65])).Value = global::System.DBNull.Value;
            }
            // Br09 to slot 66; the value is overwritten every call, whether a number or NULL.
            if ((Br09.HasValue == true)) {
                ((global::System.Data.OleDb.OleDbParameter)(this.Adapter.InsertCommand.Parameters[66])).Value = ((double)(Br09.Value));
            }
            else {
                ((global::System.Data.OleDb.OleDbParameter)(this.Adapter.InsertCommand.Parameters[66])).Value = global::System.DBNull.Value;
            }
            // Br10 to slot 67.
            if ((Br10.HasValue == true)) {
                ((global::System.Data.OleDb.OleDbParameter)(this.Adapter.InsertCommand.Parameters[67])).Value = ((double)(Br10.Value));
            }
            else {
                ((global::System.Data.OleDb.OleDbParameter)(this.Adapter.InsertCommand.Parameters[67])).Value = global::System.DBNull.Value;
            }
            // Br11 to slot 68 (57 + 11).
            if ((Br11.HasValue == true)) {
                ((global::System.Data.OleDb.OleDbParameter)(this.Adapter.InsertCommand.Parameters[68])).Value = ((double)(Br11.Value));
            }
            else {
                ((global::System.Data.OleDb.OleDbParameter)(this.Adapter.InsertCommand.Parameters[68])).Value = global::System.DBNull.Value;
            }
            // Br12 to slot 69.
            if ((Br12.HasValue == true)) {
                ((global::System.Data.OleDb.OleDbParameter)(this.Adapter.InsertCommand.Parameters[69])).Value = ((double)(Br12.Value));
            }
            else {
                ((global::System.Data.OleDb.OleDbParameter)(this.Adapter.InsertCommand.Parameters[69])).Value = global::System.DBNull.Value;
            }
            // Br13 to slot 70, the midpoint of the Br run.
            if ((Br13.HasValue == true)) {
                ((global::System.Data.OleDb.OleDbParameter)(this.Adapter.InsertCommand.Parameters[70])).Value = ((double)(Br13.Value));
            }
            else {
                ((global::System.Data.OleDb.OleDbParameter)(this.Adapter.InsertCommand.Parameters[70])).Value = global::System.DBNull.Value;
            }
            // Br14 to slot 71 (57 + 14).
            if ((Br14.HasValue == true)) {
                ((global::System.Data.OleDb.OleDbParameter)(this.Adapter.InsertCommand.Parameters[71])).Value = ((double)(Br14.Value));
            }
            else {
                ((global::System.Data.OleDb.OleDbParameter)(this.Adapter.InsertCommand.Parameters[71])).Value = global::System.DBNull.Value;
            }
            // Br15 to slot 72; infinities and NaN are passed through because only HasValue is
            // tested.
            if ((Br15.HasValue == true)) {
                ((global::System.Data.OleDb.OleDbParameter)(this.Adapter.InsertCommand.Parameters[72])).Value = ((double)(Br15.Value));
            }
            else {
                ((global::System.Data.OleDb.OleDbParameter)(this.Adapter.InsertCommand.Parameters[72])).Value = global::System.DBNull.Value;
            }
            // Br16 to slot 73.
            if ((Br16.HasValue == true)) {
                ((global::System.Data.OleDb.OleDbParameter)(this.Adapter.InsertCommand.Parameters[73])).Value = ((double)(Br16.Value));
            }
            else {
                ((global::System.Data.OleDb.OleDbParameter)(this.Adapter.InsertCommand.Parameters[73])).Value = global::System.DBNull.Value;
            }
            // Br17 to slot 74 (57 + 17).
            if ((Br17.HasValue == true)) {
                ((global::System.Data.OleDb.OleDbParameter)(this.Adapter.InsertCommand.Parameters[74])).Value = ((double)(Br17.Value));
            }
            else {
                ((global::System.Data.OleDb.OleDbParameter)(this.Adapter.InsertCommand.Parameters[74])).Value = global::System.DBNull.Value;
            }
            // Br18 to slot 75.
            if ((Br18.HasValue == true)) {
                ((global::System.Data.OleDb.OleDbParameter)(this.Adapter.InsertCommand.Parameters[75])).Value = ((double)(Br18.Value));
            }
            else {
                ((global::System.Data.OleDb.OleDbParameter)(this.Adapter.InsertCommand.Parameters[75])).Value = global::System.DBNull.Value;
            }
            // Br19 to slot 76 (57 + 19).
            if ((Br19.HasValue == true)) {
                ((global::System.Data.OleDb.OleDbParameter)(this.Adapter.InsertCommand.Parameters[76])).Value = ((double)(Br19.Value));
            }
            else {
                ((global::System.Data.OleDb.OleDbParameter)(this.Adapter.InsertCommand.Parameters[76])).Value = global::System.DBNull.Value;
            }
            // Br20 to slot 77; null becomes DBNull.Value here as in every nullable slot.
            if ((Br20.HasValue == true)) {
                ((global::System.Data.OleDb.OleDbParameter)(this.Adapter.InsertCommand.Parameters[77])).Value = ((double)(Br20.Value));
            }
            else {
                ((global::System.Data.OleDb.OleDbParameter)(this.Adapter.InsertCommand.Parameters[77])).Value = global::System.DBNull.Value;
            }
            // Br21 to slot 78.
            if ((Br21.HasValue == true)) {
                ((global::System.Data.OleDb.OleDbParameter)(this.Adapter.InsertCommand.Parameters[78])).Value = ((double)(Br21.Value));
            }
            else {
                ((global::System.Data.OleDb.OleDbParameter)(this.Adapter.InsertCommand.Parameters[78])).Value = global::System.DBNull.Value;
            }
            // Br22 to slot 79 (57 + 22).
            if ((Br22.HasValue == true)) {
                ((global::System.Data.OleDb.OleDbParameter)(this.Adapter.InsertCommand.Parameters[79])).Value = ((double)(Br22.Value));
            }
            else {
                ((global::System.Data.OleDb.OleDbParameter)(this.Adapter.InsertCommand.Parameters[79])).Value = global::System.DBNull.Value;
            }
            // Br23 to slot 80.
            if ((Br23.HasValue == true)) {
                ((global::System.Data.OleDb.OleDbParameter)(this.Adapter.InsertCommand.Parameters[80])).Value = ((double)(Br23.Value));
            }
            else {
                ((global::System.Data.OleDb.OleDbParameter)(this.Adapter.InsertCommand.Parameters[80])).Value = global::System.DBNull.Value;
            }
            // Br24 to slot 81 (57 + 24).
            if ((Br24.HasValue == true)) {
                ((global::System.Data.OleDb.OleDbParameter)(this.Adapter.InsertCommand.Parameters[81])).Value = ((double)(Br24.Value));
            }
            else {
                ((global::System.Data.OleDb.OleDbParameter)(this.Adapter.InsertCommand.Parameters[81])).Value = global::System.DBNull.Value;
            }
            // Br25 to slot 82.
            if ((Br25.HasValue == true)) {
                ((global::System.Data.OleDb.OleDbParameter)(this.Adapter.InsertCommand.Parameters[82])).Value = ((double)(Br25.Value));
            }
            else {
                ((global::System.Data.OleDb.OleDbParameter)(this.Adapter.InsertCommand.Parameters[82])).Value = global::System.DBNull.Value;
            }
            // Br26 to slot 83 is the last nullable double. Exportmarkierung follows in slot 84
            // with no null check, since a bool always has a value.
            if ((Br26.HasValue == true)) {
                ((global::System.Data.OleDb.OleDbParameter)(this.Adapter.InsertCommand.Parameters[83])).Value = ((double)(Br26.Value));
            }
            else {
                ((global::System.Data.OleDb.OleDbParameter)(this.Adapter.InsertCommand.Parameters[83])).Value = global::System.DBNull.Value;
            }
            ((global::System.Data.OleDb.OleDbParameter)(this.Adapter.InsertCommand.Parameters[84])).Value = ((bool)(Exportmarkierung));
            // The state is captured before any Open call so that the finally block can tell
            // whether this call opened the connection. Reading it after Open would always show
            // Open, and the connection would never be closed.
            global::System.Data.ConnectionState previousConnectionState = this.Adapter.InsertCommand.Connection.State;
            // ConnectionState is a flags enum, so the test masks only the Open bit. A state of
            // Open | Executing still counts as open and is not reopened. Closed (0) fails the mask
            // and leads to Open.
            if (((this.Adapter.InsertCommand.Connection.State & global::System.Data.ConnectionState.Open) 
                        != global::System.Data.ConnectionState.Open)) {
                // Open runs outside the try block. If it throws, the finally block does not run,
                // no close is attempted, and the exception reaches the caller.
                this.Adapter.InsertCommand.Connection.Open();
            }
            // From here on the connection is open. The try block ensures the restoring step in
            // finally runs whether the command succeeds or throws.
            try {
                // ExecuteNonQuery returns the number of rows the statement affected, so an insert
                // of one row reports 1. A database error, such as a constraint violation, reaches
                // the caller as an exception rather than as a return value.
                int returnValue = this.Adapter.InsertCommand.ExecuteNonQuery();
                // A return inside try still runs finally before control leaves, so the count is
                // handed back only after the connection has been restored.
                return returnValue;
            }
            finally {
                // Only a connection that started Closed is closed again. One the caller had
                // already opened stays open, so a caller making several calls on the same
                // connection keeps it usable.
                if ((previousConnectionState == global::System.Data.ConnectionState.Closed)) {
                    // Closing here puts the connection back in the Closed state it had before the
                    // call, even when ExecuteNonQuery threw.
                    this.Adapter.InsertCommand.Connection.Close();
                }
            }
        }

        #endregion
    }
}
#pragma warning restore 1591

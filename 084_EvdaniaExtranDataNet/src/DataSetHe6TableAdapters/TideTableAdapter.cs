/*
 * Writes one tide record to the database through the insert command held by this table adapter.
 * The method takes 114 values and copies them by position into that command's parameter collection
 * at indexes 0 to 113. Each nullable argument without a value, and a null string, is sent as
 * DBNull so the column receives SQL NULL. The three non-nullable values are always sent as given.
 * The connection is opened only if needed, the command is executed, and the connection is closed
 * again only if it was closed beforehand. The number of affected rows is returned.
 */
namespace Evdania.Extran.Data.Net.DataSetHe6TableAdapters {
	/// <summary>
	/// Represents the connection and commands used to retrieve and save data.
	///</summary>
	public partial class TideTableAdapter : global::System.ComponentModel.Component {		
		/// <summary>
		/// DebuggerNonUserCode makes the debugger step over this method by default.
		/// DataObjectMethod with Insert and true marks it as the default insert method for
		/// data-source tools that discover methods by that attribute. Removing or changing these
		/// attributes does not change what the method does at run time.
		/// </summary>
		[global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
		[global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "16.0.0.0")]
		[global::System.ComponentModel.Design.HelpKeywordAttribute("vs.data.TableAdapter")]
		[global::System.ComponentModel.DataObjectMethodAttribute(global::System.ComponentModel.DataObjectMethodType.Insert, true)]
		public virtual int Insert(int Nummer, string Bezeichnung, byte? Koeffizientenberechnung, double? Tidenperiode, double? Tidenkoeffizient_0, double? Tidenkoeffizient_1, double? Tidenkoeffizient_2, double? Tidenkoeffizient_3, double? Tidenkoeffizient_4, double? Tidenkoeffizient_5, double? Tidenkoeffizient_6, double? Zeit_1, double? Wasserstand_1, double? Zeit_2, double? Wasserstand_2, double? Zeit_3, double? Wasserstand_3, double? Zeit_4, double? Wasserstand_4, double? Zeit_5, double? Wasserstand_5, double? Zeit_6, double? Wasserstand_6, double? Zeit_7, double? Wasserstand_7, double? Zeit_8, double? Wasserstand_8, double? Zeit_9, double? Wasserstand_9, double? Zeit_10, double? Wasserstand_10, double? Zeit_11, double? Wasserstand_11, double? Zeit_12, double? Wasserstand_12, double? Zeit_13, double? Wasserstand_13, double? Zeit_14, double? Wasserstand_14, double? Zeit_15, double? Wasserstand_15, double? Zeit_16, double? Wasserstand_16, double? Zeit_17, double? Wasserstand_17, double? Zeit_18, double? Wasserstand_18, double? Zeit_19, double? Wasserstand_19, double? Zeit_20, double? Wasserstand_20, double? Zeit_21, double? Wasserstand_21, double? Zeit_22, double? Wasserstand_22, double? Zeit_23, double? Wasserstand_23, double? Zeit_24, double? Wasserstand_24, double? Zeit_25, double? Wasserstand_25, double? Zeit_26, double? Wasserstand_26, double? Zeit_27, double? Wasserstand_27, double? Zeit_28, double? Wasserstand_28, double? Zeit_29, double? Wasserstand_29, double? Zeit_30, double? Wasserstand_30, double? Zeit_31, double? Wasserstand_31, double? Zeit_32, double? Wasserstand_32, double? Zeit_33, double? Wasserstand_33, double? Zeit_34, double? Wasserstand_34, double? Zeit_35, double? Wasserstand_35, double? Zeit_36, double? Wasserstand_36, double? Zeit_37, double? Wasserstand_37, double? Zeit_38, double? Wasserstand_38, double? Zeit_39, double? Wasserstand_39, double? Zeit_40, double? Wasserstand_40, double? Zeit_41, double? Wasserstand_41, double? Zeit_42, double? Wasserstand_42, double? Zeit_43, double? Wasserstand_43, double? Zeit_44, double? Wasserstand_44, double? Zeit_45, double? Wasserstand_45, double? Zeit_46, double? Wasserstand_46, double? Zeit_47, double? Wasserstand_47, double? Zeit_48, double? Wasserstand_48, bool Exportmarkierung, bool Bearbeitet, double? Wtide, short? Kotide, short? Nitide, short? Flags, System.DateTime? Zeit) {
			// Nummer goes to index 0 unconditionally. Because it is a plain int, a caller cannot
			// ask for NULL here; any int value, including 0 or a negative number, is passed
			// through unchanged. The cast to int is an identity conversion and only mirrors the
			// pattern used for the other parameters.
			this.Adapter.InsertCommand.Parameters[0].Value = ((int)(Nummer));
			// Only a null reference becomes DBNull. An empty string is not null, so it is stored
			// as an empty string rather than NULL. Callers who want NULL must pass null
			// explicitly.
			if ((Bezeichnung == null)) {
				this.Adapter.InsertCommand.Parameters[1].Value = global::System.DBNull.Value;
			}
			else {
				this.Adapter.InsertCommand.Parameters[1].Value = ((string)(Bezeichnung));
			}
			// For nullable arguments the test is HasValue, not a comparison with a default. A byte
			// value of 0 therefore is stored as 0, and only a missing value becomes NULL. The same
			// rule applies to every nullable parameter below, including doubles equal to 0.0.
			if ((Koeffizientenberechnung.HasValue == true)) {
				this.Adapter.InsertCommand.Parameters[2].Value = ((byte)(Koeffizientenberechnung.Value));
			}
			else {
				this.Adapter.InsertCommand.Parameters[2].Value = global::System.DBNull.Value;
			}
			// Tidenperiode goes to index 3, directly after the byte flag at index 2. A double is
			// passed as is, so values such as NaN or infinity are not filtered here. Whether the
			// database accepts them depends on the command and the column, which this method does
			// not check.
			if ((Tidenperiode.HasValue == true)) {
				// The cast of Value to double is an identity conversion. The stored number is
				// exactly the caller's value, with no rounding or scaling applied in this method.
				this.Adapter.InsertCommand.Parameters[3].Value = ((double)(Tidenperiode.Value));
			}
			else {
				this.Adapter.InsertCommand.Parameters[3].Value = global::System.DBNull.Value;
			}
			// The seven coefficients numbered 0 to 6 occupy indexes 4 to 10. Each index is the
			// coefficient number plus 4; for example, Tidenkoeffizient_0 goes to 4 and
			// Tidenkoeffizient_6 to 4 + 6 = 10. Each coefficient is checked on its own, so any
			// subset may be NULL. Nothing here requires the set to be complete.
			if ((Tidenkoeffizient_0.HasValue == true)) {
				this.Adapter.InsertCommand.Parameters[4].Value = ((double)(Tidenkoeffizient_0.Value));
			}
			else {
				this.Adapter.InsertCommand.Parameters[4].Value = global::System.DBNull.Value;
			}
			if ((Tidenkoeffizient_1.HasValue == true)) {
				this.Adapter.InsertCommand.Parameters[5].Value = ((double)(Tidenkoeffizient_1.Value));
			}
			else {
				this.Adapter.InsertCommand.Parameters[5].Value = global::System.DBNull.Value;
			}
			if ((Tidenkoeffizient_2.HasValue == true)) {
				this.Adapter.InsertCommand.Parameters[6].Value = ((double)(Tidenkoeffizient_2.Value));
			}
			else {
				this.Adapter.InsertCommand.Parameters[6].Value = global::System.DBNull.Value;
			}
			if ((Tidenkoeffizient_3.HasValue == true)) {
				this.Adapter.InsertCommand.Parameters[7].Value = ((double)(Tidenkoeffizient_3.Value));
			}
			else {
				this.Adapter.InsertCommand.Parameters[7].Value = global::System.DBNull.Value;
			}
			if ((Tidenkoeffizient_4.HasValue == true)) {
				this.Adapter.InsertCommand.Parameters[8].Value = ((double)(Tidenkoeffizient_4.Value));
			}
			else {
				this.Adapter.InsertCommand.Parameters[8].Value = global::System.DBNull.Value;
			}
			if ((Tidenkoeffizient_5.HasValue == true)) {
				this.Adapter.InsertCommand.Parameters[9].Value = ((double)(Tidenkoeffizient_5.Value));
			}
			else {
				this.Adapter.InsertCommand.Parameters[9].Value = global::System.DBNull.Value;
			}
			if ((Tidenkoeffizient_6.HasValue == true)) {
				this.Adapter.InsertCommand.Parameters[10].Value = ((double)(Tidenkoeffizient_6.Value));
			}
			else {
				this.Adapter.InsertCommand.Parameters[10].Value = global::System.DBNull.Value;
			}
			// From here on, 48 numbered pairs of time and water level fill indexes 11 to 106.
			// Zeit_n goes to 2n + 9 and Wasserstand_n to 2n + 10. Traced for n = 1, the pair lands
			// at 11 and 12; for n = 48, at 105 and 106. Each value is tested separately, so a pair
			// can be half-filled: a time without a level stores NULL only in the level column. No
			// ordering between the times is enforced.
			if ((Zeit_1.HasValue == true)) {
				this.Adapter.InsertCommand.Parameters[11].Value = ((double)(Zeit_1.Value));
			}
			else {
				this.Adapter.InsertCommand.Parameters[11].Value = global::System.DBNull.Value;
			}
			// Wasserstand_1 lands at 2 * 1 + 10 = 12, one index after its time. Keeping time and
			// level adjacent is what makes the 2n + 9 and 2n + 10 formula hold for every pair.
			if ((Wasserstand_1.HasValue == true)) {
				this.Adapter.InsertCommand.Parameters[12].Value = ((double)(Wasserstand_1.Value));
			}
			else {
				this.Adapter.InsertCommand.Parameters[12].Value = global::System.DBNull.Value;
			}
			if ((Zeit_2.HasValue == true)) {
				this.Adapter.InsertCommand.Parameters[13].Value = ((double)(Zeit_2.Value));
			}
			else {
				this.Adapter.InsertCommand.Parameters[13].Value = global::System.DBNull.Value;
			}
			if ((Wasserstand_2.HasValue == true)) {
				this.Adapter.InsertCommand.Parameters[14].Value = ((double)(Wasserstand_2.Value));
			}
			else {
				this.Adapter.InsertCommand.Parameters[14].Value = global::System.DBNull.Value;
			}
			if ((Zeit_3.HasValue == true)) {
				this.Adapter.InsertCommand.Parameters[15].Value = ((double)(Zeit_3.Value));
			}
			else {
				this.Adapter.InsertCommand.Parameters[15].Value = global::System.DBNull.Value;
			}
			if ((Wasserstand_3.HasValue == true)) {
				this.Adapter.InsertCommand.Parameters[16].Value = ((double)(Wasserstand_3.Value));
			}
			else {
				this.Adapter.InsertCommand.Parameters[16].Value = global::System.DBNull.Value;
			}
			if ((Zeit_4.HasValue == true)) {
				this.Adapter.InsertCommand.Parameters[17].Value = ((double)(Zeit_4.Value));
			}
			else {
				this.Adapter.InsertCommand.Parameters[17].Value = global::System.DBNull.Value;
			}
			if ((Wasserstand_4.HasValue == true)) {
				this.Adapter.InsertCommand.Parameters[18].Value = ((double)(Wasserstand_4.Value));
			}
			else {
				this.Adapter.InsertCommand.Parameters[18].Value = global::System.DBNull.Value;
			}
			if ((Zeit_5.HasValue == true)) {
				this.Adapter.InsertCommand.Parameters[19].Value = ((double)(Zeit_5.Value));
			}
			else {
				this.Adapter.InsertCommand.Parameters[19].Value = global::System.DBNull.Value;
			}
			if ((Wasserstand_5.HasValue == true)) {
				this.Adapter.InsertCommand.Parameters[20].Value = ((double)(Wasserstand_5.Value));
			}
			else {
				this.Adapter.InsertCommand.Parameters[20].Value = global::System.DBNull.Value;
			}
			if ((Zeit_6.HasValue == true)) {
				this.Adapter.InsertCommand.Parameters[21].Value = ((double)(Zeit_6.Value));
			}
			else {
				this.Adapter.InsertCommand.Parameters[21].Value = global::System.DBNull.Value;
			}
			if ((Wasserstand_6.HasValue == true)) {
				this.Adapter.InsertCommand.Parameters[22].Value = ((double)(Wasserstand_6.Value));
			}
			else {
				this.Adapter.InsertCommand.Parameters[22].Value = global::System.DBNull.Value;
			}
			if ((Zeit_7.HasValue == true)) {
				this.Adapter.InsertCommand.Parameters[23].Value = ((double)(Zeit_7.Value));
			}
			else {
				this.Adapter.InsertCommand.Parameters[23].Value = global::System.DBNull.Value;
			}
			if ((Wasserstand_7.HasValue == true)) {
				this.Adapter.InsertCommand.Parameters[24].Value = ((double)(Wasserstand_7.Value));
			}
			else {
				this.Adapter.InsertCommand.Parameters[24].Value = global::System.DBNull.Value;
			}
			if ((Zeit_8.HasValue == true)) {
				this.Adapter.InsertCommand.Parameters[25].Value = ((double)(Zeit_8.Value));
			}
			else {
				this.Adapter.InsertCommand.Parameters[25].Value = global::System.DBNull.Value;
			}
			if ((Wasserstand_8.HasValue == true)) {
				this.Adapter.InsertCommand.Parameters[26].Value = ((double)(Wasserstand_8.Value));
			}
			else {
				this.Adapter.InsertCommand.Parameters[26].Value = global::System.DBNull.Value;
			}
			if ((Zeit_9.HasValue == true)) {
				this.Adapter.InsertCommand.Parameters[27].Value = ((double)(Zeit_9.Value));
			}
			else {
				this.Adapter.InsertCommand.Parameters[27].Value = global::System.DBNull.Value;
			}
			if ((Wasserstand_9.HasValue == true)) {
				this.Adapter.InsertCommand.Parameters[28].Value = ((double)(Wasserstand_9.Value));
			}
			else {
				this.Adapter.InsertCommand.Parameters[28].Value = global::System.DBNull.Value;
			}
			// Checkpoint for the pair formula: Zeit_10 gives 2 * 10 + 9 = 29, and its level
			// Wasserstand_10 follows at 30. Anyone adding or removing a parameter before this
			// point must shift every later index by the same amount.
			if ((Zeit_10.HasValue == true)) {
				this.Adapter.InsertCommand.Parameters[29].Value = ((double)(Zeit_10.Value));
			}
			else {
				this.Adapter.InsertCommand.Parameters[29].Value = global::System.DBNull.Value;
			}
			if ((Wasserstand_10.HasValue == true)) {
				this.Adapter.InsertCommand.Parameters[30].Value = ((double)(Wasserstand_10.Value));
			}
			else {
				this.Adapter.InsertCommand.Parameters[30].Value = global::System.DBNull.Value;
			}
			if ((Zeit_11.HasValue == true)) {
				this.Adapter.InsertCommand.Parameters[31].Value = ((double)(Zeit_11.Value));
			}
			else {
				this.Adapter.InsertCommand.Parameters[31].Value = global::System.DBNull.Value;
			}
			if ((Wasserstand_11.HasValue == true)) {
				this.Adapter.InsertCommand.Parameters[32].Value = ((double)(Wasserstand_11.Value));
			}
			else {
				this.Adapter.InsertCommand.Parameters[32].Value = global::System.DBNull.Value;
			}
			if ((Zeit_12.HasValue == true)) {
				this.Adapter.InsertCommand.Parameters[33].Value = ((double)(Zeit_12.Value));
			}
			else {
				this.Adapter.InsertCommand.Parameters[33].Value = global::System.DBNull.Value;
			}
			if ((Wasserstand_12.HasValue == true)) {
				this.Adapter.InsertCommand.Parameters[34].Value = ((double)(Wasserstand_12.Value));
			}
			else {
				this.Adapter.InsertCommand.Parameters[34].Value = global::System.DBNull.Value;
			}
			if ((Zeit_13.HasValue == true)) {
				this.Adapter.InsertCommand.Parameters[35].Value = ((double)(Zeit_13.Value));
			}
			else {
				this.Adapter.InsertCommand.Parameters[35].Value = global::System.DBNull.Value;
			}
			if ((Wasserstand_13.HasValue == true)) {
				this.Adapter.InsertCommand.Parameters[36].Value = ((double)(Wasserstand_13.Value));
			}
			else {
				this.Adapter.InsertCommand.Parameters[36].Value = global::System.DBNull.Value;
			}
			if ((Zeit_14.HasValue == true)) {
				this.Adapter.InsertCommand.Parameters[37].Value = ((double)(Zeit_14.Value));
			}
			else {
				this.Adapter.InsertCommand.Parameters[37].Value = global::System.DBNull.Value;
			}
			if ((Wasserstand_14.HasValue == true)) {
				this.Adapter.InsertCommand.Parameters[38].Value = ((double)(Wasserstand_14.Value));
			}
			else {
				this.Adapter.InsertCommand.Parameters[38].Value = global::System.DBNull.Value;
			}
			if ((Zeit_15.HasValue == true)) {
				this.Adapter.InsertCommand.Parameters[39].Value = ((double)(Zeit_15.Value));
			}
			else {
				this.Adapter.InsertCommand.Parameters[39].Value = global::System.DBNull.Value;
			}
			if ((Wasserstand_15.HasValue == true)) {
				this.Adapter.InsertCommand.Parameters[40].Value = ((double)(Wasserstand_15.Value));
			}
			else {
				this.Adapter.InsertCommand.Parameters[40].Value = global::System.DBNull.Value;
			}
			if ((Zeit_16.HasValue == true)) {
				this.Adapter.InsertCommand.Parameters[41].Value = ((double)(Zeit_16.Value));
			}
			else {
				this.Adapter.InsertCommand.Parameters[41].Value = global::System.DBNull.Value;
			}
			if ((Wasserstand_16.HasValue == true)) {
				this.Adapter.InsertCommand.Parameters[42].Value = ((double)(Wasserstand_16.Value));
			}
			else {
				this.Adapter.InsertCommand.Parameters[42].Value = global::System.DBNull.Value;
			}
			if ((Zeit_17.HasValue == true)) {
				this.Adapter.InsertCommand.Parameters[43].Value = ((double)(Zeit_17.Value));
			}
			else {
				this.Adapter.InsertCommand.Parameters[43].Value = global::System.DBNull.Value;
			}
			if ((Wasserstand_17.HasValue == true)) {
				this.Adapter.InsertCommand.Parameters[44].Value = ((double)(Wasserstand_17.Value));
			}
			else {
				this.Adapter.InsertCommand.Parameters[44].Value = global::System.DBNull.Value;
			}
			if ((Zeit_18.HasValue == true)) {
				this.Adapter.InsertCommand.Parameters[45].Value = ((double)(Zeit_18.Value));
			}
			else {
				this.Adapter.InsertCommand.Parameters[45].Value = global::System.DBNull.Value;
			}
			if ((Wasserstand_18.HasValue == true)) {
				this.Adapter.InsertCommand.Parameters[46].Value = ((double)(Wasserstand_18.Value));
			}
			else {
				this.Adapter.InsertCommand.Parameters[46].Value = global::System.DBNull.Value;
			}
			if ((Zeit_19.HasValue == true)) {
				this.Adapter.InsertCommand.Parameters[47].Value = ((double)(Zeit_19.Value));
			}
			else {
				this.Adapter.InsertCommand.Parameters[47].Value = global::System.DBNull.Value;
			}
			if ((Wasserstand_19.HasValue == true)) {
				this.Adapter.InsertCommand.Parameters[48].Value = ((double)(Wasserstand_19.Value));
			}
			else {
				this.Adapter.InsertCommand.Parameters[48].Value = global::System.DBNull.Value;
			}
			// Zeit_20 maps to 2 * 20 + 9 = 49 and Wasserstand_20 to 50. The indexes are written as
			// literal constants, not computed, so each one must be kept consistent by hand.
			if ((Zeit_20.HasValue == true)) {
				this.Adapter.InsertCommand.Parameters[49].Value = ((double)(Zeit_20.Value));
			}
			else {
				this.Adapter.InsertCommand.Parameters[49].Value = global::System.DBNull.Value;
			}
			if ((Wasserstand_20.HasValue == true)) {
				this.Adapter.InsertCommand.Parameters[50].Value = ((double)(Wasserstand_20.Value));
			}
			else {
				this.Adapter.InsertCommand.Parameters[50].Value = global::System.DBNull.Value;
			}
			if ((Zeit_21.HasValue == true)) {
				this.Adapter.InsertCommand.Parameters[51].Value = ((double)(Zeit_21.Value));
			}
			else {
				this.Adapter.InsertCommand.Parameters[51].Value = global::System.DBNull.Value;
			}
			if ((Wasserstand_21.HasValue == true)) {
				this.Adapter.InsertCommand.Parameters[52].Value = ((double)(Wasserstand_21.Value));
			}
			else {
				this.Adapter.InsertCommand.Parameters[52].Value = global::System.DBNull.Value;
			}
			if ((Zeit_22.HasValue == true)) {
				this.Adapter.InsertCommand.Parameters[53].Value = ((double)(Zeit_22.Value));
			}
			else {
				this.Adapter.InsertCommand.Parameters[53].Value = global::System.DBNull.Value;
			}
			if ((Wasserstand_22.HasValue == true)) {
				this.Adapter.InsertCommand.Parameters[54].Value = ((double)(Wasserstand_22.Value));
			}
			else {
				this.Adapter.InsertCommand.Parameters[54].Value = global::System.DBNull.Value;
			}
			if ((Zeit_23.HasValue == true)) {
				this.Adapter.InsertCommand.Parameters[55].Value = ((double)(Zeit_23.Value));
			}
			else {
				this.Adapter.InsertCommand.Parameters[55].Value = global::System.DBNull.Value;
			}
			if ((Wasserstand_23.HasValue == true)) {
				this.Adapter.InsertCommand.Parameters[56].Value = ((double)(Wasserstand_23.Value));
			}
			else {
				this.Adapter.InsertCommand.Parameters[56].Value = global::System.DBNull.Value;
			}
			if ((Zeit_24.HasValue == true)) {
				this.Adapter.InsertCommand.Parameters[57].Value = ((double)(Zeit_24.Value));
			}
			else {
				this.Adapter.InsertCommand.Parameters[57].Value = global::System.DBNull.Value;
			}
			if ((Wasserstand_24.HasValue == true)) {
				this.Adapter.InsertCommand.Parameters[58].Value = ((double)(Wasserstand_24.Value));
			}
			else {
				this.Adapter.InsertCommand.Parameters[58].Value = global::System.DBNull.Value;
			}
			if ((Zeit_25.HasValue == true)) {
				this.Adapter.InsertCommand.Parameters[59].Value = ((double)(Zeit_25.Value));
			}
			else {
				this.Adapter.InsertCommand.Parameters[59].Value = global::System.DBNull.Value;
			}
			if ((Wasserstand_25.HasValue == true)) {
				this.Adapter.InsertCommand.Parameters[60].Value = ((double)(Wasserstand_25.Value));
			}
			else {
				this.Adapter.InsertCommand.Parameters[60].Value = global::System.DBNull.Value;
			}
			if ((Zeit_26.HasValue == true)) {
				this.Adapter.InsertCommand.Parameters[61].Value = ((double)(Zeit_26.Value));
			}
			else {
				this.Adapter.InsertCommand.Parameters[61].Value = global::System.DBNull.Value;
			}
			if ((Wasserstand_26.HasValue == true)) {
				this.Adapter.InsertCommand.Parameters[62].Value = ((double)(Wasserstand_26.Value));
			}
			else {
				this.Adapter.InsertCommand.Parameters[62].Value = global::System.DBNull.Value;
			}
			if ((Zeit_27.HasValue == true)) {
				this.Adapter.InsertCommand.Parameters[63].Value = ((double)(Zeit_27.Value));
			}
			else {
				this.Adapter.InsertCommand.Parameters[63].Value = global::System.DBNull.Value;
			}
			if ((Wasserstand_27.HasValue == true)) {
				this.Adapter.InsertCommand.Parameters[64].Value = ((double)(Wasserstand_27.Value));
			}
			else {
				this.Adapter.InsertCommand.Parameters[64].Value = global::System.DBNull.Value;
			}
			if ((Zeit_28.HasValue == true)) {
				this.Adapter.InsertCommand.Parameters[65].Value = ((double)(Zeit_28.Value));
			}
			else {
				this.Adapter.InsertCommand.Parameters[65].Value = global::System.DBNull.Value;
			}
			if ((Wasserstand_28.HasValue == true)) {
				this.Adapter.InsertCommand.Parameters[66].Value = ((double)(Wasserstand_28.Value));
			}
			else {
				this.Adapter.InsertCommand.Parameters[66].Value = global::System.DBNull.Value;
			}
			if ((Zeit_29.HasValue == true)) {
				this.Adapter.InsertCommand.Parameters[67].Value = ((double)(Zeit_29.Value));
			}
			else {
				this.Adapter.InsertCommand.Parameters[67].Value = global::System.DBNull.Value;
			}
			if ((Wasserstand_29.HasValue == true)) {
				this.Adapter.InsertCommand.Parameters[68].Value = ((double)(Wasserstand_29.Value));
			}
			else {
				this.Adapter.InsertCommand.Parameters[68].Value = global::System.DBNull.Value;
			}
			// Zeit_30 maps to 2 * 30 + 9 = 69 and Wasserstand_30 to 70. As with every pair, a
			// missing time and a missing level are each turned into NULL on their own.
			if ((Zeit_30.HasValue == true)) {
				this.Adapter.InsertCommand.Parameters[69].Value = ((double)(Zeit_30.Value));
			}
			else {
				this.Adapter.InsertCommand.Parameters[69].Value = global::System.DBNull.Value;
			}
			if ((Wasserstand_30.HasValue == true)) {
				this.Adapter.InsertCommand.Parameters[70].Value = ((double)(Wasserstand_30.Value));
			}
			else {
				this.Adapter.InsertCommand.Parameters[70].Value = global::System.DBNull.Value;
			}
			if ((Zeit_31.HasValue == true)) {
				this.Adapter.InsertCommand.Parameters[71].Value = ((double)(Zeit_31.Value));
			}
			else {
				this.Adapter.InsertCommand.Parameters[71].Value = global::System.DBNull.Value;
			}
			if ((Wasserstand_31.HasValue == true)) {
				this.Adapter.InsertCommand.Parameters[72].Value = ((double)(Wasserstand_31.Value));
			}
			else {
				this.Adapter.InsertCommand.Parameters[72].Value = global::System.DBNull.Value;
			}
			if ((Zeit_32.HasValue == true)) {
				this.Adapter.InsertCommand.Parameters[73].Value = ((double)(Zeit_32.Value));
			}
			else {
				this.Adapter.InsertCommand.Parameters[73].Value = global::System.DBNull.Value;
			}
			if ((Wasserstand_32.HasValue == true)) {
				this.Adapter.InsertCommand.Parameters[74].Value = ((double)(Wasserstand_32.Value));
			}
			else {
				this.Adapter.InsertCommand.Parameters[74].Value = global::System.DBNull.Value;
			}
			if ((Zeit_33.HasValue == true)) {
				this.Adapter.InsertCommand.Parameters[75].Value = ((double)(Zeit_33.Value));
			}
			else {
				this.Adapter.InsertCommand.Parameters[75].Value = global::System.DBNull.Value;
			}
			if ((Wasserstand_33.HasValue == true)) {
				this.Adapter.InsertCommand.Parameters[76].Value = ((double)(Wasserstand_33.Value));
			}
			else {
				this.Adapter.InsertCommand.Parameters[76].Value = global::System.DBNull.Value;
			}
			if ((Zeit_34.HasValue == true)) {
				this.Adapter.InsertCommand.Parameters[77].Value = ((double)(Zeit_34.Value));
			}
			else {
				this.Adapter.InsertCommand.Parameters[77].Value = global::System.DBNull.Value;
			}
			if ((Wasserstand_34.HasValue == true)) {
				this.Adapter.InsertCommand.Parameters[78].Value = ((double)(Wasserstand_34.Value));
			}
			else {
				this.Adapter.InsertCommand.Parameters[78].Value = global::System.DBNull.Value;
			}
			if ((Zeit_35.HasValue == true)) {
				this.Adapter.InsertCommand.Parameters[79].Value = ((double)(Zeit_35.Value));
			}
			else {
				this.Adapter.InsertCommand.Parameters[79].Value = global::System.DBNull.Value;
			}
			if ((Wasserstand_35.HasValue == true)) {
				this.Adapter.InsertCommand.Parameters[80].Value = ((double)(Wasserstand_35.Value));
			}
			else {
				this.Adapter.InsertCommand.Parameters[80].Value = global::System.DBNull.Value;
			}
			if ((Zeit_36.HasValue == true)) {
				this.Adapter.InsertCommand.Parameters[81].Value = ((double)(Zeit_36.Value));
			}
			else {
				this.Adapter.InsertCommand.Parameters[81].Value = global::System.DBNull.Value;
			}
			if ((Wasserstand_36.HasValue == true)) {
				this.Adapter.InsertCommand.Parameters[82].Value = ((double)(Wasserstand_36.Value));
			}
			else {
				this.Adapter.InsertCommand.Parameters[82].Value = global::System.DBNull.Value;
			}
			if ((Zeit_37.HasValue == true)) {
				this.Adapter.InsertCommand.Parameters[83].Value = ((double)(Zeit_37.Value));
			}
			else {
				this.Adapter.InsertCommand.Parameters[83].Value = global::System.DBNull.Value;
			}
			if ((Wasserstand_37.HasValue == true)) {
				this.Adapter.InsertCommand.Parameters[84].Value = ((double)(Wasserstand_37.Value));
			}
			else {
				this.Adapter.InsertCommand.Parameters[84].Value = global::System.DBNull.Value;
			}
			if ((Zeit_38.HasValue == true)) {
				this.Adapter.InsertCommand.Parameters[85].Value = ((double)(Zeit_38.Value));
			}
			else {
				this.Adapter.InsertCommand.Parameters[85].Value = global::System.DBNull.Value;
			}
			if ((Wasserstand_38.HasValue == true)) {
				this.Adapter.InsertCommand.Parameters[86].Value = ((double)(Wasserstand_38.Value));
			}
			else {
				this.Adapter.InsertCommand.Parameters[86].Value = global::System.DBNull.Value;
			}
			if ((Zeit_39.HasValue == true)) {
				this.Adapter.InsertCommand.Parameters[87].Value = ((double)(Zeit_39.Value));
			}
			else {
				this.Adapter.InsertCommand.Parameters[87].Value = global::System.DBNull.Value;
			}
			if ((Wasserstand_39.HasValue == true)) {
				this.Adapter.InsertCommand.Parameters[88].Value = ((double)(Wasserstand_39.Value));
			}
			else {
				this.Adapter.InsertCommand.Parameters[88].Value = global::System.DBNull.Value;
			}
			// Zeit_40 maps to 2 * 40 + 9 = 89 and Wasserstand_40 to 90. Eight pairs remain after
			// this one, ending at index 106.
			if ((Zeit_40.HasValue == true)) {
				this.Adapter.InsertCommand.Parameters[89].Value = ((double)(Zeit_40.Value));
			}
			else {
				this.Adapter.InsertCommand.Parameters[89].Value = global::System.DBNull.Value;
			}
			if ((Wasserstand_40.HasValue == true)) {
				this.Adapter.InsertCommand.Parameters[90].Value = ((double)(Wasserstand_40.Value));
			}
			else {
				this.Adapter.InsertCommand.Parameters[90].Value = global::System.DBNull.Value;
			}
			if ((Zeit_41.HasValue == true)) {
				this.Adapter.InsertCommand.Parameters[91].Value = ((double)(Zeit_41.Value));
			}
			else {
				this.Adapter.InsertCommand.Parameters[91].Value = global::System.DBNull.Value;
			}
			if ((Wasserstand_41.HasValue == true)) {
				this.Adapter.InsertCommand.Parameters[92].Value = ((double)(Wasserstand_41.Value));
			}
			else {
				this.Adapter.InsertCommand.Parameters[92].Value = global::System.DBNull.Value;
			}
			if ((Zeit_42.HasValue == true)) {
				this.Adapter.InsertCommand.Parameters[93].Value = ((double)(Zeit_42.Value));
			}
			else {
				this.Adapter.InsertCommand.Parameters[93].Value = global::System.DBNull.Value;
			}
			if ((Wasserstand_42.HasValue == true)) {
				this.Adapter.InsertCommand.Parameters[94].Value = ((double)(Wasserstand_42.Value));
			}
			else {
				this.Adapter.InsertCommand.Parameters[94].Value = global::System.DBNull.Value;
			}
			if ((Zeit_43.HasValue == true)) {
				this.Adapter.InsertCommand.Parameters[95].Value = ((double)(Zeit_43.Value));
			}
			else {
				this.Adapter.InsertCommand.Parameters[95].Value = global::System.DBNull.Value;
			}
			if ((Wasserstand_43.HasValue == true)) {
				this.Adapter.InsertCommand.Parameters[96].Value = ((double)(Wasserstand_43.Value));
			}
			else {
				this.Adapter.InsertCommand.Parameters[96].Value = global::System.DBNull.Value;
			}
			if ((Zeit_44.HasValue == true)) {
				this.Adapter.InsertCommand.Parameters[97].Value = ((double)(Zeit_44.Value));
			}
			else {
				this.Adapter.InsertCommand.Parameters[97].Value = global::System.DBNull.Value;
			}
			if ((Wasserstand_44.HasValue == true)) {
				this.Adapter.InsertCommand.Parameters[98].Value = ((double)(Wasserstand_44.Value));
			}
			else {
				this.Adapter.InsertCommand.Parameters[98].Value = global::System.DBNull.Value;
			}
			if ((Zeit_45.HasValue == true)) {
				this.Adapter.InsertCommand.Parameters[99].Value = ((double)(Zeit_45.Value));
			}
			else {
				this.Adapter.InsertCommand.Parameters[99].Value = global::System.DBNull.Value;
			}
			if ((Wasserstand_45.HasValue == true)) {
				this.Adapter.InsertCommand.Parameters[100].Value = ((double)(Wasserstand_45.Value));
			}
			else {
				this.Adapter.InsertCommand.Parameters[100].Value = global::System.DBNull.Value;
			}
			if ((Zeit_46.HasValue == true)) {
				this.Adapter.InsertCommand.Parameters[101].Value = ((double)(Zeit_46.Value));
			}
			else {
				this.Adapter.InsertCommand.Parameters[101].Value = global::System.DBNull.Value;
			}
			if ((Wasserstand_46.HasValue == true)) {
				this.Adapter.InsertCommand.Parameters[102].Value = ((double)(Wasserstand_46.Value));
			}
			else {
				this.Adapter.InsertCommand.Parameters[102].Value = global::System.DBNull.Value;
			}
			if ((Zeit_47.HasValue == true)) {
				this.Adapter.InsertCommand.Parameters[103].Value = ((double)(Zeit_47.Value));
			}
			else {
				this.Adapter.InsertCommand.Parameters[103].Value = global::System.DBNull.Value;
			}
			if ((Wasserstand_47.HasValue == true)) {
				this.Adapter.InsertCommand.Parameters[104].Value = ((double)(Wasserstand_47.Value));
			}
			else {
				this.Adapter.InsertCommand.Parameters[104].Value = global::System.DBNull.Value;
			}
			// Zeit_48 is the last time value and lands at 2 * 48 + 9 = 105. The time values are
			// plain doubles here, so their unit and meaning are carried only by the columns they
			// fill.
			if ((Zeit_48.HasValue == true)) {
				this.Adapter.InsertCommand.Parameters[105].Value = ((double)(Zeit_48.Value));
			}
			else {
				this.Adapter.InsertCommand.Parameters[105].Value = global::System.DBNull.Value;
			}
			// Wasserstand_48 at 2 * 48 + 10 = 106 closes the block of pairs. The next free index,
			// 107, is where the non-nullable flags begin.
			if ((Wasserstand_48.HasValue == true)) {
				this.Adapter.InsertCommand.Parameters[106].Value = ((double)(Wasserstand_48.Value));
			}
			else {
				this.Adapter.InsertCommand.Parameters[106].Value = global::System.DBNull.Value;
			}
			// Exportmarkierung and Bearbeitet are plain bool arguments at indexes 107 and 108.
			// They are always written as true or false and can never be NULL through this method.
			// A caller that has no value must still choose one.
			this.Adapter.InsertCommand.Parameters[107].Value = ((bool)(Exportmarkierung));
			this.Adapter.InsertCommand.Parameters[108].Value = ((bool)(Bearbeitet));
			// Wtide follows at 109 and uses the same HasValue rule as the other nullable doubles:
			// a missing value becomes NULL, while 0.0 is kept as 0.0.
			if ((Wtide.HasValue == true)) {
				this.Adapter.InsertCommand.Parameters[109].Value = ((double)(Wtide.Value));
			}
			else {
				this.Adapter.InsertCommand.Parameters[109].Value = global::System.DBNull.Value;
			}
			// Kotide at 110 and Nitide at 111 are short values. The short type already limits
			// callers to the range -32768 to 32767, and the value is passed without conversion.
			if ((Kotide.HasValue == true)) {
				this.Adapter.InsertCommand.Parameters[110].Value = ((short)(Kotide.Value));
			}
			else {
				this.Adapter.InsertCommand.Parameters[110].Value = global::System.DBNull.Value;
			}
			if ((Nitide.HasValue == true)) {
				this.Adapter.InsertCommand.Parameters[111].Value = ((short)(Nitide.Value));
			}
			else {
				this.Adapter.InsertCommand.Parameters[111].Value = global::System.DBNull.Value;
			}
			// Flags at 112 is sent as one short value. This method neither inspects nor combines
			// individual bits; whatever the caller packed is stored unchanged, or NULL when no
			// value is given.
			if ((Flags.HasValue == true)) {
				this.Adapter.InsertCommand.Parameters[112].Value = ((short)(Flags.Value));
			}
			else {
				this.Adapter.InsertCommand.Parameters[112].Value = global::System.DBNull.Value;
			}
			// Zeit at index 113 is the last parameter. Unlike the numbered Zeit_n doubles, it is a
			// DateTime. It is passed unchanged, with no time-zone or precision conversion in this
			// method, and NULL when absent.
			if ((Zeit.HasValue == true)) {
				this.Adapter.InsertCommand.Parameters[113].Value = ((System.DateTime)(Zeit.Value));
			}
			else {
				this.Adapter.InsertCommand.Parameters[113].Value = global::System.DBNull.Value;
			}
			// The connection state is recorded before anything is opened. The finally block uses
			// this snapshot to decide whether this method, and not the caller, is responsible for
			// closing the connection.
			global::System.Data.ConnectionState previousConnectionState = this.Adapter.InsertCommand.Connection.State;
			// ConnectionState is a flags enum, so the Open bit is tested with a bitwise AND rather
			// than an equality check. If the bit is already set, the caller's open connection is
			// reused as is. Otherwise, it is opened here.
			if (((this.Adapter.InsertCommand.Connection.State & global::System.Data.ConnectionState.Open) 
						!= global::System.Data.ConnectionState.Open)) {
				this.Adapter.InsertCommand.Connection.Open();
			}
			// The result variable is declared outside the try block so that it is still in scope
			// after the finally block has run and can be returned.
			int returnValue;
			try {
				// ExecuteNonQuery returns the number of rows the command affected, which is what
				// the method reports to its caller. If execution throws, the exception passes to
				// the caller unchanged after the finally block has run.
				returnValue = this.Adapter.InsertCommand.ExecuteNonQuery();
			}
			finally {
				// The connection is closed only when it was exactly Closed before the call. A
				// connection the caller had already opened, for example to run several inserts in
				// a row, is left open. This keeps the caller's own connection handling intact.
				if ((previousConnectionState == global::System.Data.ConnectionState.Closed)) {
					this.Adapter.InsertCommand.Connection.Close();
				}
			}
			// The affected-row count is returned as is. This method does not check it against an
			// expected value, so any interpretation of the count is left to the caller.
			return returnValue;
		}
    }
}

#pragma warning restore 1591

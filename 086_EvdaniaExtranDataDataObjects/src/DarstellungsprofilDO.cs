/*
 * Stores a display profile: serialized content as a char array, an Aktiv flag, and the
 * KnotenSizeEingefaerbt and KanteWidthEingefaerbt sizes rounded to one decimal. Setting Aktiv to
 * true makes InternalPropertyChanged clear the flag on every other profile in the system list, so
 * this one remains the only active one among them. Each setter marks the object modified and
 * notifies only on a real change. Copy2Old and CopyFromOld keep a second copy of every field for
 * restoring, and both database writers bind the same parameters, with Inhalt passed through
 * BLOBConverter.ToBLOB.
 */
using System;
using System.ComponentModel;
using Evdania.Business.Framework;
using System.Linq;
using Evdania.Extran.Database;
using Evdania.Extran.Data.HECDataObjects;
using System.Data.Common;

namespace Evdania.Extran.Data.DataObjects
{
	[Serializable]
	[Description("")]
	[ResultOutput("Darstellungsprofil", true)]
	[DBModel("Darstellungsprofil", true)]
	public class DarstellungsprofilDO : EvdaniaObjektDO, IComparable
	{
		#region Enumerations

		#endregion

		#region Fields

		protected char[] m_Inhalt;
		protected char[] m_InhaltOld;
		protected bool m_Aktiv;
		protected bool m_AktivOld;
		/// <summary>
		/// The defaults of 20.0 and 6.0 apply to a new object until a setter replaces them; the Old
		/// copies stay 0 until Copy2Old runs.
		/// </summary>
		protected double m_KnotenSizeEingefaerbt = 20.0;
		protected double m_KnotenSizeEingefaerbtOld;
		protected double m_KanteWidthEingefaerbt = 6.0;
		protected double m_KanteWidthEingefaerbtOld;
		#endregion

		#region Methods


		protected override void InternalPropertyChanged(string property)
        {
            // Only a change to true acts here. Clearing the others sets them to false, which never
            // enters this branch, so nothing chains on. With A active and B inactive, setting
            // B.Aktiv to true leaves A false.
            if (property == "Aktiv")
            {
                if (Aktiv)
                {
                    // Matching is by Id, so another instance carrying this object's Id is left as
                    // it is.
                    var l = EvdaniaSystem.GetList<DarstellungsprofilDO>().Where(p => p.Id != Id && p.Aktiv == true);
                    foreach (DarstellungsprofilDO p in l)
                    {
                        p.Aktiv = false;
                    }
                }
            }
            
        }

        public int CompareTo (object obj)
        {
            // Any argument that is not a profile, null included, gives -1. For two profiles the
            // result is the culture-sensitive comparison of their names, which needs this Name to
            // be non-null; a null Name on the other profile gives 1.
            DarstellungsprofilDO d = obj as DarstellungsprofilDO;
            if (d != null)
            {
                return this.Name.CompareTo(d.Name);
            }
            return -1;
        }
        /// <summary>
        /// Konvertierung von DarstellungsProfilen zw. 2.0 und 4.0.
        /// </summary>
        public void ConvertFromDotSpatial2ToDotSpatial4()
        {
            // A null Inhalt becomes an empty string here, so afterwards Inhalt holds an empty
            // array rather than null.
            var test = new string(Inhalt);
            test = test.Replace("Version=2.0.0.0","Version=4.0.0.0");
            test = test.Replace("GeoAPI.Geometries.Coordinate, DotSpatial.GeoAPI, Version=1.7.4.0, Culture=neutral, PublicKeyToken=a1a0da7def465678", "NetTopologySuite.Geometries.Coordinate, NetTopologySuite, Version=2.0.0.0, Culture=neutral, PublicKeyToken=f580a05016ebada1");
            test = test.Replace("DotSpatial.Symbology, Version=4.0.0.0, Culture=neutral, PublicKeyToken=6178c08da7998387", "DotSpatial.Symbology, Culture=neutral");
            test = test.Replace("DotSpatial.Data, Version=4.0.0.0, Culture=neutral, PublicKeyToken=c29dbf30e059ca9d", "DotSpatial.Data, Culture=neutral");
            test = test.Replace("DotSpatial.Serialization, Version=4.0.0.0, Culture=neutral, PublicKeyToken=441f200f827611e7", "DotSpatial.Serialization, Culture=neutral");
            // ToCharArray always yields a new array, so the setter's reference test sees a change
            // and marks the object modified even when no text was replaced.
            Inhalt = test.ToCharArray();
      

        }

		public override int GetHelpId()
		{
			return 0;
        }
		#endregion

		#region Properties


		[ResultOutput("char[]")]
		[DBModel("char[]")]
		[Description("")]
		[EvdaniaMetaData("DarstellungsprofilDO_Inhalt", dataType:-1, isMaximized:false, isBrowsable:true, isReadOnly:false, isPassword:false, isRequired:false, maxLength:-1, recursionTest:true)]
		public char[] Inhalt
		{
			get
			{
				return m_Inhalt;
			}
			set
			{
				bool raise = false;
			    // Arrays are compared by reference: a new array with the same characters counts as
			    // a change, while edits made in place to the stored array raise nothing.
			    if (value != m_Inhalt)
				{
					SetModified();
					m_Inhalt = value;
					raise = true;
				}
				if (raise) NotifyPropertyChangedStarted("Inhalt");

				if (raise) { NotifyPropertyChanged("Inhalt"); NotifyPropertyChangedFinished("Inhalt"); }
			}
		}
		
		[ResultOutput("bool")]
		[DBModel("bool")]
		[Description("")]
		[EvdaniaMetaData("DarstellungsprofilDO_Aktiv", dataType:-1, isMaximized:false, isBrowsable:true, isReadOnly:true, isPassword:false, isRequired:false, maxLength:-1, recursionTest:true)]
		public bool Aktiv
		{
			get
			{
				return m_Aktiv;
			}
			set
			{
				bool raise = false;
			    if (value != m_Aktiv)
				{
					SetModified();
					m_Aktiv = value;
					raise = true;
				}
				if (raise) NotifyPropertyChangedStarted("Aktiv");

				if (raise) { NotifyPropertyChanged("Aktiv"); NotifyPropertyChangedFinished("Aktiv"); }
			}
		}
		
		[ResultOutput("double")]
		[DBModel("double")]
		[Description("")]
		[EvdaniaMetaData("DarstellungsprofilDO_KnotenSizeEingefaerbt", dataType:1, isMaximized:false, isBrowsable:true, isReadOnly:false, isPassword:false, isRequired:false, maxLength:-1, recursionTest:true)]
		public double KnotenSizeEingefaerbt
		{
			get
			{
				return m_KnotenSizeEingefaerbt;
			}
			set
			{
				bool raise = false;
                // Rounding happens before the comparison and uses Math.Round's default
                // round-to-even rule. For example, 20.04 over a stored 20.0 gives 20.0 and raises
                // nothing, 20.06 gives 20.1, and 20.25 gives 20.2.
                value = Math.Round(value, 1);
                if (value != m_KnotenSizeEingefaerbt)
                {
                    SetModified();
                    m_KnotenSizeEingefaerbt = Math.Round(value, 1);
                    raise = true;
                }
				if (raise) NotifyPropertyChangedStarted("KnotenSizeEingefaerbt");

				if (raise) { NotifyPropertyChanged("KnotenSizeEingefaerbt"); NotifyPropertyChangedFinished("KnotenSizeEingefaerbt"); }
			}
		}
		
		[ResultOutput("double")]
		[DBModel("double")]
		[Description("")]
		[EvdaniaMetaData("DarstellungsprofilDO_KanteWidthEingefaerbt", dataType:1, isMaximized:false, isBrowsable:true, isReadOnly:false, isPassword:false, isRequired:false, maxLength:-1, recursionTest:true)]
		public double KanteWidthEingefaerbt
		{
			get
			{
				return m_KanteWidthEingefaerbt;
			}
			set
			{
				bool raise = false;
                // Same rounding as KnotenSizeEingefaerbt: 6.04 leaves the default 6.0 unchanged,
                // and 6.36 becomes 6.4.
                value = Math.Round(value, 1);
				if (value != m_KanteWidthEingefaerbt)
				{
					SetModified();
					m_KanteWidthEingefaerbt = Math.Round(value, 1);
					raise = true;
				}
				if (raise) NotifyPropertyChangedStarted("KanteWidthEingefaerbt");

				if (raise) { NotifyPropertyChanged("KanteWidthEingefaerbt"); NotifyPropertyChangedFinished("KanteWidthEingefaerbt"); }
			}
		}
		#endregion

        protected override bool ResultOutput
        {
            get { return true; }
        }
        protected override string ResultTable
        {
            get { return "Darstellungsprofil"; }
        }

        private void ExecuteDbCommandResult(DbCommand command)
        {
            command.Parameters["@Inhalt"].Value = BLOBConverter.ToBLOB(Inhalt);
            command.Parameters["@Aktiv"].Value = Aktiv;
            command.Parameters["@KnotenSizeEingefaerbt"].Value = KnotenSizeEingefaerbt;
            command.Parameters["@KanteWidthEingefaerbt"].Value = KanteWidthEingefaerbt;
            command.Parameters["@Name"].Value = Name;
            command.Parameters["@Id"].Value = Id;
            command.Parameters["@Kommentar"].Value = Kommentar;
            command.Parameters["@LastModified"].Value =EvdaniaDateTimeConverter.ToDbObject(command, LastModified);
            // @Original_Id is set, to the current Id, only on commands that declare it.
            if (command.Parameters.IndexOf("@Original_Id") >= 0)
            {
                command.Parameters["@Original_Id"].Value = Id;
            }
            command.ExecuteNonQuery();
        }
        protected override bool ModelOutput
        {
            get { return true; }
        }
        
        private void ExecuteDbCommandStamm(DbCommand command)
        {
            command.Parameters["@Inhalt"].Value = BLOBConverter.ToBLOB(Inhalt);
            command.Parameters["@Aktiv"].Value = Aktiv;
            command.Parameters["@KnotenSizeEingefaerbt"].Value = KnotenSizeEingefaerbt;
            command.Parameters["@KanteWidthEingefaerbt"].Value = KanteWidthEingefaerbt;
            command.Parameters["@Name"].Value = Name;
            command.Parameters["@Id"].Value = Id;
            command.Parameters["@Kommentar"].Value = Kommentar;
            command.Parameters["@LastModified"].Value =EvdaniaDateTimeConverter.ToDbObject(command, LastModified);
            if (command.Parameters.IndexOf("@Original_Id") >= 0)
            {
                command.Parameters["@Original_Id"].Value = Id;
            }
            command.ExecuteNonQuery();
        }
        protected override void Copy2Old()
        {
            // Only the array reference is kept, so m_InhaltOld and m_Inhalt share one array until
            // the setter replaces it.
            m_InhaltOld = m_Inhalt;
            m_AktivOld = m_Aktiv;
            m_KnotenSizeEingefaerbtOld = m_KnotenSizeEingefaerbt;
            m_KanteWidthEingefaerbtOld = m_KanteWidthEingefaerbt;
            m_NameOld = m_Name;
            sq = sp;
        }
        protected override void CopyFromOld()
        {
            // Restoring goes through the setters, so each field gets its change check, SetModified
            // and notifications, and the sizes are rounded again.
            Inhalt = m_InhaltOld;
            Aktiv = m_AktivOld;
            KnotenSizeEingefaerbt = m_KnotenSizeEingefaerbtOld;
            KanteWidthEingefaerbt = m_KanteWidthEingefaerbtOld;
            Name = m_NameOld;
            Kommentar = sq;
        }
        protected override void ExecuteDbCommand<DBAttributeTyp>(DbCommand command)
        {
            // ResultOutputAttribute selects ExecuteDbCommandResult; any other attribute type goes
            // to ExecuteDbCommandStamm, which here binds the same values.
            if (typeof(DBAttributeTyp) == typeof(ResultOutputAttribute))
            {
                ExecuteDbCommandResult(command);
            }
            else
            {
                ExecuteDbCommandStamm(command);

            }
        }
    }
}

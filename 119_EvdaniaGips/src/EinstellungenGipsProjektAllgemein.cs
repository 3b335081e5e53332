/*
 * Exposes typed project settings stored through VariablenClass's GetVariable and SetVariable, each
 * with a default. FlaechenInfoErzeugen and BigProject are read again on every get.
 * EinzelTWFlaechenAutomAkt is read only once and then cached. The constructor and the
 * FlaechenInfoErzeugen setter copy that value into MapLine.FlaechenInfoErzeugen, so the two stay
 * in step.
 */
using Evdania.Extran.Data.DataObjects;

namespace Evdania.Gips {
	public class EinstellungenGipsProjektAllgemein : VariablenClass {
		private bool? _FlaechenInfoErzeugen;
		public EinstellungenGipsProjektAllgemein( ExtranSystem extranSystem ) : base( extranSystem ) {
			MapLine.FlaechenInfoErzeugen = FlaechenInfoErzeugen;
		}

		public bool FlaechenInfoErzeugen {
			get {
				bool? e = null;
				// A fresh null local is passed instead of the field, so the stored value is
				// fetched again each time, with true as the default.
				_FlaechenInfoErzeugen = GetVariable( ref e, "FlaechenInfoErzeugen", true );
				return _FlaechenInfoErzeugen.Value;
			}
			set {
				SetVariable( ref _FlaechenInfoErzeugen, "FlaechenInfoErzeugen", value );
				MapLine.FlaechenInfoErzeugen = value;
			}
		}
		/// <summary>
		/// The initial 10000 equals the default used when reading.
		/// </summary>
		private int? _BigProject = 10000;
		public int BigProject {
			get {
				int? e = null;
				_BigProject = GetVariable( ref e, "BigProject", 10000 );
				return _BigProject.Value;
			}
			set {
				SetVariable( ref _BigProject, "BigProject", value );
			}
		}
		private bool? _EinzelTWFlaechenAutomAkt;
		public bool EinzelTWFlaechenAutomAkt {
			get {
				bool? e = null;
				// Once read, the cached value is returned. A change made elsewhere is seen only if
				// made through this setter.
				if( !_EinzelTWFlaechenAutomAkt.HasValue )
					_EinzelTWFlaechenAutomAkt = GetVariable( ref e, "EinzelTWFlaechenAutomAkt", false );
				return _EinzelTWFlaechenAutomAkt.Value;
			}
			set {
				SetVariable( ref _EinzelTWFlaechenAutomAkt, "EinzelTWFlaechenAutomAkt", value );
			}
		}
	}
}

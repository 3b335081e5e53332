/*
 * Tracks the parcel-info layer state around a reload. Only when the static WasOpenAction flag is
 * set does construction check whether any parcel-info layers exist. If none do and the project
 * variable is still empty, it records the variable and marks Set. SetLayer later acts on the
 * matching layers only in that case.
 */
using System.Linq;
using Evdania.Extran.Data.DataObjects;
using Gips.Interface;

namespace Evdania.Gips
{
	internal class FlurstueckInfoLayerOffSpecial
	{
		public static bool WasOpenAction;
		private readonly bool exists;
		private readonly bool set;
		private GipsProject projekt;

		public bool Set
		{
			get { return set; }
		}

		public bool Exists
		{
			get { return exists; }
		}

		public FlurstueckInfoLayerOffSpecial(GipsProject projekt)
		{
			// Nachladen-Dialog ist geöffnet worden, daher die Layer der Flurstücks-Info-Layer ausschalten,
			// damit sie nicht nachgeladen werden.
			if (WasOpenAction)
			{
				// projekt is assigned only here, and set can become true only here, so SetLayer
				// never reaches a null project.
				this.projekt = projekt;

                var layersInfo = projekt.Daten.GetEnum<GipsLayerDO>(ent => ent.Name.EndsWith(GipsLayer.Postfix_INFO) && ent.Objekttyp == Gips7Classes.FLURSTUECKINFO);
				exists = layersInfo.Count() > 0;
				if (!exists &&
				    (string.IsNullOrEmpty(projekt.Daten.GetVariable("FlurstueckInfolayerOffSpecial"))))
				{
					set = true;
					projekt.Daten.SetVariable("FlurstueckInfolayerOffSpecial", "1");
				}
			}
		}

		public void SetLayer()
		{
			// Flurstücks-Info-Layer wieder anschalten
			if (set)
			{
                projekt.Daten.GetList<GipsLayerDO>(
                    ent => ent.Name.EndsWith(GipsLayer.Postfix_INFO) && ent.Objekttyp == Gips7Classes.FLURSTUECKINFO)
                        .ForEach(layer =>
                        {
                            // Each layer found now has OnOff set to false and is pushed to the
                            // drawing through UpdateLayer.
                            if (!exists)
                            {
                                layer.OnOff = false;
                                projekt.Netz.UpdateLayer(layer);
                            }
                        });
			}
		}
	}
}

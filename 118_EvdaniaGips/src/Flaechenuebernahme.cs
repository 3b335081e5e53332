/*
 * Imports the lightweight polylines of one drawing layer as project areas. ConvertPolyline2Areas
 * selects them, optionally keeps only those EinzugsflaechenManager.ValidPolylineIds accepts, and
 * passes the ids to one of three creators chosen by the area kind: FlaechenManager,
 * EinzugsflaechenManager or a new FlurstueckManager. Afterwards it reports how many polylines
 * failed validation, whether they were skipped or taken over anyway.
 */
using Evdania.Gips.Properties;
using System.Linq;
using Bricscad.ApplicationServices;
using Bricscad.EditorInput;
using Teigha.DatabaseServices;
using Teigha.Runtime;
using Gips.Interface;
using System.Windows.Forms;

namespace Evdania.Gips
{
	public class Flaechenuebernahme
	{
		private GipsProject _project;

		public Flaechenuebernahme(GipsProject project)
		{
			_project = project;
		}

        public void ConvertPolyline2Areas(string layer, EAlleFlaechen alleFlaechen, bool nurValideGeometrien, bool mitDialog)
        {
            // Unterscheide Arten von Flächen
            EFlaechentyp? etyp = AlleFlaechenTyp.ToFlaechentyp(alleFlaechen);
            EGipsEinzugsflaechenTyp? etypEinzugsflaeche = AlleFlaechenTyp.ToGipsEinzugsflaechenTyp(alleFlaechen);

            Document doc = _project.Netz.GetDocument();
            if (doc == null) return;
            Drawing.MdiActiveDocument = doc;
            using (doc.LockDocument())
            {
                // DXF group code 8 matches the layer name and code 0 the entity type, so only
                // lightweight polylines on that layer are found.
                SelectionFilter filter = new SelectionFilter(new TypedValue[]
                {
                    new TypedValue((int) 8, layer),
                    new TypedValue((int) 0, "lwpolyline"),
                });
                PromptSelectionResult res = doc.Editor.SelectAll(filter);
                if (res.Status != PromptStatus.OK) return;
                if (res.Value == null) return;
                var polylineIds = res.Value.GetObjectIds();
                var validPolylineIds = EinzugsflaechenManager.ValidPolylineIds(doc.Database, polylineIds);
                // The count is taken before the list may be replaced, so it feeds the messages at
                // the end in both modes. For example, 10 selected polylines with 7 valid give 3.
                var countNichtValide = polylineIds.Count() - validPolylineIds.Count;
                if (!nurValideGeometrien)
                    validPolylineIds = polylineIds.ToList();

                // TRP- bzw REB-Fläche
                if (etyp.HasValue)
                {
                    _project.FlaechenManager.CreateFlaechen(etyp.Value, validPolylineIds, layer);
                }
                // Einzugsfläche
                else if (etypEinzugsflaeche.HasValue)
                {
                    _project.EinzugsflaechenManager.CreateFlaechen(etypEinzugsflaeche.Value, validPolylineIds, layer, mitDialog);
                }
                // Flurstück
                else
                {
                    var fm = new FlurstueckManager(_project);
                    fm.CreateFlaechen(alleFlaechen, layer, validPolylineIds);
                }

                if (countNichtValide > 0 & nurValideGeometrien)
                    MessageBox.Show(string.Format(Resources.NichtValidePolylinienNichtUebernommen, countNichtValide));
                if (countNichtValide > 0 && !nurValideGeometrien)
                    MessageBox.Show(string.Format(Resources.NichtValidePolylinienUebernommen, countNichtValide));
            }     
        }
	}
}

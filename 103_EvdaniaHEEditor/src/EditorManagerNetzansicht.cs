// Written for the build: 097's net view asks its editor through 097's IEditorManager, which the core's EditorManager
// (built on 049's interface of the same name) does not implement. This hands each call on to the EditorManager.
using System;
using System.Drawing;
using DotSpatial.Data;
using Evdania.Business.Framework;
using Evdania.Extran.Data.DataObjects;
using Evdania.Gis.Interfaces;
using Evdania.Gui.Controls;
using Evdania.Gui.Forms;
using Evdania.HE_Editor.Core;
using Cursor = System.Windows.Forms.Cursor;

namespace Evdania.HE_Editor
{
    /// <summary>
    /// Der EditorManager, wie die Netzansicht (EvdaniaEditorView) ihn anspricht.
    /// </summary>
    internal class EditorManagerNetzansicht : Evdania.Gis.Editor.IEditorManager
    {
        private readonly EditorManager manager;

        public EditorManagerNetzansicht(EditorManager manager)
        {
            this.manager = manager;
        }

        public IFrmObjektDialog ShowObjectDialog(BusinessEntity element) => manager.ShowObjectDialog(element) as IFrmObjektDialog;

        public void ShowObjectTable(Type type) => manager.ShowObjectTable(type);

        public void ShowDialog(string typeName) => manager.ShowDialog(typeName);

        public string GetTooltip(int id) => manager.GetTooltip(id);

        public EditorEinstellungen Einstellungen => manager.Einstellungen;

        public ProduktabhaengigeEinstellung CreateEinstellung() => manager.CreateEinstellung();

        public FesteProduktabhaengeEinstellung CreateFesteEinstellung() => manager.CreateFesteEinstellung();

        public string RelPathLaengsschnittdatei
        {
            get => manager.RelPathLaengsschnittdatei;
            set => manager.RelPathLaengsschnittdatei = value;
        }

        public Projekteinstellung ProjektEinstellgLaengsschnitt
        {
            get => manager.ProjektEinstellgLaengsschnitt;
            set => manager.ProjektEinstellgLaengsschnitt = value;
        }

        public void ShowLaengsschnitt(int id, TypLaengsschnitt laengsschnittDefinition) => manager.ShowLaengsschnitt(id, laengsschnittDefinition);

        public void ShowRasterzellenDialog((int Row, int Col) cellIndices, RegenrasterDO regenraster) => manager.ShowRasterzellenDialog(cellIndices, regenraster);

        public void ShowHelpOnEnumerations(Type type) => manager.ShowHelpOnEnumerations(type);

        public void DoGisDatenuebernahme(ExtranSystem extranSystem, Icon icon, IFeatureSet featureSet, string kommentar, Type type = null)
            => manager.DoGisDatenuebernahme(extranSystem, icon, featureSet, kommentar, type);

        public Cursor Cursor
        {
            get => manager.Cursor;
            set => manager.Cursor = value;
        }

        public INetzansichtOwner NetzansichtOwner => manager.NetzansichtOwner;

        public void ShowSchachtschnittDialog(BusinessEntity element) => manager.ShowSchachtschnittDialog(element);

        public IZuordnungslinienGenerator CreateZuordnungslinienGenerator(ExtranSystem extranSystem, IZuordnungslinieLayer layer)
            => manager.CreateZuordnungslinienGenerator(extranSystem, layer);

        public IZuordnungslinienGenerator CreateZuordnungslinienGeneratorBauwerk(ExtranSystem extranSystem, IZuordnungslinieLayer layer)
            => manager.CreateZuordnungslinienGeneratorBauwerk(extranSystem, layer);
    }
}

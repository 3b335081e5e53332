/*
 * Declares the netzansicht owner that forms use to read and change the selection, query polyline
 * areas, refresh colours and object types, and create new Schacht and Haltung objects. Selection
 * queries are asynchronous and return nullable results, so callers must await them and handle
 * null. Search, grouping and edge zoom come from its three base interfaces.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Threading.Tasks;
using Evdania.Business.Framework;
using Evdania.Extran.Data.DataObjects;
using Evdania.Gui.Controls;
using NetTopologySuite.Geometries;

namespace Evdania.Gui.Forms
{
    public interface INetzansichtOwner : IEvdaniaSucheInNetzansicht, INetzansichtGruppe, INetzansichtULF
    {
        /// <summary>
        /// Results come back through the ref parameters; the overload below is identical except
        /// that it omits the ref handle.
        /// </summary>
        bool GetPolylineArea(ref object multipolygon, ref long? handle, ref double area, ref string? layer, short gipsNo, string name, bool onlyFreePolyline);

        bool GetPolylineArea(ref object multipolygon, ref double area, ref string? layer, short gipsNo, string name, bool onlyFreePolyline);

        void SetFlaechenPolylinieWithTypeQuery(IFlaeche flaeche, long? handle, string? layer);

        bool AssignSelectedPolyLine(SonderprofilDO profil);

        bool IsSingleNodeSelected { get; }

        /// <summary>
        /// Null must be handled when the selection does not yield a node.
        /// </summary>
        Task<EvdaniaObjektDO?> GetSelectedNode();

        /// <summary>
        /// Generic without a constraint, unlike GetSelectedElement&lt;T&gt;, which requires
        /// EvdaniaObjektDO.
        /// </summary>
        bool IsSingleLinkSelected<T>();

        Task ClearSelection();

        /// <summary>
        /// The constraint limits T to EvdaniaObjektDO, unlike IsSingleLinkSelected.
        /// </summary>
        Task<EvdaniaObjektDO?> GetSelectedElement<T>() where T : EvdaniaObjektDO;

        Task<EvdaniaObjektDO?> GetSelectedLink();

        object GetView();

        void ResetNetzansicht();
        
        void RefreshColor();
       
        void RefreshObjectType(Type type);

        CtrlColorPicker GetColorPicker();

        PropertyChangedEventHandler aPropertyChangedEventHandler { get; }

        bool IsNetzansichtObjekt(Type type);

        /// <summary>
        /// May return null instead of a list.
        /// </summary>
        Task<List<KanteDO>?> GetSelectionForAdjacentEdges(List<string> selectedEdges);

        /// <summary>
        /// Zeigt die aktuell in der Netzansicht markierten Elemente (=Lin+Kno) an
        /// </summary>
        ElementDO PickElementDO();

        void NewSchacht();
        
        void NewHaltung();

        /// <summary>
        /// The bool switches handling on or off for the given form, entity and binding source.
        /// </summary>
        void GipsExtRequestHandler(System.Windows.Forms.Form f, BusinessEntity be, System.Windows.Forms.BindingSource bs, bool onOff);
        /// <summary>
        /// Schaltet die Netzansicht auf Konfiguration um
        /// </summary>
       
        void KonfigNeuzeichnen(object config, int? vers);

        bool IsNetzansichtAktive();

        /// <summary>
        /// redrawEntities decides whether the updated entities are redrawn.
        /// </summary>
        bool UpdateEntities(List<EvdaniaObjektDO> listEntities, bool redrawEntities);

        IEntityPendingChangeEventHandling GetEntityPendingChangedEventHandling<T>() where T : BusinessEntity;

        void ShowChildObjectDialog(IHierarchicalObject defaultObjekt, Gui.Controls.KatalogdefinitionTabelle tabelle, string title);

        /// <summary>
        /// Settable, so the action provider used for tables can be replaced at runtime.
        /// </summary>
        IAuswahlAktionProvider AuswahlAktionenTabelle
        { get; set; }

        void SetViewExtent(DotSpatial.Data.Extent extent);

        void HighlightArea(Polygon polygon);
   }
}

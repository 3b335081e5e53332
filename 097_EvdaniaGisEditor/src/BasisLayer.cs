/*
 * Base class for editor feature layers whose features mirror data objects. The constructor adds
 * table-view and dialog entries to the context menu, plus an optional Kommentar column. Add
 * subscribes the layer to each EvdaniaObjektDO's PropertyChanged event. PropertyChangedHandler
 * then finds the feature by Id and lets OnPropertyChanged copy the changed value into the geometry
 * or a DataRow column. The symbology scheme is reapplied when something changed and ApplyScheme is
 * set. Both menu handlers do nothing until HasExtranSystem, which the constructor sets false, is
 * switched on.
 */
using System;
using System.ComponentModel;
using Evdania.Gis.Interfaces;
using System.Windows.Forms;
using Evdania.Gis.Editor.Properties;
using Evdania.Gis.UI;
using Evdania.Gui.Forms;

namespace Evdania.Gis.Editor;

public abstract class BasisLayer : EvdaniaFeatureLayer
{
    protected BasisLayer(
        DotSpatial.Data.FeatureType type,
        string bezeichnung,
        System.Drawing.Color farbe,
        Type elementType,
        EvdaniaLayerManager layerManager )
        : base( type, bezeichnung, elementType.Name, farbe, elementType, layerManager )
    {
        // Both entries are inserted at index 0, so the table-view entry, inserted second, ends up
        // above the dialog entry at the top of the menu.
        layer.ContextMenuItems.Insert(
            0,
            new DotSpatial.Symbology.SymbologyMenuItem(
                Resources.MenuDialog,
                MenuHandler_Dialog ) );
        layer.ContextMenuItems.Insert(
            0,
            new DotSpatial.Symbology.SymbologyMenuItem(
                Resources.MenuTabellenansicht,
                MenuHandler_Tabellenansicht ) );

        // This virtual property is read during base construction, so an override must not depend
        // on fields set in a subclass constructor. FillProperties and OnPropertyChanged check the
        // same flag before writing the column.
        if( HasKommentarField )
            AddColumn(
                "Kommentar",
                typeof(string) );

        HasExtranSystem = false;
        ApplyScheme = true;
    }

    protected virtual bool HasKommentarField
        => true;

    private void MenuHandler_Tabellenansicht(
        object? sender,
        EventArgs arsg )
    {
        if( HasExtranSystem )
            ContextMenuHandler.EditorManager.ShowObjectTable(
                ElementType );
    }

    public bool ApplyScheme
    {
        get;
        set;
    }

    private void MenuHandler_Dialog(
        object? sender,
        EventArgs arsg )
    {
        if( ! HasExtranSystem )
            return;

        // ElementType.Name needs at least two characters, or the Substring below throws
        // ArgumentOutOfRangeException.
        string dialogName = ElementType.Name;
        // Drops the two-character type suffix: "RohrDO" becomes "Rohr", is mapped to "Haltung",
        // and yields "Evdania.HE_Editor.Core.FrmHaltung".
        dialogName = dialogName.Substring(
            0,
            dialogName.Length - 2 );
        if( dialogName == "Rohr" )
            dialogName = "Haltung";
        else if( dialogName == "Sonderprofil" )
            dialogName = "Profil";
        else if( dialogName == "OffenesSonderprofil" )
            dialogName = "Gerinne";

        // The check runs after the mapping, so an element type named IsyAbcDO yields
        // Evdania.HE_Editor.Core.IsyLtg.FrmIsyAbc.
        if( dialogName.StartsWith( "Isy" ) )
            dialogName = "Evdania.HE_Editor.Core.IsyLtg.Frm" + dialogName;
        else
            dialogName = "Evdania.HE_Editor.Core.Frm" + dialogName;

        ContextMenuHandler.EditorManager.ShowDialog( dialogName );
    }

    /// <summary>
    /// Returns true when at least one value was written. The four geometry property names update
    /// the geometry even when no feature is known, but in that case the method returns false, so no
    /// scheme is reapplied.
    /// </summary>
    protected virtual bool OnPropertyChanged( IGeometrieObjekt geoObjekt, PropertyChangedEventArgs args, DotSpatial.Data.IFeature? feature )
    {
        bool changed = false;
        if( args.PropertyName == "Koordinate" ||
            args.PropertyName == "Geometry" ||
            args.PropertyName == "Geometrie" ||
            args.PropertyName == "Geometry2" )
        {
            ChangeGeometrie( geoObjekt, feature, true );
            changed = true;
        }

        if(feature == null)
            return false;

        if( args.PropertyName == "Name" )
        {
            feature.DataRow["NAME"] = geoObjekt.Name;
            changed = true;
        }

        if( HasKommentarField &&
            args.PropertyName == "Kommentar" )
        {
            Evdania.Extran.Data.DataObjects.EvdaniaObjektDO? evdaniaObjekt = geoObjekt as Evdania.Extran.Data.DataObjects.EvdaniaObjektDO;
            if( evdaniaObjekt != null )
            {
                feature.DataRow["Kommentar"] = evdaniaObjekt.Kommentar;
                changed = true;
            }
        }

        if( args.PropertyName == "Color" )
        {
            feature.DataRow["Color"] = geoObjekt.EvdaniaColor.GetFeatureColor();
            changed = true;
        }

        if( args.PropertyName == "ColorLayerName" )
        {
            feature.DataRow["ColorLayerName"] = geoObjekt.ColorLayerName;
            changed = true;
        }

        return changed;
    }

    protected void PropertyChangedHandler(
        object? sender,
        PropertyChangedEventArgs args )
    {
        if( sender is not IGeometrieObjekt geoObjekt )
            return;

        // TryGetValue leaves feature null for an object not in dictFeatureById, and
        // OnPropertyChanged then handles only geometry changes.
        dictFeatureById.TryGetValue( geoObjekt.Id, out var feature);

        // OnPropertyChanged always runs because of short-circuit order; ApplyScheme only gates the
        // redraw.
        if( OnPropertyChanged( geoObjekt, args, feature ) &&
            ApplyScheme )
        {
            layer.ApplyScheme( layer.Symbology );
        }
    }

    public override DotSpatial.Data.IFeature Add( IGeometrieObjekt geoObjekt )
    {
        var etEvdaniaObjekt = geoObjekt as Evdania.Extran.Data.DataObjects.EvdaniaObjektDO;

        DotSpatial.Data.IFeature feature = base.Add( geoObjekt );

        if( etEvdaniaObjekt != null )
        {
            // Removing before adding keeps exactly one subscription when the same object is added
            // again.
            etEvdaniaObjekt.PropertyChanged -= PropertyChangedHandler;
            etEvdaniaObjekt.PropertyChanged += PropertyChangedHandler;
        }

        // Objects flagged as copies trigger a full Refresh(true) after they are added.
        if( etEvdaniaObjekt is
            {
                IsCopy : true
            } )
        {
            Refresh( true );
        }

        return feature;
    }

    public void RemovePropertyChangedHandler( IGeometrieObjekt geoObjekt )
    {
        Evdania.Extran.Data.DataObjects.EvdaniaObjektDO? etEvdaniaObjekt = geoObjekt as Evdania.Extran.Data.DataObjects.EvdaniaObjektDO;
        if( etEvdaniaObjekt != null )
        {
            etEvdaniaObjekt.PropertyChanged -= PropertyChangedHandler;
        }
    }

    /// <summary>
    /// Uses the same remove-then-add pattern as Add, so calling this on an object that is already
    /// subscribed does not attach the handler twice.
    /// </summary>
    public void ResumePropertyChanged( IGeometrieObjekt geoObjekt )
    {
        Evdania.Extran.Data.DataObjects.EvdaniaObjektDO? etEvdaniaObjekt = geoObjekt as Evdania.Extran.Data.DataObjects.EvdaniaObjektDO;
        if( etEvdaniaObjekt != null )
        {
            etEvdaniaObjekt.PropertyChanged -= PropertyChangedHandler;
            etEvdaniaObjekt.PropertyChanged += PropertyChangedHandler;
        }
    }

    public bool HasExtranSystem
    {
        get;
        set;
    }

    /// <summary>
    /// Writes Kommentar after the base fill; when HasKommentarField is false, nothing beyond the
    /// base values is written.
    /// </summary>
    protected override void FillProperties( IGeometrieObjekt geoObjekt, DotSpatial.Data.IFeature feature )
    {
        base.FillProperties( geoObjekt, feature );

        if( ! HasKommentarField )
            return;

        Evdania.Extran.Data.DataObjects.EvdaniaObjektDO? evdaniaObjekt = geoObjekt as Evdania.Extran.Data.DataObjects.EvdaniaObjektDO;
        if( feature != null &&
            evdaniaObjekt != null )
        {
            feature.DataRow["Kommentar"] = evdaniaObjekt.Kommentar;
        }
    }
}

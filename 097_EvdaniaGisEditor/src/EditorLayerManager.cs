/*
 * Builds the map layers of the editor view and keeps them in step with an ExtranSystem model.
 * CreateLayers lays out the groups and one feature layer per object type. ShowOnMap and
 * ResetAllElements fill those layers from the model's entities. The ExtranSystem setter subscribes
 * to the model's add, delete, import, paste, projection and refresh events, so later changes reach
 * the map through AddElement and DeleteElement(s). The assignment lines, the surface plan and the
 * Thiessen polygons are extra layers built on request; ClearContent drops them again. Coloring,
 * group filtering and selection queries work on the same layers and on the id and type
 * dictionaries the base class keeps.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Text;
using System.Windows.Forms;
using System.Xml;
using C1.Win.SuperTooltip;
using DotSpatial.Controls;
using DotSpatial.Data;
using DotSpatial.Symbology;
using DotSpatial.Symbology.Forms;
using Evdania.Basestructures;
using Evdania.Business.Framework;
using Evdania.Extran.Data.DataObjects;
using Evdania.Extran.Database.Coloring;
using Evdania.Gis.Base;
using Evdania.Gis.Editor.Flaechenplan;
using Evdania.Gis.Editor.Properties;
using Evdania.Gis.Editor.Zuordnungslinien;
using Evdania.Gis.Interfaces;
using IGeometrieObjekt = Evdania.Gis.Interfaces.IGeometrieObjekt;
using Evdania.Gis.UI;
using Evdania.Gui.Controls;
using Evdania.Gui.Forms;
using NetTopologySuite.Geometries;

namespace Evdania.Gis.Editor
{
   /// <summary>
   /// Editor-specific layer manager; most of its methods dereference extranSystem directly, so the
   /// ExtranSystem property has to be set before the map is filled or the context menu, filter and
   /// selection helpers are used.
   /// </summary>
   public class EditorLayerManager : EvdaniaLayerManager
   {
      #region member variables
      /// <summary>
      /// Created on the first ShowZuordnungslinien(true) and reused after that; ClearContent clears
      /// it and sets it back to null, so the next show builds it again. FilterByGroup also forwards
      /// the net filter to it.
      /// </summary>
      private IZuordnungslinienGenerator m_zuordungslinienGenerator;
      /// <summary>
      /// Created on the first ShowFlaechenplan call and kept until ClearContent; it owns the layer
      /// that ShowFlaechenplan puts into groupFlaechen.
      /// </summary>
      private FlaechenplanGenerator m_flaechenplanGenerator;
      /// <summary>
      /// Generator für die Verbindungslinien zwischen Einzelflaechen und Bauwerken.
      /// </summary>
      private IZuordnungslinienGenerator m_verbindungslinieBauwerkGenerator;
      /// <summary>
      /// Null until polygons are first shown. It is reset to null when its layer is removed from
      /// groupSonstige or when ClearContent runs, so the next show creates a fresh layer.
      /// </summary>
      private ThiessenRegenSchreiberLayer m_thiessenRegenSchreiberLayer;
      /// <summary>
      /// Coordinate of the last context-menu request. The raster-cell menu item's click handler
      /// gets no coordinate of its own, so it reads the cell position from here.
      /// </summary>
      private Coordinate _coordinate_Clicked;
      /// <summary>
      /// Backing field of ExtranSystem; assign it only through the property so that the event
      /// subscriptions move with it.
      /// </summary>
      private ExtranSystem extranSystem;
      #endregion

      /// <summary>
      /// Is null when the view passed to the base class is not an EvdaniaEditorView; callers such
      /// as ShowZuordnungslinien and ResumePropertyChanged use it without a null check.
      /// </summary>
      private EvdaniaEditorView EditorView
      {
         get
         {
            return view as EvdaniaEditorView;
         }
      }

      /// <summary>
      /// Stays null until the assignment-line generator exists.
      /// </summary>
      protected override IEvdaniaFeatureLayer ZuordnungslinienLayer => m_zuordungslinienGenerator?.Layer as IEvdaniaFeatureLayer;

      public override bool IsEditorLayerManager => true;

      /// <summary>
      /// Used for context menus only while the rain raster layer is checked. It is set to null when
      /// that layer is removed or when this entity is deleted from the model.
      /// </summary>
      public RegenrasterDO Regenraster { get; set; }

      /// <summary>
      /// Replaces the base selection function with an EditorSelectFunction and routes its
      /// context-menu and double-click events to this class. The tooltip provider is assigned after
      /// SetSelectFunction.
      /// </summary>
      public EditorLayerManager(EvdaniaMap map, C1SuperTooltip tooltip, EvdaniaEditorView view) : base(map, tooltip, view)
      {
         GlobalSettings.ShowDetailedLayerProperties = HelperClassBase.HE7intern();

         selectFunction = new EditorSelectFunction(map, tooltip, this);
         SetSelectFunction();
         selectFunction.TooltipProvider = TooltipProvider;
         selectFunction.EvdaniaMapContextEvent += SelectFunctionOnEvdaniaMapContextEvent;
         selectFunction.EvdaniaMapDoubleClickEvent += SelectFunctionOnEvdaniaMapDoubleClickEvent;

      }


      /// <summary>
      /// Calls the base CreateLayers first, then adds four groups with one feature layer per
      /// data-object type. After the layer set is complete it records it as the standard display
      /// profile, and it finishes by showing the model's shapefiles.
      /// </summary>
      public override void CreateLayers()
      {
         // The fixed settings provide the line and node colors used for the transport and shaft
         // layers below.
         var v = view.FesteEinstellungen;

         base.CreateLayers();

         #region Flaechen

         // Gruppe für Flaechen
         groupFlaechen = CreateMapGroup(Gis.UI.Properties.Resources.Flächen, "GruppeFlaechen");
         groupFlaechen.LegendTextReadOnly = true;

         //
         // Einzelfläche
         //
         AddFeatureLayer(groupFlaechen,
                         new EinzelflaecheLayer(Gis.UI.Properties.Resources.Einzelflaeche,
                                                Color.AntiqueWhite,
                                                typeof(FlaecheDO),
                                                this));

         //
         // Einzugsfläche
         //
         AddFeatureLayer(groupFlaechen,
                         new EinzugsflaecheLayer(Gis.UI.Properties.Resources.Modellierungsflaeche,
                                                 Color.DarkSeaGreen,
                                                 typeof(GipsEinzugsflaecheDO),
                                                 this));

         //
         // Flurstücke
         //
         AddFeatureLayer(groupFlaechen,
                         new FlurstueckLayer(Gis.UI.Properties.Resources.Flurstueck,
                                                 Color.DarkGray,
                                                 typeof(FlurstueckDO),
                                                 this));

         //
         // Pauschalfläche
         //
         AddFeatureLayer(groupFlaechen,
                         new PauschalflaecheLayer(Gis.UI.Properties.Resources.Pauschalflaeche,
                                                  Color.Beige,
                                                  typeof(PauschalflaecheDO),
                                                  this));

         #endregion

         #region SonstigeElemente
         //
         // Sonstige Elemente
         //
         groupSonstige = CreateMapGroup(Gis.UI.Properties.Resources.SonstigeElemente, "GruppeSonstige");
         groupSonstige.LegendTextReadOnly = true;


         // Notizen
         AddFeatureLayer(groupSonstige, new NotizLayer(this));
         // Einzeleinleiter
         AddFeatureLayer(groupSonstige, new EinzeleinleiterLayer(this));
         // Regenwasserbehandlung
         AddFeatureLayer(groupSonstige, new RegenwasserbehandlungLayer(this));
         // Regenschreiber
         AddFeatureLayer(groupSonstige, new NodeLayer(Gis.UI.Properties.Resources.Regenschreiber, Color.Black, typeof(RegenschreiberDO), this));
         // Aussengebiet
         AddFeatureLayer(groupSonstige, new AussengebietLayer(Gis.UI.Properties.Resources.Aussengebiet, Color.Black, this));

         // Only groupSonstige gets this handler, because that is the group the Thiessen layer is
         // inserted into; the handler drops the cached layer reference when the layer is removed.
         groupSonstige.LayerRemoved += gouslayers_LayerRemoved;

         // Bauwerke
         AddFeatureLayer(groupSonstige,
                         new BauwerkLayer(Gis.UI.Properties.Resources.Bauwerke,
                                          Color.FromArgb(40, 0, 128, 192),
                                          typeof(BauwerkDO),
                                          this));
         #endregion

         #region Transportelemente
         // Gruppe für Transportelemente
         groupTransportelemente = CreateMapGroup(Gis.UI.Properties.Resources.Transportelemente, "GruppeTransportelemente");
         groupTransportelemente.LegendTextReadOnly = true;
         // HRegler
         AddFeatureLayer(groupTransportelemente, new LinkLayer(Gis.UI.Properties.Resources.HRegler, v.KanteFarbeRest, Gis.UI.Properties.Resources.Buchstabe_H, typeof(HReglerDO), this));
         // QRegler
         AddFeatureLayer(groupTransportelemente, new LinkLayer(Gis.UI.Properties.Resources.QRegler, v.KanteFarbeRest, Gis.UI.Properties.Resources.Buchstabe_Q, typeof(QReglerDO), this));
         // Drossel
         AddFeatureLayer(groupTransportelemente, new LinkLayer(Gis.UI.Properties.Resources.Drossel, v.KanteFarbeRest, Gis.UI.Properties.Resources.Buchstabe_D, typeof(DrosselDO), this));
         // Schieber
         AddFeatureLayer(groupTransportelemente, new LinkLayer(Gis.UI.Properties.Resources.Schieber, v.KanteFarbeRest, Gis.UI.Properties.Resources.Buchstabe_S, typeof(SchieberDO), this));
         // GSAuslass
         AddFeatureLayer(groupTransportelemente, new LinkLayer(Gis.UI.Properties.Resources.GSAuslass, v.KanteFarbeRest, Gis.UI.Properties.Resources.Buchstabe_G, typeof(GrundSeitenauslassDO), this));
         // Wehr
         AddFeatureLayer(groupTransportelemente, new LinkLayer(Gis.UI.Properties.Resources.Wehr, v.KanteFarbeRest, Gis.UI.Properties.Resources.Buchstabe_W, typeof(WehrDO), this));
         // Pumpe
         AddFeatureLayer(groupTransportelemente, new LinkLayer(Gis.UI.Properties.Resources.Pumpe, v.KanteFarbeRest, Gis.UI.Properties.Resources.Buchstabe_P, typeof(PumpeDO), this));
         // Rohre
         AddFeatureLayer(groupTransportelemente, new LinkLayer(Gis.UI.Properties.Resources.Haltung, v.KanteFarbe0, null, typeof(RohrDO), this));
         #endregion

         #region Schachtelemente
         // Gruppe für Schachtelemente
         groupSchachtelemente = CreateMapGroup(Gis.UI.Properties.Resources.Schachtelemente, "GruppeSchachtelemente");
         groupSchachtelemente.LegendTextReadOnly = true;
         // Auslaesse
         AddFeatureLayer(groupSchachtelemente, new NodeLayer(Gis.UI.Properties.Resources.Auslassschacht, v.KnotenFarbeAuslass, typeof(AuslassDO), this));
         // Versickerung
         AddFeatureLayer(groupSchachtelemente, new NodeLayer(Gis.UI.Properties.Resources.Versickerungselement, v.KnotenFarbeVersickerungselement, typeof(VersickerungselementDO), this));
         // Speicherschacht
         AddFeatureLayer(groupSchachtelemente, new NodeLayer(Gis.UI.Properties.Resources.Speicherschacht, v.KnotenFarbeSpeicherschacht, typeof(SpeicherschachtDO), this));
         // Schacht
         AddFeatureLayer(groupSchachtelemente, new NodeLayer(Gis.UI.Properties.Resources.Schacht, v.KnotenFarbeRest, typeof(SchachtDO), this));
         #endregion

         // Das Standard-Darstellungsprofil: die Layer der Objektarten, wie sie hier angelegt sind.
         var standard = new XmlDocument();
         // The definition is serialized from the layers created above. It replaces any earlier
         // entry stored under the same profile name, so every CreateLayers call refreshes the
         // standard profile.
         standard.LoadXml(GetLayerDefinitionAsString(GetLayers(), true));
         standardLayerDefinitions[Gis.Editor.Properties.Resources.StandardDarstellungsprofil] = standard;

         // Has no effect while no ExtranSystem is set.
         ShowShapes();
      }

      /// <summary>
      /// Showing regenerates the plan on every call with the given type and options. Hiding only
      /// switches the layer off. Calling it with show false before any plan was generated still
      /// creates the generator, and the Layer null check then skips the hide.
      /// </summary>
      public void ShowFlaechenplan(EFlaechenplanTyp type, bool show, bool nurFlaechenOhneGeometrie, bool hightlightFlaechenOhneAbfluss)
      {
         using (new WaitCursorHelper())
         {
            try
            {
               // The generator is created once and reused; only its content is rebuilt on each
               // show.
               if (m_flaechenplanGenerator == null)
               {
                  // der eigentliche GFP-Layer wird vom FlaechenplanGenerator erzeugt.
                  m_flaechenplanGenerator = new FlaechenplanGenerator(this);
               }
               if (show)
               {
                  // bei jedem Anzeigen den Plan neu erzeugen, da sich ohne Redraw Änderungen an Flächen ergeben könnten
                  AddingElements = true;

                  m_flaechenplanGenerator.Generate(type, nurFlaechenOhneGeometrie, hightlightFlaechenOhneAbfluss);

                  AddingElements = false;

                  // The Contains check keeps repeated shows from adding the same layer to
                  // groupFlaechen twice.
                  if (!groupFlaechen.Layers.Contains(m_flaechenplanGenerator.Layer.Layer))
                     groupFlaechen.Layers.Add(m_flaechenplanGenerator.Layer.Layer);

                  m_flaechenplanGenerator.Layer.Layer.IsVisible = true;
                  m_flaechenplanGenerator.Layer.Refresh(true);
               }
               else
               {
                  if (m_flaechenplanGenerator.Layer != null)
                  {
                     m_flaechenplanGenerator.Layer.Layer.IsVisible = false;
                     m_flaechenplanGenerator.Layer.Refresh(true);
                  }
               }

               // The legend is refreshed on both the show path and the hide path.
               RefreshLegend();
            }
            catch (Exception e)
            {
               // The exception is written to the console and rethrown; the using block still
               // disposes the wait-cursor helper on the way out.
               Console.WriteLine(e);
               throw;
            }
         }
      }

      public Extent Extent
      {
         get
         {
            return map?.Extent;
         }
      }

      /// <summary>
      /// Each pair is a label and the multipolygon drawn for it. A repeated show reuses the
      /// existing layer after clearing it, so old polygons do not stay. Hiding only turns the layer
      /// off and keeps its content.
      /// </summary>
      public void ShowThiessenPolygone(bool show, List<KeyValuePair<string, MultiPolygon>> lstPoly)
      {
         if (show)
         {
            if (m_thiessenRegenSchreiberLayer == null)
            {
               m_thiessenRegenSchreiberLayer = new ThiessenRegenSchreiberLayer(this);
               // Inserted at index 0 of groupSonstige rather than appended.
               groupSonstige.Layers.Insert(0, m_thiessenRegenSchreiberLayer.Layer);
            }
            else
            {
               m_thiessenRegenSchreiberLayer.Clear();
            }

            // Symbology events are suspended while the polygons are added one by one and resumed
            // before ApplyScheme, so the scheme is applied once to the complete set.
            m_thiessenRegenSchreiberLayer.Layer.Symbology.SuspendEvents();
            foreach (KeyValuePair<string, MultiPolygon> keyValuePair in lstPoly)
            {
               m_thiessenRegenSchreiberLayer.Add(keyValuePair.Key, keyValuePair.Value);
            }
            m_thiessenRegenSchreiberLayer.Layer.Symbology.ResumeEvents();

            m_thiessenRegenSchreiberLayer.ApplyScheme();

            m_thiessenRegenSchreiberLayer.Layer.IsVisible = true;
            m_thiessenRegenSchreiberLayer.Refresh(true);
         }
         else
         {
            if (m_thiessenRegenSchreiberLayer != null)
            {
               m_thiessenRegenSchreiberLayer.Layer.IsVisible = false;
            }
         }
      }

      /// <summary>
      /// Reacts only when the removed layer is the cached Thiessen layer; any other layer removed
      /// from groupSonstige is ignored.
      /// </summary>
      private void gouslayers_LayerRemoved(object sender, LayerEventArgs e)
      {
         if (m_thiessenRegenSchreiberLayer != null && e.Layer == m_thiessenRegenSchreiberLayer.Layer)
         {
            m_thiessenRegenSchreiberLayer = null;
         }
      }

      /// <summary>
      /// Sichtbarkeit der Zuordnungslinien an- oder abschalten und andere Aufgaben erledigen
      /// die beim Laden der Zuordnungslinien anfallen
      /// </summary>
      /// <param name="show"></param>
      public void ShowZuordnungslinien(bool show)
      {
         // Flag für Hinweis warum keine Zuordnungslinen erzeugt werden.
         bool showHinweis = false;

         // Two generators are handled in turn: assignment lines into groupFlaechen and structure
         // connection lines into groupSonstige. Each one is built on the first show. Later calls
         // only toggle visibility and the legend entry.
         if (show)
         {
            if (m_zuordungslinienGenerator == null)
            {
               var layer = new ZuordnungslinieLayer(this);
               // The generator comes from the editor view and uses the current ExtranSystem;
               // GenerateAll returns false when it produces no lines, and then the hint flag is
               // set.
               m_zuordungslinienGenerator = EditorView.CreateZuordnungslinienGenerator(ExtranSystem, layer);                
               Cursor.Current = Cursors.WaitCursor;
               // AddingElements brackets the bulk generation, as it does in the other bulk loads
               // in this class.
               AddingElements = true;
               bool success = m_zuordungslinienGenerator.GenerateAll();
               AddingElements = false;
               if (success)
               {
                  // The layer is added to the group and made visible only when generation
                  // succeeded.
                  groupFlaechen.Layers.Add(layer.Layer);
                  layer.Layer.IsVisible = true;
                  m_zuordungslinienGenerator.Layer.Refresh();
               }
               else
               {
                  showHinweis = true;
               }

               Cursor.Current = Cursors.Default;
            }
            else
            {
               ZuordnungslinienLayer.Layer.IsVisible = true;
               ZuordnungslinienLayer.Layer.LegendItemVisible = true;
            }

            if (m_verbindungslinieBauwerkGenerator == null)
            {
               var layer = new VerbindungslinieBauwerkLayer(this);
               // Connection lines between single surfaces and structures; the legend entry starts
               // hidden and is enabled only when generation succeeds.
               m_verbindungslinieBauwerkGenerator = EditorView.CreateZuordnungslinienGeneratorBauwerk(ExtranSystem, layer);
               // Verbindungslinien sollen nur mit der gleichen Sichtbarkeit wie die Einzelflaechen angezeigt werden
               // initial immer nicht sichtbar
               m_verbindungslinieBauwerkGenerator.Layer.LegendItemVisible = false;
               Cursor.Current = Cursors.WaitCursor;
               AddingElements = true;
               bool success = m_verbindungslinieBauwerkGenerator.GenerateAll();

               // This layer is added to groupSonstige whether or not generation succeeded.
               groupSonstige.Layers.Add(layer.Layer);

               AddingElements = false;

               if (success)
               {
                  layer.Layer.LegendItemVisible = true;
                  layer.Layer.IsVisible = true;
                  layer.Refresh();
                  // A successful structure-line generation clears the hint flag that a failed
                  // assignment-line generation may have set, so the message appears only when both
                  // found nothing.
                  showHinweis = false;
               }

               Cursor.Current = Cursors.Default;
            }
            else
            {
               // The generator's Layer is cast to VerbindungslinieBauwerkLayer and then to its
               // base layer type; a generator returning another layer type makes this cast throw.
               var layer = (EvdaniaBaseFeatureLayer)(VerbindungslinieBauwerkLayer)m_verbindungslinieBauwerkGenerator.Layer;
               layer.Layer.IsVisible = true;
               layer.Layer.LegendItemVisible = true;
            }

            if (showHinweis)
            {
               // Shown once per call, with an empty caption.
               MessageBox.Show(Resources.ZuordnungslinienKeineEinzelflaechen, String.Empty, MessageBoxButtons.OK);
            }
         }
         else
         {
            // Hiding touches only generators that already exist, and it clears both visibility and
            // the legend entry.
            if (m_zuordungslinienGenerator != null)
            {
               ZuordnungslinienLayer.Layer.IsVisible = false;
               ZuordnungslinienLayer.Layer.LegendItemVisible = false;
            }

            if (m_verbindungslinieBauwerkGenerator != null)
            {
               m_verbindungslinieBauwerkGenerator.Layer.IsVisible = false;
               m_verbindungslinieBauwerkGenerator.Layer.LegendItemVisible = false;
            }
         }

         RefreshLegend();

      }

      /// <summary>
      /// Only the first id of the hit set is used. HashSet order is not defined, so with several
      /// hits any one of them may open its dialog. Entities that are not EvdaniaObjektDO are
      /// ignored.
      /// </summary>
      private void SelectFunctionOnEvdaniaMapDoubleClickEvent(HashSet<int> hashSet)
      {
         if (hashSet.Count > 0)
         {
            var businessEntity = extranSystem.GetById(hashSet.First());
            if (businessEntity is EvdaniaObjektDO)
            {
               (businessEntity as EvdaniaObjektDO).ShowDialog();
            }
         }
      }

      /// <summary>
      /// Stores the coordinate and checks for a rain-raster hit before the null check on the menu,
      /// so the stored coordinate is current even when no menu is built. With no elements it builds
      /// the general menu; with exactly one element and no raster hit, that element's entries go
      /// directly into the menu. In every other case each element gets a submenu. Example: one
      /// element plus a raster hit takes the last branch, so the element shows as a submenu next to
      /// the raster item.
      /// </summary>
      private void SelectFunctionOnEvdaniaMapContextEvent(Coordinate coordinateClicked, HashSet<int> listeElemente, ContextMenuStrip cm)
      {
         _coordinate_Clicked = coordinateClicked;
         bool regenRaster = false;
         ValueTuple<int, int> cellIndices = new();
         // A missing rain raster layer counts as unchecked; regenRaster becomes true only when
         // GetCellIndex reports a cell at the coordinate.
         if ((Regenraster != null) && ((m_rainRasterLayer?.Checked) ?? false))
         {
            regenRaster = Regenraster.GetCellIndex(_coordinate_Clicked, out cellIndices);
         }

         if (cm == null) return;

         if (listeElemente.Count == 0)
         {
            // Menu for a click on empty map space, built from the coordinate and the model.
            ContextMenuHandler contextMenuHandler = new NoEntityContextMenuHandler(coordinateClicked, extranSystem);
            cm.Items.AddRange(contextMenuHandler.MenuItems.ToArray());
            if (regenRaster)
            {
               //Raster hinzufügen
               Regenraster.GetCellIndex(_coordinate_Clicked, out cellIndices);
               var itemRegenRaster = GenerateRegenRasterMenuItem(cellIndices);
               cm.Items.Add(itemRegenRaster);
            }
         }
         else if ((listeElemente.Count == 1) && (!regenRaster))
         {
            // Netzobjekt
            int id = listeElemente.FirstOrDefault();
            // An id that does not resolve to an EvdaniaObjektDO leaves the menu without entity
            // entries.
            if (!(extranSystem.GetById(id) is EvdaniaObjektDO entity))
               return;

            ContextMenuHandler contextMenuHandler = new EntityContextMenuHandler(extranSystem, coordinateClicked, entity, EditorView);
            cm.Items.AddRange(contextMenuHandler.MenuItems.ToArray());
         }
         else
         {
            // Mehrere Netzelemente
            // Für jedes Element ein zugehöriges MenüItem erstellen, falls mehrere ausgewählt sind
            foreach (var id in listeElemente)
            {
               string header = "";
               List<ToolStripMenuItem> optionenEntity = null;
               EvdaniaObjektDO entity = extranSystem.GetById(id) as EvdaniaObjektDO;
               if (entity != null)
               {
                  // The submenu header combines the type display name and the entity name,
                  // separated by a colon.
                  header = entity.GetDisplayName() + ": " + entity.Name;
                  ContextMenuHandler contextMenuHandler = new EntityContextMenuHandler(extranSystem, coordinateClicked, entity, EditorView);
                  optionenEntity = contextMenuHandler.MenuItems;
               }

               // Ids that do not resolve to an EvdaniaObjektDO get no submenu at all.
               if (optionenEntity != null)
               {
                  var toolStripMenuItem = new ToolStripMenuItem(header);
                  //erstes Tag für direkte Abfrage
                  toolStripMenuItem.Tag = entity;
                  cm.Items.Add(toolStripMenuItem);
                  foreach (var toolStripMenuItem1 in optionenEntity)
                  {
                     toolStripMenuItem.DropDownItems.Add(toolStripMenuItem1);
                  }
               }
            }

            if (regenRaster)
            {
               Regenraster.GetCellIndex(_coordinate_Clicked, out cellIndices);
               var itemRegenRaster = GenerateRegenRasterMenuItem(cellIndices);
               cm.Items.Add(itemRegenRaster);
            }
         }
      }

   /// <summary>
   /// The header shows the two cell indices formatted into the Regenraster resource text. Its
   /// single child item opens the cell dialog.
   /// </summary>
   private ToolStripMenuItem GenerateRegenRasterMenuItem(ValueTuple<int, int> cellIndices)
   {
      var item = new ToolStripMenuItem(String.Format(Resources.Regenraster, cellIndices.Item1, cellIndices.Item2));
      var itemShowRasterzelle = new ToolStripMenuItem(Resources.ZelleUntersuchen);
      itemShowRasterzelle.Click += Execute_ShowRasterzelleDialog;
      item.DropDownItems.Add(itemShowRasterzelle);
      return item;
   }

   /// <summary>
   /// The indices are recomputed from the stored click coordinate instead of being captured in the
   /// item. The null check covers a raster that was removed after the menu opened.
   /// </summary>
   private void Execute_ShowRasterzelleDialog(object sender, EventArgs e)
   {
      if (Regenraster is null)
         return;
      Regenraster.GetCellIndex(_coordinate_Clicked, out var cellIndices);
      ContextMenuHandler.EditorManager.ShowRasterzellenDialog(cellIndices, Regenraster);
   }


      /// <summary>
      /// Removing the rain raster layer also drops the raster model, so context menus stop offering
      /// raster cells; the base handling runs afterwards.
      /// </summary>
      protected override void LayerRemoved(object sender, LayerEventArgs args)
      {
         if (args.Layer == m_rainRasterLayer)
         {
            Regenraster = null;
         }
         base.LayerRemoved(sender, args);
      }


      /// <summary>
      /// The setter detaches every handler from the previous model before attaching them to the new
      /// one, so only one model drives the map. Assigning the same instance again detaches and
      /// reattaches, which avoids double subscriptions. Null detaches everything.
      /// </summary>
      public ExtranSystem ExtranSystem
      {
         get => extranSystem; 
         set
         {
            if (extranSystem != null)
            {
               extranSystem.AddingEntity -= ExtranSystemOnAddingEntity;
               extranSystem.DeletingEntity -= ExtranSystemOnDeletingEntity;
               extranSystem.EntitiesDeleted -= ExtranSystemOnEntitiesDeleted;
               extranSystem.ImportStartet -= ExtranSystemOnImportStartet;
               extranSystem.ImportBeendet -= ExtranSystemOnImportBeendet;
               extranSystem.PasteStarted -= ExtranSystemOnPasteStart;
               extranSystem.PasteBeendet -= ExtranSystemOnPasteEnd;
               extranSystem.KoordinatenbezugssystemChanged -= KoordinatenbezugssystemChanged;
                  extranSystem.AnzeigeAktualisieren -= ExtranSystemOnAnzeigeAktualisieren;
            }

            extranSystem = value;

            if (extranSystem != null)
            {
               extranSystem.AddingEntity += ExtranSystemOnAddingEntity;
               extranSystem.DeletingEntity += ExtranSystemOnDeletingEntity;
               extranSystem.EntitiesDeleted += ExtranSystemOnEntitiesDeleted;
               extranSystem.ImportStartet += ExtranSystemOnImportStartet;
               extranSystem.ImportBeendet += ExtranSystemOnImportBeendet;
               extranSystem.PasteStarted += ExtranSystemOnPasteStart;
               extranSystem.PasteBeendet += ExtranSystemOnPasteEnd;
               extranSystem.KoordinatenbezugssystemChanged += KoordinatenbezugssystemChanged;
               extranSystem.AnzeigeAktualisieren += ExtranSystemOnAnzeigeAktualisieren;
            }

            // Layers that exist now get the model flag here; layers added later get it in
            // AddFeatureLayer.
            foreach (var layer in liste)
            {
               if (layer is BasisLayer)
               {
                  (layer as BasisLayer).HasExtranSystem = extranSystem != null;
               }
            }
         }

      }

      /// <summary>
      /// Refreshes every feature layer without a full redraw, then reinitializes the map frame and
      /// invalidates the control so it repaints.
      /// </summary>
      private void ExtranSystemOnAnzeigeAktualisieren(object sender, EventArgs eventArgs)
      {
         foreach (var evdaniaFeatureLayer in liste)
         {
            evdaniaFeatureLayer.Refresh(false);
         }

         if (map != null)
         {
            map.MapFrame.Initialize();
            map.Invalidate();
         }
      }

      public override void AddFeatureLayer(IMapGroup gruppe, EvdaniaFeatureLayer layer)
      {
         base.AddFeatureLayer(gruppe, layer);

         var l = layer as BasisLayer;

         if (l != null)
         {
            // Keeps the new layer's HasExtranSystem flag in line with the current model, as the
            // ExtranSystem setter does for existing layers.
            l.HasExtranSystem = extranSystem != null;
         }
      }

      /// <summary>
      /// The map, every feature layer and every image layer take the model's new coordinate
      /// reference system. Basemap layers are not reprojected; the group is emptied and rebuilt
      /// from the model's BasemapDO entities.
      /// </summary>
      private void KoordinatenbezugssystemChanged(object sender, EventArgs eventArgs)
      {
         map.Projection = extranSystem.Koordinatenbezugssystem;

         foreach (var evdaniaFeatureLayer in liste)
         {
            evdaniaFeatureLayer.Layer.Projection = extranSystem.Koordinatenbezugssystem;
         }

         foreach (var imageLayer in listeBilder)
         {
            imageLayer.Layer.Projection = extranSystem.Koordinatenbezugssystem;
         }

         groupBasemaps.Layers.Clear();
         foreach (var basemapDo in extranSystem.GetEnum<BasemapDO>())
         {
            AddElement(basemapDo);
         }

         map.Refresh();
      }
      /// <summary>
      /// Reattaches the per-entity add and delete handlers that ExtranSystemOnImportStartet
      /// detached. The two must stay paired: an end without a start would subscribe each handler
      /// twice, and every add would then be handled twice.
      /// </summary>
      private void ExtranSystemOnImportBeendet(object sender, bool keepview = false)
      {
         extranSystem.AddingEntity += ExtranSystemOnAddingEntity;
         extranSystem.DeletingEntity += ExtranSystemOnDeletingEntity;
      }

      private void ExtranSystemOnPasteStart(object sender)
      {
         // During a paste the property-change handlers of the geometry objects are detached, so
         // pasted changes do not update features one by one.
         SuspendPropertyChanged();
      }

      private void ExtranSystemOnPasteEnd(object sender, bool keepview)
      {
         // keepview is passed on, so the paste can decide whether layers and the view are
         // refreshed afterwards.
         ResumePropertyChanged(keepview);
      }

      private void ExtranSystemOnImportStartet(object sender)
      {
         // During an import, single additions and deletions are not mirrored on the map; the
         // import end reattaches the handlers.
         extranSystem.AddingEntity -= ExtranSystemOnAddingEntity;
         extranSystem.DeletingEntity -= ExtranSystemOnDeletingEntity;
      }

      /// <summary>
      /// Collects the ids of deleted geometry objects and detaches their property handlers from
      /// BasisLayer layers before removing all their features with one DeleteElements call.
      /// Entities without geometry are skipped.
      /// </summary>
      private void ExtranSystemOnEntitiesDeleted(List<IBusinessEntity> businessEntities)
      {
         List<int> entitiesToRedraw = new List<int>();
         foreach (var entity in businessEntities)
         {
            if (entity is IGeometrieObjekt geoObjekt)
            {
               entitiesToRedraw.Add(entity.Id);

               if (idDict.TryGetValue(entity.Id, out var info))
               {
                  // Prüfen, welche Netzelement-Auswahllisten behandelt werden können
                  // das sind aktuell nur Layer, die Anzeigefilter behandeln
                  if (info.Layer is BasisLayer)
                  {
                     // Event-Handler entfernen
                     (info.Layer as BasisLayer).RemovePropertyChangedHandler(info.GeoObject);
                  }
               }
            }
         }
         DeleteElements(entitiesToRedraw);
      }

      /// <summary>
      /// Reloads the feature attributes of each listed geometry entity that is on the map and
      /// gathers the distinct layers involved. Each layer is then recolored once and redrawn only
      /// when redrawentities is true. Example: 100 entities spread over 2 layers give 2
      /// RefreshColors calls.
      /// </summary>
      public void UpdateEntities(List<EvdaniaObjektDO> listEntities, bool redrawentities)
      {
         List<EvdaniaFeatureLayer> layers = new List<EvdaniaFeatureLayer>();

         foreach (var entity in listEntities)
         {
            if (entity is IGeometrieObjekt && (idDict.TryGetValue(entity.Id, out var info)))
            {
               // Prüfen, welche Netzelement-Auswahllisten behandelt werden können
               // das sind aktuell nur Layer, die Anzeigefilter behandeln
               if (info.Layer is BasisLayer)
               {
                  (info.Layer as BasisLayer).ReloadProperties(info.GeoObject, info.Feature);
               }
               if (!layers.Contains(info.Layer))
               {
                  layers.Add(info.Layer);
               }
            }
         }

         foreach (var modellLayer in layers)
         {
            modellLayer.RefreshColors();
            if (redrawentities)
            {
               modellLayer.Refresh(true);
            }
         }
      }

      /// <summary>
      /// Dispatches on the entity type in a fixed order: geometry object, image, basemap,
      /// shapefile. The first match wins and returns. Ids the model cannot resolve, or entities of
      /// other types, are ignored.
      /// </summary>
      private void ExtranSystemOnAddingEntity(object sender, int i)
      {
         var entity = extranSystem.GetById(i);
         if (entity == null) return;

         var geoObjekt = entity as IGeometrieObjekt;
         if (geoObjekt != null)
         {
            AddElement(geoObjekt);
            return;
         }

         var bildObjekt = entity as BildDO;
         if (bildObjekt != null)
         {
            AddElement(bildObjekt);
            return;
         }

         var basemapDo = entity as BasemapDO;
         if (basemapDo != null)
         {
            AddElement(basemapDo);
            return;
         }

         var shapefileDo = entity as IEvdaniaShapeFile;
         if (shapefileDo != null)
         {
            AddElement(shapefileDo);
            return;
         }

      }

      /// <summary>
      /// Unlike the add handler, the type checks here do not return early, so an entity matching
      /// several of them is removed by every matching branch.
      /// </summary>
      private void ExtranSystemOnDeletingEntity(object sender, int i)
      {
         var entity = extranSystem.GetById(i);

         if (entity != null)
         {

            if (entity is IGeometrieObjekt geoObjekt)
            {
               // The property handler is detached before the feature is removed, so the deleted
               // entity no longer reaches the layer.
               if (idDict.TryGetValue(i, out var info))
               {
                  // Prüfen, welche Netzelement-Auswahllisten behandelt werden könnnen
                  // das sind aktuell nur Layer, die Anzeigefilter behandeln
                  if (info.Layer is BasisLayer)
                  {
                     // Event-Handler entfernen
                     (info.Layer as BasisLayer).RemovePropertyChangedHandler(info.GeoObject);
                  }
               }
               DeleteElement(entity as IGeometrieObjekt);
            }

            var bildObjekt = entity as BildDO;
            if (bildObjekt != null)
            {
               DeleteElement(bildObjekt);
            }

            var geoImage = entity as GeoImageDO;
            if (geoImage != null)
            {
               DeleteElement(geoImage);
            }

            var basemapDo = entity as BasemapDO;
            if (basemapDo != null)
            {
               IMapImageLayer removeLayer = null;
               // The basemap layer is found by comparing the stored service tag with the entity's
               // Tag; only the first match is removed.
               foreach (var basemapKeyValuePair in basemapDict)
               {
                  if (basemapKeyValuePair.Value == basemapDo.Tag )
                  {
                     removeLayer = basemapKeyValuePair.Key;
                     break;
                  }
               }

               if (removeLayer!=null)
               {
                  RemoveBasemapLayer(removeLayer);
                  basemapDict.Remove(removeLayer);
               }
            }

            // Compared by reference, so only the entity held in Regenraster clears the raster and
            // its layer.
            if (entity == Regenraster)
            {
               Regenraster = null;
               RemoveRainRasterLayer();
            }

         }
      }

      /// <summary>
      /// Asks for confirmation with the number of selected ids. Each entity is then deleted through
      /// the model, and the model's DeletingEntity event removes its feature from the map. An empty
      /// selection returns without asking.
      /// </summary>
      public override void DeleteSelectedElements()
      {
         List<int> ids = ListeSelektiert;

         if (ids.Count == 0)
         {
            return;
         }

         if (MessageBox.Show(string.Format(Resources.FrageElementeLoeschen, ids.Count), Gis.Editor.Properties.Resources.ElementeLoeschen, MessageBoxButtons.YesNo,
                             MessageBoxIcon.Question) ==
             DialogResult.Yes)
         {
            var oldCursor = System.Windows.Forms.Cursor.Current;
            System.Windows.Forms.Cursor.Current = System.Windows.Forms.Cursors.WaitCursor;

            foreach(int id in ids ){
                extranSystem.Delete(extranSystem.GetById(id));
            }
            
            System.Windows.Forms.Cursor.Current = oldCursor;
         }

      }

      /// <summary>
      /// Resolves edge names through the model and skips names without a matching KanteDO before
      /// selecting the rest.
      /// </summary>
      internal void SelectLinksInNetzansicht(List<string> listeLinks)
      {
         var model = new List<ModellObjektDO>(listeLinks.Count);
         foreach (string idLink in listeLinks)
         {
            KanteDO link = extranSystem.GetByName<KanteDO>(idLink);
            if (link != null)
            {
               model.Add(link);
            }
         }

         SelectElements(model);
      }


      /// <summary>
      /// Ids that do not resolve to a ModellObjektDO count as not visible.
      /// </summary>
      protected override bool GetVisible(int id)
      {
         bool visible = false;
         
         ModellObjektDO link = extranSystem.GetById<ModellObjektDO>(id);
         if (link != null)
         {
            visible = link.Visible;
         }

         return visible;
      }

      public override void SetDatenuebernahmeDelegate(EvdaniaShapeLayer evdaniaShapeLayer)
      {
         if (evdaniaShapeLayer == null)
         {
            return;
         }

         // Data transfer requests from the shape layer are routed to DoGisDatenuebernahme; a null
         // layer is ignored.
         evdaniaShapeLayer.DoGisDatenuebernahme += DoGisDatenuebernahme;
      }

      public override PointF GetProjectUpperLeftCorner()
      {
         return EditorView.GetProjectUpperLeftCorner();
      }

      private void DoGisDatenuebernahme(IMapFeatureLayer layer)
      {
            // Passes the layer's data set and its name to the editor manager; the icon is null
            // when the view has no main form.
            ContextMenuHandler.EditorManager.DoGisDatenuebernahme(extranSystem, EditorView.Hauptformular?.Icon, layer.DataSet, layer.DataSet.Name, null);
      }


  


      /// <summary>
      /// Deselects every selected edge through its feature id; selected edges without an idDict
      /// entry are skipped.
      /// </summary>
      internal void DeSelectAllLinksInNetzansicht()
      {
         foreach (var kante in GetListeSelektiert<KanteDO>())
         {
            if (idDict.TryGetValue(kante.Id, out var info))
            {
               info.Layer.DeSelectByFid(info.Feature.Fid);
            }
         }
      }

      internal void DeSelectLinksInNetzansicht(List<string> listeLinks)
      {
         var listeSelected = GetListeSelektiert<KanteDO>();
         // The names go into a HashSet, so each selected edge is checked against them with a
         // single lookup.
         HashSet<string> hashSet = new HashSet<string>(listeLinks);
         foreach (var kante in listeSelected)
         {
            if (idDict.TryGetValue(kante.Id, out var info)
                && (hashSet.Contains(kante.Name)))
            {
               info.Layer.DeSelectByFid(info.Feature.Fid);
            }
         }
      }


      /// <summary>
      /// Sets the Visible flag of every model object, then overrides it for the members of the
      /// named group. With an empty name and invers false everything is visible; with name G and
      /// invers false everything is hidden and only G's members are shown; with invers true, G's
      /// members are hidden and all others shown. An empty name with invers true hides everything.
      /// </summary>
      public override void FilterByGroup(string gruppe, bool invers)
      {
         IEnumerable<ModellObjektDO> links = extranSystem.GetEnum<ModellObjektDO>();

         // Wenn gruppe leer ist, dann ist "Alle" gewählt und alle Links müssen auf "visible" gesetzt werden,
         // ansonsten "unsichtbar".
         bool visible = string.IsNullOrEmpty(gruppe);
         if (invers)
            visible = !visible;
         foreach (ModellObjektDO link in links)
         {
            link.Visible = visible;
         }

         if (!string.IsNullOrEmpty(gruppe))
         {
            // "visible" bzw. invertiertes "visible", wenn "!visible" gesetzt wird
            GruppeDO gruppeDo = extranSystem.GetByName<GruppeDO>(gruppe);
            if (gruppeDo is null) return;
            foreach (var link in gruppeDo.GetModellObjektListe())
            {
               link.Visible = !invers;
            }
         }


         // The filter is applied to the layers, then passed to the assignment-line and
         // surface-plan generators if they exist.
         ApplyFilter();
         m_zuordungslinienGenerator?.UpdateNetzfilter();
         m_flaechenplanGenerator?.UpdateNetzfilter();
      }

      public void AddElement(BildDO bild)
      {
         // Images are added through the generic helper with HintergrundbildLayer as the layer
         // type.
         AddElement<HintergrundbildLayer>(bild);
      }

      /// <summary>
      /// Only ShapeFileDO instances are handled. If opening the layer throws, the user is told the
      /// file name and directory, and the shapefile entity is deleted from the model.
      /// </summary>
      public override void AddElement(IEvdaniaShapeFile shp)
      {
         var shapeFile = shp as ShapeFileDO;
         if (shapeFile == null)
         {
            return;
         }

         try
         {
            base.AddElement(shapeFile);
         }
         catch (Exception)
         {
            MessageBox.Show(string.Format(Resources.ShapefileCouldNotBeOpened, Path.GetFileName(shapeFile.Path), Path.GetDirectoryName(shapeFile.AbsPath)));
            extranSystem.Delete(shapeFile);
         }
      }

      /// <summary>
      /// Returns an empty string when nothing of that class is selected. The list always comes from
      /// the Name column; filterProperty only names the field in the grid filter expression.
      /// </summary>
      public string SelectionAsFilter(string className, string filterProperty = "Name")
      {
         List<string> names = GetListeSelektierteNetzobjekte(className);
         string filter = string.Empty;
         if (names.Count > 0)
         {
            filter = HelperClass.GetGridFilterAusdruck(names, filterProperty);
         }

         return filter;
      }

      public List<int> SelectionAsIdList(string className)
      {
         return GetListeSelektierteNetzobjekteAsIdList(className);
      }


      /// <summary>
      /// Groups the ids by layer so each layer's Select is called once with all of its ids; objects
      /// without geometry or not on the map are skipped.
      /// </summary>
      public void SelectElements(List<ModellObjektDO> listObj)
      {
         Dictionary<EvdaniaFeatureLayer, HashSet<int>> layers = new Dictionary<EvdaniaFeatureLayer, HashSet<int>>();
         foreach (var modellObjekt in listObj)
         {
            if (modellObjekt is IGeometrieObjekt && idDict.TryGetValue(modellObjekt.Id, out var info))
            {
               if (!layers.ContainsKey(info.Layer))
               {
                  layers[info.Layer] = new HashSet<int>();
               }

               layers[info.Layer].Add(modellObjekt.Id);
            }

         }
         foreach (var evdaniaFeatureLayer in layers.Keys)
         {
            evdaniaFeatureLayer.Select(layers[evdaniaFeatureLayer]);
         }
      }

      /// <summary>
      /// Non-Evdania layers are kept while the Evdania layers are rebuilt.
      /// </summary>
      public override void PrepareMap()
      {
         // The Evdania layers are cleared before CreateLayers rebuilds the groups, so the groups
         // are not created twice; other layers stay on the map.
         ClearContent(omitNonEvdaniaFeatureLayers: true);
         CreateLayers();
      }

      public void ShowShapes()
      {
         // Shapefiles already listed under the same Id are skipped, so repeated calls do not
         // duplicate layers.
         if (extranSystem == null) return;

         foreach (var shapefile in ExtranSystem.GetList<ShapeFileDO>())
         {
            // wenn noch nicht vorhanden
            if (listeShapefiles.All(l => l.Id != shapefile.Id))
            {
               AddElement(shapefile);
            }
         }
      }

      /// <summary>
      /// Saves the current layer definition (symbology and visibility) before adding content and
      /// applies it again after FinishedAdd, so a refill keeps the user's settings. Basemaps are
      /// skipped when their tag is already present, images when their Id is, while geometry objects
      /// are all added. Each background group shows a legend entry only when it has content.
      /// </summary>
      public override void ShowOnMap()
      {
         XmlDocument xmlDocument = null;
         if (HasContent)
         {
            xmlDocument = GetLayerDefinition();
         }

         if (extranSystem == null) return;

         PrepareAdd();

         // Basemaps
         foreach (BasemapDO basemap in extranSystem.GetList<BasemapDO>())
         {
            //wenn noch nicht vorhanden
            if (basemapDict.Values.All(b => b != basemap.Tag))
               AddElement(basemap);
         }

         // Images
         foreach (var bild in ExtranSystem.GetList<BildDO>())
         {
            //wenn noch nicht vorhanden
            if (listeBilder.All(b => b.Bild.Id != bild.Id))
               AddElement(bild);
         }

         ShowOnMap_GeoImages();

         foreach (var geoObjekt in extranSystem.GetList<IGeometrieObjekt>())
         {
            AddElement(geoObjekt);
         }

         groupShapefiles.LegendItemVisible = listeShapefiles.Any();
         groupBasemaps.LegendItemVisible = basemapDict.Any();

         groupHintergrund.LegendItemVisible = listeBilder.Any() || dictGeoImages.Any();


         FinishedAdd(true);

         if (xmlDocument != null)
         {
            SetLayerDefinition(xmlDocument);
         }

         // initialisiere flaechenzuordnung in einzelflaechen layer
         foreach (var evdaniaFeatureLayer in GetLayers())
         {
            if (evdaniaFeatureLayer is EinzelflaecheLayer)
            {
               var layer = (EinzelflaecheLayer)evdaniaFeatureLayer;
               foreach (var rw in extranSystem.GetList<RegenwasserbehandlungDO>())
               {
                  layer.UpdateFlaechen(rw);
               }
            }
         }

         ZoomFitMapGroups(); // in FinishAdd -> GetBounds wird bei einigen Layern eine Iterations-Exception geworfen
      }

      /// <summary>
      /// Image entities whose files are missing are collected and deleted from the model; images
      /// that already have a layer are also deleted. One missing file gives a message with its name
      /// and folder, two to seven give a list with one path per line, and eight or more give a
      /// general message. Example: three missing files produce a three-line list.
      /// </summary>
      private void ShowOnMap_GeoImages()
      {
         // Fehlende GeoImages mit auflisten
         int errorsCount = 0;
         List<string> errors = new List<string>();

         foreach (var img in ExtranSystem.GetList<GeoImageDO>())
         {
            if (!img.CheckExistBild())
            {
               errorsCount++;
               errors.Add(img.Absolutpfad);
               extranSystem.Delete(img);
            }
            else
            {
               try
               {
                  AddElement(img);
               }
               catch (ImageLayerExistsException e)
               {
                  // if the image is in the collection, that means it is already registered
                  extranSystem.Delete(img);
               }
            }
         }

         // ggf. entsprechende Meldung ausgeben
         if (errorsCount <= 0)
            return;

         if (errorsCount == 1)
         {
            // einzelne Datei
            string filePath = errors.First();
            string fileName = Path.GetFileName(filePath);
            string directoryName = Path.GetDirectoryName(filePath);
            MessageBox.Show(string.Format(Gis.Editor.Properties.Resources.GeoImageFileNotFound, fileName, directoryName));
         }
         else if (errorsCount < 8)
         {
            StringBuilder sb = new StringBuilder();
            foreach (string filePath in errors)
            {
               string fileName = Path.GetFileName(filePath);
               string directoryName = Path.GetDirectoryName(filePath);
               // Each path is rebuilt from its folder and file name with a backslash separator.
               sb.AppendLine(directoryName + @"\" + fileName);
            }

            MessageBox.Show(string.Format(Gis.Editor.Properties.Resources.GeoImageFilesNotFound,
                                          "\n",
                                          sb,
                                          "\n\n"));
         }
         else
         {
            MessageBox.Show(Gis.Editor.Properties.Resources.GeoImageFilesNotFoundMany);
         }
      }

      /// <summary>
      /// After the base reset, every geometry object of the model is added again inside a
      /// PrepareAdd and FinishedAdd bracket; without a model only the base reset runs.
      /// </summary>
      public override void ResetAllElements()
      {
         base.ResetAllElements();

         if (extranSystem == null) return;

         PrepareAdd();

         // wenn noch nicht vorhanden
         foreach (var element in extranSystem.EntityList)
         {
            if (element.Value is IGeometrieObjekt)
            {
               AddElement(element.Value as IGeometrieObjekt);
            }
         }

         FinishedAdd(true);
      }
        /// <summary>
        /// Property handlers are detached first. Then every generator and the Thiessen layer are
        /// cleared and set to null, so the next show request rebuilds them, and finally the base
        /// content is cleared. Handlers are not reattached here.
        /// </summary>
        public override void ClearContent(bool omitNonEvdaniaFeatureLayers = false, bool erhalteLayer = false)
        {
            SuspendPropertyChanged();

            if (m_zuordungslinienGenerator != null)
            {
                m_zuordungslinienGenerator.Clear();
                m_zuordungslinienGenerator = null;
            }

            if (m_verbindungslinieBauwerkGenerator != null)
            {
                m_verbindungslinieBauwerkGenerator.Clear();
                m_verbindungslinieBauwerkGenerator = null;
            }

            if (m_flaechenplanGenerator != null)
            {
                m_flaechenplanGenerator.Clear();
                m_flaechenplanGenerator = null;
            }

            if (m_thiessenRegenSchreiberLayer != null)
            {
                m_thiessenRegenSchreiberLayer.Clear();
                m_thiessenRegenSchreiberLayer = null;
            }

            base.ClearContent(omitNonEvdaniaFeatureLayers, erhalteLayer);
        }

      public List<string> GetListeSelektierteNetzobjekte(string className)
      {
         // The class name is resolved to a type through BaseEntity before the Type overload is
         // called.
         var type = BaseEntity.GetType(className);
         return GetListeSelektierteNetzobjekte(type);
      }

      public List<int> GetListeSelektierteNetzobjekteAsIdList(string className)
      {
         // A null class name is passed on as a null type.
         var type = className != null ? BaseEntity.GetType(className) : null;
         return GetListeSelektierteNetzobjekteAsIdList(type);
      }


      /// <summary>
      /// Matches layers by exact element type only. A feature is listed when its Visible column is
      /// true; if reading that column throws, the error is swallowed and the feature counts as
      /// visible. The returned values come from the Name column.
      /// </summary>
      public List<string> GetListeSelektierteNetzobjekte(Type t)
      {
         List<string> listeNetzobjekte = new List<string>();

         foreach (var layer in liste)
         {
            if (layer.ElementType == t)
            {
               foreach (var feature in layer.Layer.Selection.ToFeatureList())
               {
                  // NUR SICHTBARE NETZOBJEKTE
                  bool visible = true;
                  try
                  {
                     visible = (bool)feature.DataRow["Visible"];
                  }
                  catch { }

                  if (visible)
                  {
                     string netzobjektName = (string)feature.DataRow["Name"];

                     listeNetzobjekte.Add(netzobjektName);
                  }
               }
            }
         }

         return listeNetzobjekte;
      }

    /// <summary>
    /// Unlike the name variant, layers of subclasses of t also match. The values come from the ID
    /// column, and the same swallowed Visible read applies.
    /// </summary>
    public List<int> GetListeSelektierteNetzobjekteAsIdList(Type t)
    {
       List<int> idListe = new List<int>();
       foreach (var layer in liste)
       {
          if (layer.ElementType == t || layer.ElementType.IsSubclassOf(t))
          {
             foreach (var feature in layer.Layer.Selection.ToFeatureList())
             {
                // NUR SICHTBARE NETZOBJEKTE
                bool visible = true;
                try
                {
                   visible = (bool)feature.DataRow["Visible"];
                }
                catch
                {
                }

                if (visible)
                {
                   int netzobjektId = (int)feature.DataRow["ID"];

                   idListe.Add(netzobjektId);
                }
             }
          }
       }

       return idListe;
    }

      /// <summary>
      /// Liefert eine Liste der selektierten Objekte
      /// Name im Layer = Name in DB!
      /// </summary>
      /// <returns></returns>
      public List<T> GetListeSelektiert<T>() where T : EvdaniaObjektDO

      {
         // Filters the base selection down to objects of type T, keeping their order.
         List<T> objektListe = new List<T>();

         foreach (var tObjekt in GetListSelectedObjects())
         {
            if (tObjekt is T)
            {
               objektListe.Add(tObjekt as T);
            }
         }

         return objektListe;
      }

      /// <summary>
      /// Collects the names of all node objects currently on the map; the HashSet merges duplicate
      /// names.
      /// </summary>
      public override HashSet<string> GetNetzansichtNodes()
      {
         HashSet<string> nodes = new HashSet<string>();

         foreach (var info in idDict.Values)
         {
            if (info.GeoObject is KnotenDO)
            {
               nodes.Add(info.GeoObject.Name);
            }
         }

         return nodes;
      }

      public List<IBusinessEntity> GetListeSelektiert()
      {
         // Keeps only the selected objects that are business entities.
         List<IBusinessEntity> objektListe = new List<IBusinessEntity>();

         foreach (var tObjekt in GetListSelectedObjects())
         {
            if (tObjekt is IBusinessEntity)
            {
               objektListe.Add(tObjekt as IBusinessEntity);
            }
         }

         return objektListe;
      }

      public void RemoveElementFromSystem(EvdaniaObjektDO element)
      {
         // analog zum Löschen von Entities in der GIS-View
         extranSystem.Delete(element);
      }

      /// <summary>
      /// Switches the scheme flag on every BasisLayer; other layers are not touched.
      /// </summary>
      private void SetApplyScheme(bool value)
      {
         foreach (var layer in liste)
         {
            if (layer is BasisLayer)
            {
               (layer as BasisLayer).ApplyScheme = value;
            }
         }
      }

      public override void Einfaerben()
      {
         // The scheme flag is enabled before the base coloring runs, so every recolor path in this
         // class ends with it set to true.
         SetApplyScheme(true);
         base.Einfaerben();
      }

      /// <summary>
      /// Switches the scheme off, empties the shared named-layer registry and removes the color of
      /// every model object. The closing Einfaerben switches the scheme back on and redraws.
      /// </summary>
      public void ResetColor()
      {
         SetApplyScheme(false);

         EvdaniaFeatureLayer.NamedColordLayers.Clear();
         // alle Einfärbungen entfernen
         foreach (var item in extranSystem.GetEnum<ModellObjektDO>())
         {
            item.SetColor((NamedColoredLayer)null);
         }

         Einfaerben();
      }

      /// <summary>
      /// Each case pair maps to one object type. The parcel case and any subcategory not listed
      /// leave objList null, so nothing is cleared and only the recolor runs.
      /// </summary>
      public void ResetColor(ESubKategorie subKategorie)
      {
         IEnumerable<ModellObjektDO> objList = null;
         switch (subKategorie)
         {
            case ESubKategorie.Kante:
            case ESubKategorie.FARBE_RW_KANTE: // Haltungen
               objList = extranSystem.GetEnum<KanteDO>();
               break;
            case ESubKategorie.Knoten:
            case ESubKategorie.FARBE_RW_KNOTEN: // Schächte
               objList = extranSystem.GetEnum<KnotenDO>();
               break;
            case ESubKategorie.Einzelfl:
            case ESubKategorie.FARBE_RW_FLAECHE: // Einzelflächen
               objList = extranSystem.GetEnum<FlaecheDO>();
               break;
            case ESubKategorie.EinzugsFl:
            case ESubKategorie.FARBE_RW_EINZUGSFLAECHE: // Einzugsflaechen
               objList = extranSystem.GetEnum<GipsEinzugsflaecheDO>();
               break;
            case ESubKategorie.FARBE_RW_FLURSTUECK: // Flurstücke
               break;
         }

         if (objList != null)
         {
            SetApplyScheme(false);
            // alle Einfärbungen entfernen
            foreach (var item in objList)
            {
               item.SetColor((NamedColoredLayer)null);
            }
         }

         Einfaerben();
      }

      public void ResetColor(List<ModellObjektDO> list)
      {
         // Clears the color of just the listed objects before recoloring.
         SetApplyScheme(false);
         // alle Einfärbungen entfernen
         foreach (var item in list)
         {
            item.SetColor((NamedColoredLayer)null);
         }

         Einfaerben();
      }

      public void Einfaerben(Dictionary<ModellObjektDO, EvdaniaColor> zuordnung)
      {
         // Assigns one explicit color per object, then recolors through Einfaerben.
         SetApplyScheme(false);
         // alle Einfärbungen entfernen
         foreach (var item in zuordnung)
         {
            item.Key.SetColor(item.Value);
         }

         Einfaerben();
      }

      public void Einfaerben(Dictionary<ModellObjektDO, NamedColoredLayer> zuordnung)
      {
         SetApplyScheme(false);

         // alle Einfärbungen entfernen
         foreach (var item in zuordnung)
         {
            // Named layers are registered globally by RawName. When two entries share a name, the
            // first one registered stays in the registry while each object still gets its own
            // value.
            if (!EvdaniaFeatureLayer.NamedColordLayers.ContainsKey(item.Value.RawName))
               EvdaniaFeatureLayer.NamedColordLayers.Add(item.Value.RawName, item.Value);

            item.Key.SetColor(item.Value);
         }
         Einfaerben();
      }

      /// <summary>
      /// zoomt auf die als Parameter angegebenen Kanten
      /// </summary>
      /// <param name="selectedEdges"></param>
      public void ZoomToKanten(List<string> selectedEdges)
      {
         // Does nothing when the list is empty or no named edge has a geometry; names without an
         // edge or geometry are skipped.
         if (!selectedEdges.Any())
            return;

         // Collects the union of the envelopes of all found edges.
         Envelope env = null;
         foreach (var kante in selectedEdges)
         {
            KanteDO kDo = extranSystem.GetByName<KanteDO>(kante);
            if (kDo?.Geometry?.EnvelopeInternal != null)
            {
               if (env == null)
               {
                  // EnvelopeInternal hands out a copy, so ExpandToInclude below leaves the
                  // edge's own envelope unchanged.
                  env = kDo.Geometry.EnvelopeInternal;
               }
               else
               {
                  env.ExpandToInclude(kDo.Geometry.EnvelopeInternal);
               }
            }
         }

         if (env == null)
            return;

         // The map view is set to the combined extent of the edges.
         map.MapFrame.ViewExtents = EnvelopeExt.ToExtent(env);
      }



      /// <summary>
      /// unterdrückt Eventhandling der Fachdaten-Properties
      /// </summary>
      public void SuspendPropertyChanged()
      {
         // When the model database is loaded, every geometry entity is handled, with its layer
         // looked up by exact runtime type in typeDict. Otherwise only entities currently on the
         // map are handled through idDict. Types without a typeDict entry, and layers that are not
         // BasisLayer, are skipped.
         if (extranSystem != null && extranSystem.ModelDatabaseLoaded)
         {
            foreach (var e in extranSystem.GetList<IGeometrieObjekt>())
            {
               var type = (e.GetType());
               EvdaniaFeatureLayer l;
               if (typeDict.TryGetValue(type, out l))
               {
                  if (l is BasisLayer)
                  {
                     (l as BasisLayer).RemovePropertyChangedHandler(e);
                  }
               }
            }
         }
         else
         {
            foreach (var info in idDict.Values)
            {
               if (info.Layer is BasisLayer)
               {
                  // Event-Handler entfernen
                  (info.Layer as BasisLayer).RemovePropertyChangedHandler(info.GeoObject);
               }
            }
         }
      }



      /// <summary>
      /// fügt den Eventhandler der Fachdaten-Properties zurück
      /// es wird beim zurücksetzen neu geladen
      /// </summary>
      public void ResumePropertyChanged(bool keepview = false, bool keepZoom = false)
      {
         // Reattaches the handlers and reloads the attributes of entities that have a feature.
         // This happens only while the model database is loaded. Unless keepview is set, every
         // layer is redrawn and the editor view is refreshed, keeping the zoom when keepZoom is
         // true.
         if (extranSystem != null && extranSystem.ModelDatabaseLoaded)
         {
            foreach (var e in extranSystem.GetList<IGeometrieObjekt>())
            {
               var type = (e.GetType());
               EvdaniaFeatureLayer l;
               if (typeDict.TryGetValue(type, out l))
               {
                  if (l is BasisLayer)
                  {
                     (l as BasisLayer).ResumePropertyChanged(e);
                     if (idDict.ContainsKey(e.Id))
                     {
                        (l as BasisLayer).ReloadProperties(e, idDict[e.Id].Feature);
                     }
                  }
               }
            }
         }

         if (!keepview)
         {
            // Ansichten aktualisieren
            foreach (var singleLayer in liste)
            {
               singleLayer.Refresh(true);
            }

            EditorView.Refresh(keepZoom);
         }
        
      }
      /// <summary>
      /// Only non-null between SuspendOnDeletedEntity and ResumeOnDeletedEntity.
      /// </summary>
      private HashSet<int> entitiesDeletedWhileSuspended;

      /// <summary>
      /// Swaps the normal delete handler for one that only records ids. ResumeOnDeletedEntity needs
      /// a prior call, because it reads the set created here.
      /// </summary>
      public void SuspendOnDeletedEntity()
      {
         entitiesDeletedWhileSuspended = new HashSet<int>();
         extranSystem.DeletingEntity -= ExtranSystemOnDeletingEntity;
         extranSystem.DeletingEntity += ExtranSystemOnDeletingEntityWhileSuspended;
      }

      public void ResumeOnDeletedEntity()
      {
         extranSystem.DeletingEntity += ExtranSystemOnDeletingEntity;
         extranSystem.DeletingEntity -= ExtranSystemOnDeletingEntityWhileSuspended;
         // The deletions collected meanwhile are applied to the map in one batch, and the set is
         // released.
         DeleteElements(entitiesDeletedWhileSuspended.ToList());
         entitiesDeletedWhileSuspended = null;
      }

      private void ExtranSystemOnDeletingEntityWhileSuspended(object sender, int i)
      {
         entitiesDeletedWhileSuspended.Add(i);
      }


      /// <summary>
      /// Ein Layer wird neu gezeichnet
      /// </summary>
      /// <param name="typ"></param>
      public void RefreshObjectType(Type typ)
      {
         // Uses an exact type lookup; a type without a layer is ignored.
         EvdaniaFeatureLayer l;
         if (typeDict.TryGetValue(typ, out l))
         {
            l.Refresh(true);
         }
      }

      /// <summary>
      /// Layer wird neu erstellt
      /// </summary>
      /// <param name="typ"></param>
      public void ReloadLayerOfType(Type typ)
      {
         // Clears the layer and removes the idDict entries of that type before AddElement adds
         // each object again. The model is queried by the type's short name. The layer is made
         // visible when it ends up with rows, and left as it is otherwise.
         EvdaniaFeatureLayer l;
         if (typeDict.TryGetValue(typ, out l))
         {
            AddingElements = true;
            l.Clear();
            foreach (var e in extranSystem.GetList(typ.Name))
            {
               var geoObject = e as IGeometrieObjekt;
               if (geoObject != null)
               {
                  if (idDict.ContainsKey(geoObject.Id))
                  {
                     idDict.Remove(geoObject.Id);
                  }

                  AddElement(geoObject);
               }
            }
            AddingElements = false;

            l.Refresh(true);
            RefreshLegend();
            if (l.FeatureSet.NumRows() > 0)
            {
               l.Layer.IsVisible = true;
            }
         }
      }

      public override bool CanShowHelpOnEnumerations
      {
         get { return true; }
      }

      public override void ShowHelpOnEnumerations(Type type)
      {
         EditorView.ShowHelpOnEnumerations(type);
      }

      public override void RemoveShapeLayer(EvdaniaShapeLayer layer)
      {
         // The layer is looked up before the base removes it. The matching shapefile entity is
         // then deleted from the model, except for layers with Id -1.
         var shapeLayer = listeShapefiles.FirstOrDefault(ent => ent == layer);

         base.RemoveShapeLayer(layer);

         if (shapeLayer != null && shapeLayer.Id != -1)
         {
            ShapeFileDO shapefile = ExtranSystem.GetById<ShapeFileDO>(shapeLayer.Id);
            if (shapefile != null)
            {
               ExtranSystem.Delete(shapefile);
            }
         }
      }

      protected override void RemoveBasemapLayer(IMapImageLayer layer)
      {
         if (layer is null) return;
         string serviceTag = null;
         // The service tag is read before the base removal runs; afterwards every BasemapDO with
         // that tag is deleted from the model.
         if (basemapDict.ContainsKey(layer))
         {
            serviceTag = basemapDict[layer];
         }

         base.RemoveBasemapLayer(layer);

         if (serviceTag != null)
         {
            // Remove the Basemap from the project 
            extranSystem.DeleteAll<BasemapDO>(bm => bm.Tag == serviceTag);
         }
      }

      /// <summary>
      /// Writes the shape layer's visibility back to the Active flag of its shapefile entity.
      /// </summary>
      protected override void OnShapeLayerVisibleChanged(object sender, EventArgs e)
      {
         var layer = sender as EvdaniaShapeLayer;
         if (layer == null)
         {
            return;
         }

         int id = layer.Id;

         var shapefile = ExtranSystem.GetById<ShapeFileDO>(id);
         if (shapefile != null)
         {
            shapefile.Active = layer.Layer.IsVisible;
         }
      }

      protected override void BaseMapImageLayerOnVisibleChanged(object sender, EventArgs eventArgs)
      {
         var il = sender as IBasemapImageLayer;
         if (il == null)
         {
            return;
         }

         // Only the first basemap entity with the layer's service tag gets the new Active value.
         var tag = il.ServiceTag;
         var basemapList = ExtranSystem.GetList<BasemapDO>(bm => bm.Tag == tag);
         if (basemapList.Any())
         {
            basemapList[0].Active = ((IMapImageLayer)il).IsVisible;
         }

      }

      protected override void ImageLayerOnVisibleChanged(object sender, EventArgs eventArgs)
      {
         // Writes the image layer's visibility to Anzeigen of the matching background image
         // entity; layers without an image are ignored.
         var layer = sender as EvdaniaImageLayer;
         if (layer == null)
         {
            return;
         }

         if (layer.Bild == null) return;

         int id = layer.Bild.Id;

         var bild = ExtranSystem.GetById<HintergrundbildDO>(id);
         if (bild != null)
         {
            bild.Anzeigen = layer.Layer.IsVisible;
         }
      }

      public override EvdaniaGeoreferencedImageLayer AddGeoReferencedImageLayer(string filePath, int transparenz, int? position)
      {
         // The stored location is the path relative to the model database directory, combined with
         // the file name. The new entity starts visible with the given transparency and is added
         // at the requested position.
         var modelVerzeichnis = Evdania.Extran.Database.HelperClass.GetRelativpfad(extranSystem.ModelDatabase.DatabaseDirectory, filePath);

         var file = new FileInfo(filePath);
         modelVerzeichnis = Path.Combine(modelVerzeichnis, file.Name);

         var geoImage = extranSystem.CreateEntity<GeoImageDO>();
         geoImage.Speicherort = modelVerzeichnis;
         geoImage.Visible = true;
         geoImage.Transparenz = transparenz;
         return AddElement(geoImage, position);
       
      }

      public override EvdaniaGeoreferencedImageLayer AddElement(IGeoImage geoImage, int? position=null)
      {
         // When the base returns a layer, its events are wired back to the entity: visibility,
         // removal (which deletes the entity) and opacity changes.
         var il = base.AddElement(geoImage, position);
         if (il == null) return null;

			il.Layer.VisibleChanged += (sender, args) => geoImage.Visible = (sender as IMapImageLayer).IsVisible;
			il.Layer.RemoveItem += (sender, args) => extranSystem.Delete((GeoImageDO)geoImage);
            // Transparency is stored as a percentage of 1 minus the opacity and truncated by the
            // int cast. Example: opacity 0.75 gives 25, opacity 0.333 gives 66.
            il.Layer.ItemChanged += (sender, args) => geoImage.Transparenz = (int)((1 - (sender as IMapImageLayer).Symbolizer.Opacity) * 100);

            // Rescaling requires a world file without skew. All images with the same path,
            // compared case-insensitively, are removed from the map and the model. The index of
            // the first one in groupHintergrund is kept, so the rescaled image is put back at that
            // position. Errors are logged, not rethrown.
            il.OnPositionScaleClicked += delegate(EvdaniaGeoreferencedImageLayer.GeoImageEventArgs args)
            {
               try
               {
                  string filePath = args.FilePath;

                  //Warnung bei vorhandener Skewing-Factors
                  if (!ValidateWorldFile(filePath))
                  {
                     return;
                  }

                  // Image ermitteln und ggf. alle vorhandenen Images entfernen
                  int? position = (int?)null;
                  var geoironto =
                     dictGeoImages.Values.ToList().Where(g => g.GeoImage.Absolutpfad.ToLower() == filePath.ToLower());
                  foreach (var infoGeoBild in geoironto)
                  {
                     var img = infoGeoBild.GeoImage;

                     if (!position.HasValue && dictGeoImages.TryGetValue(img.Id, out InfoGeoBild info))
                     {
                        // Searches groupHintergrund for the image's layer to find the index the
                        // replacement should take.
                        for (int i = 0; i < groupHintergrund.Layers.Count; i++)
                        {
                           if (groupHintergrund.Layers[i] == info.Layer.Layer)
                           {
                              position = i;
                           }
                        }
                     }

                     // nur das Image entfernen
                     DeleteElement(img);

                     // falls die Entity noch vorhanden ist, ebenfalls entfernen
                     if (extranSystem.GetById<GeoImageDO>(img.Id) != null)
                     {
                        extranSystem.Delete((GeoImageDO)img);
                     }
                  }

                  EditorView.ScaleAndPositionBackgroundImage(filePath, args.Transparenz, position);
               }
               catch (Exception e)
               {
                  // beim Skalieren von Bildern kann es Fehler geben, die wir nicht abfangen wollen
                  Evdania.IO.Logger.Log.Message(e);
               }
            };

         return il;
      }

      /// <summary>
      /// An image without a world file is accepted. Any nonzero horizontal or vertical skew shows a
      /// message and returns false, which stops the rescale.
      /// </summary>
      private bool ValidateWorldFile(string imagePath)
      {
         var worldFile = new WorldFile(imagePath);
         if (worldFile.Affine == null)
         {
            // Kein WorldFile vorhanden -> nichts checken
            return true;
         }

         if (worldFile.HorizontalSkew != 0 || worldFile.VerticalSkew != 0)
         {
            MessageBox.Show(map, Gis.Editor.Properties.Resources.WorldFileMitSchiefeNichtUnterstützt);
            return false;
         }

         // WorldFile ist OK
         return true;
      }
   }
}

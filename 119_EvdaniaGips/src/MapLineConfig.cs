/*
 * Holds and fills the configuration of line-type map objects by wrapping an IGipsLineConfiguration
 * kept in the base class. Most properties forward to that wrapped object and throw when none is
 * set, so a wrapped object must exist before any of them is read or written. The SetStandard
 * overloads pick a default routine by object type. RohrDO gets five numbered label configurations
 * plus arrow blocks, the other handled types get a name label and one type-specific label, and the
 * string-only variants build in-memory LabelConfigData entries instead. The data-object routines
 * first delete the existing label configurations through the owner's EvdaniaSystem and clear the
 * change flag at the end. Check creates every referenced AutoCAD layer, and the static dictionary
 * helpers list the content keys each label may show.
 */
using System;
using System.Collections.Generic;
using Autodesk.AutoCAD.DatabaseServices;
using Evdania.Acad;
using Gips.Interface;
using Evdania.Basestructures;
using Evdania.Business.Framework;
using Evdania.Extran.Data.DataObjects;

namespace Evdania.Gips
{

    public class MapLineConfig : MapObjectConfig, IGipsLineConfiguration
    {
        /// <summary>
        /// Typed view of the inherited innerObject. The getter casts the base field, so a wrapped
        /// object that is not an IGipsLineConfiguration makes every read fail with
        /// InvalidCastException. The setter stores through the base class property. A null field
        /// casts to null, which is what the forwarding properties below test for.
        /// </summary>
        private IGipsLineConfiguration InnerObject
        {
            get { return (IGipsLineConfiguration)innerObject; }
            set { base.InnerObject = value; }
        }

        #region ctor/init 
        public MapLineConfig()
        {
        }

        /// <summary>
        /// Wraps an existing line configuration; every forwarding property then reads and writes
        /// through it.
        /// </summary>
        public MapLineConfig(IGipsLineConfiguration theInnerConfig)
        {
            InnerObject = theInnerConfig;
        }
        #endregion ctor/init

        #region dtor 
        ~MapLineConfig()
        {
        }

        #endregion dtor

        #region Dispose() 
        public override void Dispose()
        {
        }
        #endregion Dispose()
        #region Public properties 

        /// <summary>
        /// Optional fallback arrow. FlowDirectionArrowObj uses it only when the wrapped
        /// configuration has no flow-direction arrow of its own; it can be set from outside but not
        /// read back.
        /// </summary>
        private MapArrowConfig arrowConfig;
        public MapArrowConfig ArrowConfig
        {
            set { arrowConfig = value; }
        }

        /// <summary>
        /// Prefers the wrapped configuration's own flow-direction arrow, and returns the fallback
        /// only when that arrow is null and an ArrowConfig was assigned. If both are null the
        /// result is null, and Check then skips the flow arrow. Without a wrapped object the getter
        /// throws instead of returning null.
        /// </summary>
        public IGipsArrowConfiguration FlowDirectionArrowObj
        {
            get
            {
                if (InnerObject != null)
                {
                    if (InnerObject.FlowDirectionArrowObj == null && arrowConfig != null)
                        return arrowConfig;
                    else
                        return InnerObject.FlowDirectionArrowObj;
                }
                else
                    throw new Exception("No InnerObject FlowDirectionArrowObj");
            }
        }
        
        /// <summary>
        /// Unlike FlowDirectionArrowObj there is no fallback: a null incline arrow from the wrapped
        /// configuration is passed on as null, and Check then skips it.
        /// </summary>
        public IGipsArrowConfiguration InclineArrowObj
        {
            get
            {
                if (InnerObject != null)
                    return InnerObject.InclineArrowObj;
                else
                    throw new Exception("No InnerObject InclineArrowObj");
            }
        }

        /// <summary>
        /// Every forwarding property from here on follows the same rule. With a wrapped object it
        /// reads or writes the member of the same name; without one it throws a plain Exception
        /// instead of returning a default, so callers must set InnerObject first.
        /// </summary>
        public string LayerFlowDirectionArrow
        {
            get
            {
                if (InnerObject != null)
                    return InnerObject.LayerFlowDirectionArrow;
                else
                    throw new Exception("No InnerObject LayerFlowDirectionArrow");
            }
            set
            {
                if (InnerObject != null)
                    InnerObject.LayerFlowDirectionArrow = value;
                else
                    throw new Exception("No InnerObject LayerFlowDirectionArrow");
            }
        }

        public string LayerInclineArrow
        {
            get
            {
                if (InnerObject != null)
                    return InnerObject.LayerInclineArrow;
                else
                    throw new Exception("No InnerObject LayerInclineArrow");
            }
            set
            {
                if (InnerObject != null)
                    InnerObject.LayerInclineArrow = value;
                else
                    throw new Exception("No InnerObject LayerInclineArrow");
            }
        }

        /// <summary>
        /// Both the getter and the setter pass the scale through unchecked, with the same throwing
        /// rule as the layer properties.
        /// </summary>
        public double LineTypeScale
        {
            get
            {
                if (InnerObject != null)
                    return InnerObject.LineTypeScale;
                else
                    throw new Exception("No InnerObject LayerFlowDirectionArrow");
            }
            set
            {
                if (InnerObject != null)
                    InnerObject.LineTypeScale = value;
                else
                    throw new Exception("No InnerObject LayerFlowDirectionArrow");
            }
        }
        
        public string LayerProfil
        {
            get
            {
                if (InnerObject != null)
                    return InnerObject.LayerProfil;
                else
                    throw new Exception("No InnerObject LayerProfil");
            }
            set
            {
                if (InnerObject != null)
                    InnerObject.LayerProfil = value;
                else
                    throw new Exception("No InnerObject LayerProfil");
            }
        }


        /// <summary>
        /// Holds an AutoCAD color index, and the default routines store 256, the ByLayer value, so
        /// the color follows the layer. The null test reads the base field directly, which matches
        /// testing InnerObject apart from the cast.
        /// </summary>
        public short ProfilColorIndex
        {
            get
            {
                if (innerObject != null)
                    return (InnerObject.ProfilColorIndex);
                else
                    throw new Exception("No innerObject ProfilColorIndex");
            }
            set
            {
                if (innerObject != null)
                    InnerObject.ProfilColorIndex = value;
                else
                    throw new Exception("No innerObject ProfilColorIndex");
            }
        }
        
        /// <summary>
        /// The default routines write false here. SetStandardForDO then calls SetFlaechenLabel,
        /// which sets the data object's own InfoboxRahmen to true, so after a RohrDO reset the
        /// final value is true.
        /// </summary>
        public bool InfoboxRahmen
        {
            get
            {
                if (innerObject != null)
                    return (InnerObject.InfoboxRahmen);
                else
                    throw new Exception("No innerObject InfoboxRahmen");
            }
            set
            {
                if (innerObject != null)
                    InnerObject.InfoboxRahmen = value;
                else
                    throw new Exception("No innerObject InfoboxRahmen");
            }
        }

        /// <summary>
        /// Passed through unchanged; none of the default routines in this class write it.
        /// </summary>
        public  bool ShowInclineArrowAlways
        {
            get
            {
                if (innerObject != null)
                    return (InnerObject.ShowInclineArrowAlways);
                else
                    throw new Exception("No innerObject InfoboxRahmen");
            }
            set
            {
                if (innerObject != null)
                    InnerObject.ShowInclineArrowAlways = value;
                else
                    throw new Exception("No innerObject ShowInclineArrowAlways");
            }
        }

        #endregion Public properties

        #region Other Public Methods 
        /// <summary>
        /// Setzt Standardwerte für den Konfigurationsobjekt für kleine Objekte wie Pumpen, Regenhalter, Drosseln
        /// </summary>
        /// <param name="strLayer">AutoCAD-Layer der Konfiguration </param>
        public void SetSmallStandard(string strLayer)
        {
		    // The wrapped object has to exist before the forwarding setters below run, because
		    // LayerProfil, ProfilColorIndex and InfoboxRahmen throw without one. An existing
		    // wrapped object is kept, and only its values are overwritten.
		    if (InnerObject == null)
                InnerObject = new MapLineConfigData();

            // The derived layers below are built by appending GipsLayer postfixes to this same
            // string, e.g. strLayer plus Postfix_PROFILE for the profile layer and strLayer plus
            // Postfix_NAME for the name label.
            ALayer = new Evdania.Acad.AcadLayer(strLayer);
            Layer = strLayer;

            LayerProfil = strLayer + GipsLayer.Postfix_PROFILE;
            
            ProfilColorIndex = 256;
		    InfoboxRahmen = false;

		    // The first text style keeps the standard line settings but aligns to the text base
		    // line at height 1.5; it is copied into the name label.
		    TextAttributes text1_config = new TextAttributes();
		    text1_config.SetStandardLine();
		    text1_config.VerticalMode = TextVerticalMode.TextBase;
		    text1_config.Height = 1.5;

            TextAttributes text2_config = new TextAttributes();
		    text2_config.SetStandardLine();

            // The name label shows the single content "name" as single-line text at offset (0, 1);
            // TextAttributes.Set copies the first text style into it.
            LabelConfigData label_config = new LabelConfigData();
            label_config.ListLabelContent.Add(new LabelContent("name"));
            label_config.IsMText =  false;
            label_config.XOffset=0;
            label_config.YOffset=1;
            TextAttributes.Set(text1_config, label_config);
            // Layer is read back from the AcadLayer object, so the label's two layer fields name
            // the same layer.
            label_config.ALayer = new AcadLayer(strLayer+GipsLayer.Postfix_NAME);
            label_config.Layer = label_config.ALayer.Name;
            // The list is appended to without being cleared first, so any entries already in
            // ListLabelConfiguration stay ahead of the new one.
            ListLabelConfiguration.Add(label_config);
        }

       /// <summary>
        /// Setzt Standardwerte für den Konfigurationsobjekt für beliebige Objekte
        /// </summary>
        /// <param name="strLayer">AutoCAD-Layer der Konfiguration </param>
        public override void SetStandard(string strLayer) 
        {
		    // Same preparation as SetSmallStandard: the wrapped object is created first so that
		    // the throwing forwarding setters can run.
		    if (InnerObject == null)
                InnerObject = new MapLineConfigData();

            ALayer = new Evdania.Acad.AcadLayer(strLayer);
            Layer = strLayer;

            LayerProfil = strLayer + GipsLayer.Postfix_PROFILE;
            ProfilColorIndex = 256;
		    InfoboxRahmen = false;

		    // Text style for the name label: standard line settings, base-line alignment, height
		    // 1.5.
		    TextAttributes text1_config = new TextAttributes();
		    text1_config.SetStandardLine();
		    text1_config.VerticalMode = TextVerticalMode.TextBase;
		    text1_config.Height = 1.5;

            // The second text style keeps the plain standard line settings and is copied into the
            // value label further down.
            TextAttributes text2_config = new TextAttributes();
		    text2_config.SetStandardLine();

            // This first label matches the name label of SetSmallStandard; a second one follows.
            LabelConfigData label_config = new LabelConfigData();
            label_config.ListLabelContent.Add(new LabelContent("name"));
            label_config.IsMText =  false;
            label_config.XOffset=0;
            label_config.YOffset=1;
            TextAttributes.Set(text1_config, label_config);
            label_config.ALayer = new AcadLayer(strLayer+GipsLayer.Postfix_NAME);
            label_config.Layer = label_config.ALayer.Name;
            ListLabelConfiguration.Add(label_config);


            // The variable is reused for a new second label. It holds three content entries on one
            // single-line text at offset (0, -1), the mirror of the name label's (0, 1).
            label_config = new LabelConfigData();
            label_config.IsMText =  false;
            label_config.ListLabelContent.Add(new LabelContent("haltungslaenge", null, null, false));
            label_config.ListLabelContent.Add(new LabelContent("profiltyp", null, null, false));
            label_config.ListLabelContent.Add(new LabelContent("gefaelle", null, "%", false));
            label_config.XOffset = 0;
            label_config.YOffset = -1;
            TextAttributes.Set(text2_config, label_config);
            label_config.ALayer = new AcadLayer(strLayer + GipsLayer.Postfix_TEXT1, (short)6, (short)50);
            label_config.Layer = label_config.ALayer.Name;
            ListLabelConfiguration.Add(label_config);

            // In this in-memory variant only the flow-direction arrow layer is set, using
            // Postfix_ARROW; no arrow blocks and no incline-arrow layer are assigned.
            LayerFlowDirectionArrow = strLayer + GipsLayer.Postfix_ARROW;

        }


        /// <summary>
        /// Writes the full RohrDO default set on a GipsLineConfigurationDO: main layer, profile
        /// layer and color, label configurations numbered 0 to 4, and both arrow blocks with their
        /// layers. Labels are named after the owner, so a configuration named K gets K_0, K_1, K_2,
        /// K_F and K_S.
        /// </summary>
        public void SetStandardForDO(string strLayer)
        {
            // The method goes on only when the wrapped object is a GipsLineConfigurationDO;
            // otherwise it returns before any layer or label value is changed.
            if (InnerObject == null)
                InnerObject = new MapLineConfigData();

            if (InnerObject == null)
                return;

            if (!(InnerObject is GipsLineConfigurationDO))
                return;

            GipsLineConfigurationDO innerObjectDO = (GipsLineConfigurationDO)InnerObject;
            // The main layer is written directly on the data object, not through ALayer and Layer
            // as in the string variants.
            innerObjectDO.Layer = strLayer;

            // Every existing label configuration of the owner is removed through its EvdaniaSystem
            // before new ones are added, so repeated calls replace the labels rather than piling
            // them up.
            foreach (GipsLabelConfigurationDO labelconfigToDelete in innerObjectDO.ListLabelConfigurationDO)
                innerObjectDO.EvdaniaSystem.Delete(labelconfigToDelete);


            LayerProfil = strLayer + GipsLayer.Postfix_PROFILE;
            
            ProfilColorIndex = 256;
            InfoboxRahmen = false;

            // Label 0 shows the name as single-line text: height 1.5, attachment UntenLinks,
            // offset (0, 1), colored by TextColor, on the main layer plus Postfix_NAME.
            // Objektkonfiguration and ObjektkonfigurationId link it back to its owner by name and
            // by Id.
            GipsLabelConfigurationDO label_config = new GipsLabelConfigurationDO();

            label_config.XOffset=0;
            label_config.YOffset=1;
            label_config.Name = innerObjectDO.Name + "_0";
            label_config.Objektkonfiguration = innerObjectDO.Name;
            label_config.ObjektkonfigurationId = innerObjectDO.Id;
            label_config.Nr = 0;
            label_config.ContentType = "name";
            label_config.ColoringPart = EGipsColoringPart.TextColor;

			label_config.Layer = strLayer+GipsLayer.Postfix_NAME;
            label_config.IsMText =  false;
            label_config.TPAttachment = EGipsTextAttachment.UntenLinks;
            label_config.TPHeight = 1.5;
            // The text style is the layer name with every occurrence of GipsLayer.Praefix_GIPS
            // removed, so a layer made of that prefix followed by X gives the style X. The guard
            // keeps Replace from running on a null layer; in that case no style is set.
            if (!string.IsNullOrWhiteSpace(strLayer))
                label_config.TPTextStyle = strLayer.Replace(GipsLayer.Praefix_GIPS, "");
            label_config.TPWidthFactor = 1;
            // The label is registered with the owner's system first; SetContent then gives it the
            // one-entry list holding "name".
            innerObjectDO.EvdaniaSystem.AddNew(label_config);

            List<LabelContent> listContent = new List<LabelContent>();
            listContent.Add(new LabelContent("name"));
            label_config.SetContent(listContent);

		    // Label 1, content type label1: height 1.0, attachment UntenZentr, offset (0, -1),
		    // TextColor2, on the main layer plus Postfix_TEXT1. It shows four entries, and only
		    // gefaellepromille passes "o/oo" as its third argument.
		    label_config = new GipsLabelConfigurationDO();
            label_config.XOffset=0;
            label_config.YOffset=-1;
            label_config.Name = innerObjectDO.Name + "_1";
            label_config.Objektkonfiguration = innerObjectDO.Name;
            label_config.ObjektkonfigurationId = innerObjectDO.Id;
            label_config.Nr = 1;
            label_config.ContentType = "label1";
            label_config.ColoringPart = EGipsColoringPart.TextColor2;

			label_config.Layer = strLayer+GipsLayer.Postfix_TEXT1;
            label_config.IsMText =  false;
            label_config.TPAttachment = EGipsTextAttachment.UntenZentr;
            label_config.TPHeight = 1.0;
            if (!string.IsNullOrWhiteSpace(strLayer))
                label_config.TPTextStyle = strLayer.Replace(GipsLayer.Praefix_GIPS, "");
            label_config.TPWidthFactor = 1;
            innerObjectDO.EvdaniaSystem.AddNew(label_config);

            List<LabelContent> list = new List<LabelContent>();
            list.Add(new LabelContent("laenge", null, null, false));
            list.Add(new LabelContent("profiltyp", null, null, false));
            list.Add(new LabelContent("nennweite", null, null, false));
            list.Add(new LabelContent("gefaellepromille", null, "o/oo", false));
            label_config.SetContent(list);

            // Label 2, content type label2, has the same text settings as label 1 but offset (0,
            // -3), TextColor3 and the Postfix_TEXT2 layer.
            GipsLabelConfigurationDO label_config2 = null;
            label_config2 = new GipsLabelConfigurationDO();
            label_config2.XOffset=0;
            label_config2.YOffset=-3;
            label_config2.Name = innerObjectDO.Name + "_2";
            label_config2.Objektkonfiguration = innerObjectDO.Name;
            label_config2.ObjektkonfigurationId = innerObjectDO.Id;
            label_config2.Nr = 2;
            label_config2.ContentType = "label2";
            label_config2.ColoringPart = EGipsColoringPart.TextColor3;

            label_config2.Layer=strLayer+GipsLayer.Postfix_TEXT2;
		    label_config2.IsMText =  false;
		    label_config2.TPAttachment =  EGipsTextAttachment.UntenZentr;
		    label_config2.TPHeight = 1.0;
            if (!string.IsNullOrWhiteSpace(strLayer))
                label_config2.TPTextStyle = strLayer.Replace(GipsLayer.Praefix_GIPS, "");
            label_config2.TPWidthFactor =  1;
            innerObjectDO.EvdaniaSystem.AddNew(label_config2);

            // Labels 3 and 4 come from the shared static helpers, with mitLabel true so that both
            // receive their default content.
            GipsLabelConfigurationDO label_config_flaechen = new GipsLabelConfigurationDO();
            SetFlaechenLabel(innerObjectDO, strLayer, label_config_flaechen, true);

            GipsLabelConfigurationDO label_config_sohlhoehen = new GipsLabelConfigurationDO();
            SetSohlhoehenLabel(innerObjectDO, strLayer, label_config_sohlhoehen, true);


            // Both arrows take their block definitions from the project resources. The incline
            // arrow goes on Postfix_ARROW and the flow arrow on Postfix_ARROW_FLOW, so in this
            // variant the two arrows sit on separate layers.
            innerObjectDO.InclineArrow = Properties.Resources.StandardGefaellePfeil;
            LayerInclineArrow = strLayer + GipsLayer.Postfix_ARROW;

            innerObjectDO.FlowDirectionArrow = Properties.Resources.StandardFliessrichtungPfeil;
            LayerFlowDirectionArrow = strLayer + GipsLayer.Postfix_ARROW_FLOW;
            
            // The change flag is cleared last, after every default has been written, so the
            // freshly reset configuration does not report itself as changed.
            innerObjectDO.HasChanged = false;
            
        }

        /// <summary>
        /// Fills labelConfigFlaechen as label 3, named after the owner plus _F, with content type
        /// Infobox, the value GetInfoboxLabelNr looks for. It is multi-line text with a background
        /// fill, text height 1.0 and factors of 1.5 for line spacing and background, on the main
        /// layer plus Postfix_INFO. A null konfig returns with nothing done; labelConfigFlaechen is
        /// dereferenced at once and must not be null.
        /// </summary>
        public static void SetFlaechenLabel(GipsLineConfigurationDO konfig, string strLayer, GipsLabelConfigurationDO labelConfigFlaechen, bool mitLabel)
        {
            if (konfig == null)
                return;

            labelConfigFlaechen.XOffset = 0;
            labelConfigFlaechen.YOffset = 3.5;
            labelConfigFlaechen.Name = konfig.Name + "_F";
            labelConfigFlaechen.Objektkonfiguration = konfig.Name;
            labelConfigFlaechen.ObjektkonfigurationId = konfig.Id;
            labelConfigFlaechen.Nr = 3;
            labelConfigFlaechen.ContentType = "Infobox";
            labelConfigFlaechen.ColoringPart = EGipsColoringPart.MTextColor;

            labelConfigFlaechen.Layer = strLayer + GipsLayer.Postfix_INFO;
            labelConfigFlaechen.IsMText = true;
            labelConfigFlaechen.MTPAttachment = EGipsMTextAttachment.Standardwert;
            labelConfigFlaechen.MTPBackgroundFill = true;
            labelConfigFlaechen.MTPBackgroundFillColor = (short)75;
            if (!string.IsNullOrWhiteSpace(strLayer))
                labelConfigFlaechen.MTPTextStyle = strLayer.Replace(GipsLayer.Praefix_GIPS, "");
            labelConfigFlaechen.MTPBackgroundScaleFactor = 1.5;
            labelConfigFlaechen.MTPLineSpacingFactor = 1.5;
            labelConfigFlaechen.MTPTextHeight = 1.0;
            // The label is registered and the owner's InfoboxRahmen switched on whatever mitLabel
            // says; only the content list depends on that flag.
            konfig.EvdaniaSystem.AddNew(labelConfigFlaechen);
            konfig.InfoboxRahmen = true;

            // With mitLabel set, the infobox shows name, agesHA and befflHA. The last two pass
            // "ha" as third argument, name and agesHA pass true as the last argument, and befflHA
            // passes false.
            if (mitLabel)
            {
                List<LabelContent> listContent = new List<LabelContent>();
                listContent.Add(new LabelContent("name", null, null, true));
                listContent.Add(new LabelContent("agesHA", null, "ha", true));
                listContent.Add(new LabelContent("befflHA", null, "ha", false));
                labelConfigFlaechen.SetContent(listContent);
            }
        }

        /// <summary>
        /// This overload passes mitLabel as false, so the infobox label is created and registered
        /// but gets no content.
        /// </summary>
        public static void SetFlaechenLabel(GipsLineConfigurationDO konfig, string strLayer, GipsLabelConfigurationDO labelConfigFlaechen)
        {
            SetFlaechenLabel(konfig, strLayer, labelConfigFlaechen, false);
        }

        /// <summary>
        /// Fills labelConfig as label 4, named after the owner plus _S, with content type
        /// sohlhoehen: single-line text, height 1.0, offset (1, 1), MTextColor2, on the main layer
        /// plus Postfix_SOHLHOEHE. A null konfig is handled as in SetFlaechenLabel.
        /// </summary>
        public static void SetSohlhoehenLabel(GipsLineConfigurationDO konfig, string strLayer, GipsLabelConfigurationDO labelConfig, bool mitLabel)
        {
            if (konfig == null)
                return;

            labelConfig.XOffset = 1;
            labelConfig.YOffset = 1;
            labelConfig.Name = konfig.Name + "_S";
            labelConfig.Objektkonfiguration = konfig.Name;
            labelConfig.ObjektkonfigurationId = konfig.Id;
            labelConfig.Nr = 4;
            labelConfig.ContentType = "sohlhoehen";
            labelConfig.ColoringPart = EGipsColoringPart.MTextColor2;

            labelConfig.Layer = strLayer + GipsLayer.Postfix_SOHLHOEHE;
            labelConfig.IsMText = false;
            labelConfig.TPAttachment = EGipsTextAttachment.Standardwert;
            labelConfig.TPHeight = 1.0;
            if (!string.IsNullOrWhiteSpace(strLayer))
                labelConfig.TPTextStyle = strLayer.Replace(GipsLayer.Praefix_GIPS, "");
            labelConfig.TPWidthFactor = 1;
            konfig.EvdaniaSystem.AddNew(labelConfig);

            // The list is built in either case, but it reaches SetContent only when mitLabel is
            // true, and then holds the single entry sohlhoehe2.
            List<LabelContent> listContent = new List<LabelContent>();
            if (mitLabel)
            {
                listContent.Add(new LabelContent("sohlhoehe2", null, null, true));
                labelConfig.SetContent(listContent);
            }

            // Once the label is set up, the owner's LayerSohlhoehe is set to null.
            konfig.LayerSohlhoehe = null;
        }

        /// <summary>
        /// This overload passes mitLabel as false, so label 4 is registered without content.
        /// </summary>
        public static void SetSohlhoehenLabel(GipsLineConfigurationDO konfig, string strLayer, GipsLabelConfigurationDO labelConfig)
        {
            SetSohlhoehenLabel(konfig, strLayer, labelConfig, false);
        }


        /// <summary>
        /// Default set for the handled types other than RohrDO: label 0 for the name and label 1
        /// for one type-specific value, after the existing labels are deleted. Unlike
        /// SetStandardForDO it creates no wrapped object and sets no profile layer, color or
        /// arrows. With no wrapped object, or one that is not a GipsLineConfigurationDO, it returns
        /// with nothing changed.
        /// </summary>
        public void SetSmallStandardForDO(Gips7Classes objekttyp, string strLayer)
        {
            if (InnerObject == null)
                return;

            if (!(InnerObject is GipsLineConfigurationDO))
                return;

            GipsLineConfigurationDO innerObjectDO = (GipsLineConfigurationDO)InnerObject;
            innerObjectDO.Layer = strLayer;

            foreach (GipsLabelConfigurationDO labelconfigToDelete in innerObjectDO.ListLabelConfigurationDO)
                innerObjectDO.EvdaniaSystem.Delete(labelconfigToDelete);

            // Labelkonfiguration für den Namen
            GipsLabelConfigurationDO label_config = new GipsLabelConfigurationDO();

            // Label 0 matches the RohrDO name label: offset (0, 1), height 1.5, UntenLinks,
            // TextColor, on the main layer plus Postfix_NAME.
            label_config.XOffset = 0;
            label_config.YOffset = 1;
            label_config.Name = innerObjectDO.Name + "_0";
            label_config.Objektkonfiguration = innerObjectDO.Name;
            label_config.ObjektkonfigurationId = innerObjectDO.Id;
            label_config.Nr = 0;
            label_config.ContentType = "name";
            label_config.ColoringPart = EGipsColoringPart.TextColor;

            label_config.Layer = strLayer + GipsLayer.Postfix_NAME;
            label_config.IsMText = false;
            label_config.TPAttachment = EGipsTextAttachment.UntenLinks;
            label_config.TPHeight = 1.5;
            if (!string.IsNullOrWhiteSpace(strLayer))
                label_config.TPTextStyle = strLayer.Replace(GipsLayer.Praefix_GIPS, "");
            label_config.TPWidthFactor = 1;
            innerObjectDO.EvdaniaSystem.AddNew(label_config);

            List<LabelContent> listContent = new List<LabelContent>();
            listContent.Add(new LabelContent("name"));

            label_config.SetContent(listContent);

            // Label 1 starts with offset (0, -1), height 1.0, UntenZentr and TextColor2 on
            // Postfix_TEXT1; the switch below picks its content per type.
            GipsLabelConfigurationDO label_config2 = null;
            label_config2 = new GipsLabelConfigurationDO();
            label_config2.XOffset = 0;
            label_config2.YOffset = -1;
            label_config2.Name = innerObjectDO.Name + "_1";
            label_config2.Objektkonfiguration = innerObjectDO.Name;
            label_config2.ObjektkonfigurationId = innerObjectDO.Id;
            label_config2.Nr = 1;
            label_config2.ContentType = "label1";
            label_config2.ColoringPart = EGipsColoringPart.TextColor2;

            label_config2.Layer = strLayer + GipsLayer.Postfix_TEXT1;
            label_config2.IsMText = false;
            label_config2.TPAttachment = EGipsTextAttachment.UntenZentr;
            label_config2.TPHeight = 1.0;
            if (!string.IsNullOrWhiteSpace(strLayer))
                label_config2.TPTextStyle = strLayer.Replace(GipsLayer.Praefix_GIPS, "");
            label_config2.TPWidthFactor = 1;
            innerObjectDO.EvdaniaSystem.AddNew(label_config2);

            // For IsyLeitungDO both labels are shrunk after they are registered. Both heights drop
            // to 0.25, a sixth of the name label's 1.5, and the Y offsets become +0.25 and -0.25,
            // keeping the two labels symmetric about zero.
            if (objekttyp == Gips7Classes.IsyLeitungDO)
            {
                label_config.XOffset = 0;
                label_config.YOffset = 0.25;
                label_config.TPHeight = 0.25;
                label_config2.TPHeight = 0.25;
                label_config2.YOffset = -0.25;
            }

            // Each listed type gets a one-entry content list for label 1, except IsyLeitungDO,
            // which gets three entries. Types with no case here, such as testBndgl, which
            // SetStandard sends to this method, keep label 1 without any SetContent call.
            switch (objekttyp)
            {
                case Gips7Classes.PumpeDO:
                    List<LabelContent> list = new List<LabelContent>();
                    list.Add(new LabelContent("maxleistung", null, "cbm/s", false));
                    label_config2.SetContent(list);
                    break;
                case Gips7Classes.WehrDO:
                    List<LabelContent> listWehr = new List<LabelContent>();
                    listWehr.Add(new LabelContent("schwellenhoehe", null, null, false));
                    label_config2.SetContent(listWehr);
                    break;
                case Gips7Classes.GrundSeitenauslassDO:
                    List<LabelContent> listDr = new List<LabelContent>();
                    listDr.Add(new LabelContent("nennweite", null, null, false));
                    label_config2.SetContent(listDr);
                    break;
                case Gips7Classes.SchieberDO:
                    List<LabelContent> listSchieber = new List<LabelContent>();
                    listSchieber.Add(new LabelContent("profiltyp", null, null, false));
                    label_config2.SetContent(listSchieber);
                    break;
                // Q regulators and throttles both show maximum flow in cbm/s.
                case Gips7Classes.QReglerDO:
                case Gips7Classes.DrosselDO:
                    List<LabelContent> listDurchfluss = new List<LabelContent>();
                    listDurchfluss.Add(new LabelContent("maxdurchfluss", null, "cbm/s", false));
                    label_config2.SetContent(listDurchfluss);
                    break;
                case Gips7Classes.HReglerDO:
                    List<LabelContent> listWasserstand = new List<LabelContent>();
                    listWasserstand.Add(new LabelContent("maxwasserstand", null, "m", false));
                    label_config2.SetContent(listWasserstand);
                    break;
                case Gips7Classes.IsyLeitungDO:
                    List<LabelContent> listPipe = new List<LabelContent>();
                    listPipe.Add(new LabelContent("laenge", null, null, false));
                    listPipe.Add(new LabelContent("material", null, null, false));
                    listPipe.Add(new LabelContent("nennweite", null, null, false));
                    label_config2.SetContent(listPipe);
                    break;
            }
            // Cleared after every write, so the reset defaults are not counted as a change.
            innerObjectDO.HasChanged = false;
        }


        /// <summary>
        /// Ensures the drawing database has every layer this configuration refers to: the main
        /// layer, each label's layer, and, through MapArrowConfig.Check, each non-null arrow with
        /// its layer. The arrow getters throw when no wrapped object is set, so Check needs one.
        /// The result is true whenever the method returns normally.
        /// </summary>
        public Boolean Check(Database db)
        {
            Evdania.Acad.Layer.CreateIfNotExists(db, Layer);

            if (ListLabelConfiguration != null)
            {
                foreach (IGipsLabelConfiguration labelconf in ListLabelConfiguration)
                {
                    Evdania.Acad.Layer.CreateIfNotExists(db, labelconf.Layer);
                }
            }

            if (FlowDirectionArrowObj != null)
                MapArrowConfig.Check(FlowDirectionArrowObj, LayerFlowDirectionArrow, db);

            if (InclineArrowObj != null)
                MapArrowConfig.Check(InclineArrowObj, LayerInclineArrow, db);

            return true;
        }

        /// <summary>
        /// Returns the three label tabs name, label1 and label2 with their resource captions; these
        /// keys are the ContentType values that labels 0 to 2 receive. Neither T nor objekttyp
        /// affects the result, so each call returns a new dictionary with the same three entries.
        /// </summary>
        public static Dictionary<string, string> GetContentTabDict<T>(Gips7Classes objekttyp) where T : BaseEntity
        {
            return new Dictionary<string, string>()
            {
                {"name", Properties.Resources.GPL_name},
                {"label1",  Properties.Resources.GPL_label1},
                {"label2", Properties.Resources.GPL_label2}
            };
        }

        /// <summary>
        /// Maps the content keys a label may show to their resource captions, for one object type
        /// and one label content type. A null or empty contentType returns null, while an objekttyp
        /// with no case returns an empty dictionary that is not null. Only RohrDO looks at
        /// contentType; each other handled type returns its single list whatever contentType is.
        /// </summary>
        public static Dictionary<string, string> GetContentDict<T>(Gips7Classes objekttyp, string contentType) where T : BaseEntity
        {
            Dictionary<string, string> dictReturn = null;

            if (string.IsNullOrEmpty(contentType))
                return null;

            dictReturn = new Dictionary<string, string>();
            switch (objekttyp)
            {
                case Gips7Classes.RohrDO:
                    // Infobox and flaechen share the area list, which holds agesHA and befflHA,
                    // the keys used by SetFlaechenLabel's default content.
                    if (contentType == "flaechen" || contentType == "Infobox")
                    {
                        dictReturn.Add("name", Properties.Resources.GP_name);
                        dictReturn.Add("kommentar", Properties.Resources.GP_kommentar);
                        dictReturn.Add("agesHA", Properties.Resources.GP_agesha);
                        dictReturn.Add("agesM2", Properties.Resources.GP_agesm2);
                        dictReturn.Add("s4afHA", Properties.Resources.GP_summe4angeschlflaechenha);
                        dictReturn.Add("s4afM2", Properties.Resources.GP_summe4angeschlflaechenm2);
                        dictReturn.Add("befgr", Properties.Resources.GP_befgrad);
                        dictReturn.Add("vhltns", Properties.Resources.GP_vhltns);
                        dictReturn.Add("vhltnsmabflbeiw", Properties.Resources.GP_vhltnsmabflbeiw);

                        dictReturn.Add("befflHA", Properties.Resources.GP_befflha);
                        dictReturn.Add("befflM2", Properties.Resources.GP_befflm2);
                        dictReturn.Add("unbefflHA", Properties.Resources.GP_unbefflha);
                        dictReturn.Add("unbefflM2", Properties.Resources.GP_unbefflm2);

                        dictReturn.Add("agesHAE", Properties.Resources.GP_ageshaE);
                        dictReturn.Add("agesM2E", Properties.Resources.GP_agesm2E);
                        dictReturn.Add("befflHAE", Properties.Resources.GP_befflhaE);
                        dictReturn.Add("befflM2E", Properties.Resources.GP_befflm2E);
                        dictReturn.Add("unbefflHAE", Properties.Resources.GP_unbefflhaE);
                        dictReturn.Add("unbefflM2E", Properties.Resources.GP_unbefflm2E);
                        
                        dictReturn.Add("st", Properties.Resources.GP_st);
                        dictReturn.Add("tw_ezg", Properties.Resources.GP_tw_ezg);
                        dictReturn.Add("tw_ezgm2", Properties.Resources.GP_tw_ezgm2);
                        dictReturn.Add("zufluesse", Properties.Resources.GP_QtEinzeleinleiterLS);
                        dictReturn.Add("qt_st", Properties.Resources.GP_qt_st);
                        dictReturn.Add("qt_ges", Properties.Resources.GP_qt_ges);
                        dictReturn.Add("zt1", Properties.Resources.GP_zt1);
                        dictReturn.Add("zt2", Properties.Resources.GP_zt2);
                    }
                    else if (contentType == "sohlhoehen")
                    {
                        // Keys for the sohlhoehen label; sohlhoehe2 is label 4's default content.
                        dictReturn.Add("sohlhoehe2", Properties.Resources.GP_sohlhoehe2);
                        dictReturn.Add("sohlhoehe3", Properties.Resources.GP_sohlhoehe3);
                        dictReturn.Add("hbs", Properties.Resources.GP_einheitHBS);
                    }
                    else
                    {
                        // Any other content type, such as name, label1 or label2, gets the general
                        // RohrDO list. It holds laenge, profiltyp, nennweite and gefaellepromille,
                        // the entries of label 1's default content.
                        dictReturn.Add("name", Properties.Resources.GP_name);
                        dictReturn.Add("kommentar", Properties.Resources.GP_kommentar);
                        dictReturn.Add("laenge", Properties.Resources.GP_laenge);
                        dictReturn.Add("berlaenge", Properties.Resources.GP_berlaenge);
                        dictReturn.Add("profiltyp", Properties.Resources.GP_profiltyp);
                        dictReturn.Add("nennweite", Properties.Resources.GP_nennweite);
                        dictReturn.Add("wdd", Properties.Resources.GP_wanddicke);
                        dictReturn.Add("am", Properties.Resources.GP_aussenmass);
                        dictReturn.Add("material", Properties.Resources.GP_material);
                        dictReturn.Add("gefaellepromille", Properties.Resources.GP_gefaellepromille);
                        dictReturn.Add("gefaelleprozent", Properties.Resources.GP_gefaelleprozent);
                        dictReturn.Add("gefaelle1zun", Properties.Resources.GP_gefaelle1zun);
                        dictReturn.Add("pstatus", Properties.Resources.GP_pstatus);
                        dictReturn.Add("strasse", Properties.Resources.GP_strasse);
                        dictReturn.Add("qvoll", Properties.Resources.GP_qvoll);
                        dictReturn.Add("qvoll3", Properties.Resources.GP_qvoll3);
                        dictReturn.Add("vvoll", Properties.Resources.GP_vvoll);
                        dictReturn.Add("zt1", Properties.Resources.GP_zt1);
                        dictReturn.Add("zt2", Properties.Resources.GP_zt2);
                    }
                    break;
                // Each remaining type has one fixed list that contains the value key
                // SetSmallStandardForDO picks for that type's label 1, e.g. maxleistung for
                // PumpeDO and maxwasserstand for HReglerDO.
                case Gips7Classes.PumpeDO:
                    dictReturn.Add("name", Properties.Resources.GP_name);
                    dictReturn.Add("kommentar", Properties.Resources.GP_kommentar);
                    dictReturn.Add("maxleistung", Properties.Resources.GP_maxleistung);
                    dictReturn.Add("pstatus", Properties.Resources.GP_pstatus);
                    dictReturn.Add("zt1", Properties.Resources.GP_zt1);
                    dictReturn.Add("zt2", Properties.Resources.GP_zt2);
                    break;
                case Gips7Classes.WehrDO:
                    dictReturn.Add("name", Properties.Resources.GP_name);
                    dictReturn.Add("kommentar", Properties.Resources.GP_kommentar);
                    dictReturn.Add("schwellenhoehe", Properties.Resources.GP_schwellenhoehe);
                    dictReturn.Add("hbs", Properties.Resources.GP_einheitHBS); 
                    dictReturn.Add("oeffnungsweite", Properties.Resources.GP_oeffnungsweite);
                    dictReturn.Add("schwellenlaenge", Properties.Resources.GP_schwellenlaenge);
                    dictReturn.Add("pstatus", Properties.Resources.GP_pstatus);
                    dictReturn.Add("zt1", Properties.Resources.GP_zt1);
                    dictReturn.Add("zt2", Properties.Resources.GP_zt2);
                    break;
                case Gips7Classes.SchieberDO:
                    dictReturn.Add("name", Properties.Resources.GP_name);
                    dictReturn.Add("kommentar", Properties.Resources.GP_kommentar);
                    dictReturn.Add("profiltyp", Properties.Resources.GP_profiltyp);
                    dictReturn.Add("pstatus", Properties.Resources.GP_pstatus);
                    dictReturn.Add("zt1", Properties.Resources.GP_zt1);
                    dictReturn.Add("zt2", Properties.Resources.GP_zt2);
                    break;
                case Gips7Classes.GrundSeitenauslassDO:
                    dictReturn.Add("name", Properties.Resources.GP_name);
                    dictReturn.Add("kommentar", Properties.Resources.GP_kommentar);
                    dictReturn.Add("nennweite", Properties.Resources.GP_nennweite);
                    dictReturn.Add("pstatus", Properties.Resources.GP_pstatus);
                    dictReturn.Add("zt1", Properties.Resources.GP_zt1);
                    dictReturn.Add("zt2", Properties.Resources.GP_zt2);
                    break;
                case Gips7Classes.DrosselDO:
                    dictReturn.Add("name", Properties.Resources.GP_name);
                    dictReturn.Add("kommentar", Properties.Resources.GP_kommentar);
                    dictReturn.Add("pstatus", Properties.Resources.GP_pstatus);
                    dictReturn.Add("maxdurchfluss", Properties.Resources.GP_maxdurchfluss);
                    dictReturn.Add("zt1", Properties.Resources.GP_zt1);
                    dictReturn.Add("zt2", Properties.Resources.GP_zt2);
                    break;
                case Gips7Classes.QReglerDO:
                    dictReturn.Add("name", Properties.Resources.GP_name);
                    dictReturn.Add("kommentar", Properties.Resources.GP_kommentar);
                    dictReturn.Add("pstatus", Properties.Resources.GP_pstatus);
                    dictReturn.Add("strasse", Properties.Resources.GP_strasse);
                    dictReturn.Add("maxdurchfluss", Properties.Resources.GP_maxdurchfluss);
                    dictReturn.Add("maxdurchf4", Properties.Resources.GP_maxdurchfluss4);
                    dictReturn.Add("zt1", Properties.Resources.GP_zt1);
                    dictReturn.Add("zt2", Properties.Resources.GP_zt2);
                    break;
                case Gips7Classes.HReglerDO:
                    dictReturn.Add("name", Properties.Resources.GP_name);
                    dictReturn.Add("kommentar", Properties.Resources.GP_kommentar);
                    dictReturn.Add("pstatus", Properties.Resources.GP_pstatus);
                    dictReturn.Add("strasse", Properties.Resources.GP_strasse);
                    dictReturn.Add("maxwasserstand", Properties.Resources.GP_maxwasserstand);
                    dictReturn.Add("zt1", Properties.Resources.GP_zt1);
                    dictReturn.Add("zt2", Properties.Resources.GP_zt2);
                    break;
                // Unlike the other types, IsyLeitungDO has no zt1 or zt2 entries.
                case Gips7Classes.IsyLeitungDO:
                    dictReturn.Add("name", Properties.Resources.GP_name);
                    dictReturn.Add("kommentar", Properties.Resources.GP_kommentar);
                    dictReturn.Add("laenge", Properties.Resources.GP_laenge);
                    dictReturn.Add("nennweite", Properties.Resources.GP_nennweite);
                    dictReturn.Add("material", Properties.Resources.GP_material);
                    dictReturn.Add("pstatus", Properties.Resources.GP_pstatus);
                    break;
            }
            return dictReturn;
        }
  
        /// <summary>
        /// Picks the default routine by object type. When mainlayer is null, the layer comes from
        /// the manager for this type. RohrDO then goes to SetStandardForDO, and the small types,
        /// testBndgl and IsyLeitungDO go to SetSmallStandardForDO. The group listed last, like any
        /// type not listed, is left unchanged.
        /// </summary>
        public override void SetStandard(MapObjectConfigManager konfigMan, Gips7Classes objekttyp, string mainlayer=null)
        {
            if (mainlayer==null)
                mainlayer = konfigMan.MainLayer(objekttyp);

            switch (objekttyp)
            {
                case Gips7Classes.RohrDO:
                    SetStandardForDO(mainlayer);
                    break;
                case Gips7Classes.PumpeDO:
                case Gips7Classes.WehrDO:
                case Gips7Classes.SchieberDO:
                case Gips7Classes.GrundSeitenauslassDO:
                case Gips7Classes.QReglerDO:
                case Gips7Classes.DrosselDO:
                case Gips7Classes.HReglerDO:
				case Gips7Classes.testBndgl:
                    SetSmallStandardForDO(objekttyp, mainlayer);
                    break;
                case Gips7Classes.IsyLeitungDO:
                    SetSmallStandardForDO(objekttyp, mainlayer);
                    break;
                case Gips7Classes.typeVCKnoten:
                case Gips7Classes.typeVCNetzteilVersickerung:
                case Gips7Classes.typeVCNetzteilHaltung:
				case Gips7Classes.vorrichtungHaltung:
				case Gips7Classes.vorrichtungKnoten:
				case Gips7Classes.vorrichtungVersickerung:
				case Gips7Classes.vorrichtungAusleitung:
                    break;
            }
        }
 
        /// <summary>
        /// Variant keyed by EKanalart, which only RohrDO uses, through MainLayer(objekttyp,
        /// kanalart); the small types take MainLayer(objekttyp) without it. IsyLeitungDO and
        /// testBndgl have no case here, so unlike in the other overload they stay unchanged.
        /// </summary>
        public override void SetStandard(MapObjectConfigManager konfigMan, Gips7Classes objekttyp, EKanalart kanalart)
        {
            switch (objekttyp)
            {
                case Gips7Classes.RohrDO:
                    SetStandardForDO(konfigMan.MainLayer(objekttyp, kanalart));
                    break;
                case Gips7Classes.PumpeDO:
                case Gips7Classes.WehrDO:
                case Gips7Classes.SchieberDO:
                case Gips7Classes.GrundSeitenauslassDO:
                case Gips7Classes.QReglerDO:
                case Gips7Classes.DrosselDO:
                case Gips7Classes.HReglerDO:
                    SetSmallStandardForDO(objekttyp, konfigMan.MainLayer(objekttyp));
                    break;
            }
        }

        /// <summary>
        /// Finds the number of the Infobox label, which is 3 after SetStandardForDO or
        /// SetFlaechenLabel. The result is null when config is not a GipsLineConfigurationDO, when
        /// no label has content type Infobox, or when the matching labels carry no number. If
        /// several labels match, the last one with a number wins.
        /// </summary>
        public static short? GetInfoboxLabelNr(GipsObjectConfigurationDO config)
        {
            short? retval = null;
            GipsLineConfigurationDO configLine = config as GipsLineConfigurationDO;
            if (configLine != null)
                foreach (IGipsLabelConfiguration ilabelconf in configLine.ListLabelConfiguration)
                {
                    if (ilabelconf.ContentType == "Infobox")
                    {
                        if (ilabelconf.Nr.HasValue)
                            retval = ilabelconf.Nr.Value;
                    }
                }
            return retval;
        }


        #endregion Other Public Methods
    }
}

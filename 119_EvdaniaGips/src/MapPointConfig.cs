/*
 * Wraps a point configuration held in the base class and fills it with default symbol and label
 * settings for each kind of network point. Every public property forwards to that inner object and
 * throws when none is set. The SetStandard overloads pick a setup routine by object class. The
 * string overload builds label settings in ListLabelConfiguration. The routines for a
 * GipsPointConfigurationDO delete the record's existing label records and add new ones through its
 * EvdaniaSystem. Check then creates the main and label layers in a drawing database, and two
 * static methods supply key-to-caption dictionaries for label content.
 */
namespace Evdania.Gips
{
    using System;
    using System.Collections.Generic;
    using Autodesk.AutoCAD.DatabaseServices;
    using Business.Framework;
    using Extran.Data.DataObjects;
    using global::Gips.Interface;
    using Acad;
    using Evdania.Extran.Simulation;
    using Evdania.Gips.Properties;

    /// <summary>
    /// Implements both configuration interfaces by delegation, so a caller holding this wrapper
    /// reads and writes the same values as one holding the inner object directly. Most setup
    /// routines below work only when the inner object is a GipsPointConfigurationDO and otherwise
    /// leave it unchanged.
    /// </summary>
    public class MapPointConfig : MapObjectConfig, IGipsPointConfiguration, IGipsObjectConfiguration
    {
        #region Felder

        /// <summary>
        /// Reads the base class's innerObject field cast to the point interface, so a non-null
        /// inner object of another configuration kind raises InvalidCastException on read. The
        /// setter stores through base.InnerObject rather than writing the field directly.
        /// </summary>
        private IGipsPointConfiguration InnerObject
        {
            get { return (IGipsPointConfiguration)this.innerObject; }
            set { base.InnerObject = value; }
        }

        /// <summary>
        /// Every forwarding property below follows this pattern: with an inner object the value
        /// passes straight through in both directions, and with none a plain Exception is thrown.
        /// Callers must therefore assign an inner object, through the constructor,
        /// SetStandard(string) or the base setter, before touching any of them.
        /// </summary>
        public EGipsPointConfigurationType Type
        {
            get
            {
                if (this.InnerObject != null)
                { return this.InnerObject.Type; }
                else
                { throw new Exception("No InnerObject"); }
            }

            set
            {
                if (this.InnerObject != null)
                { this.InnerObject.Type = value; }
                else
                { throw new Exception("No InnerObject"); }
            }
        }

        /// <summary>
        /// The setup routines that choose a Block symbol also write this name. SetStandard for
        /// RegenwasserbehandlungDO overwrites it through this wrapper after the shared setup has
        /// run.
        /// </summary>
        public string BlockName
        {
            get
            {
                if (this.InnerObject != null)
                { return this.InnerObject.BlockName; }
                else
                { throw new Exception("No InnerObject"); }
            }

            set
            {
                if (this.InnerObject != null)
                { this.InnerObject.BlockName = value; }
                else
                { throw new Exception("No InnerObject"); }
            }
        }

        /// <summary>
        /// No setup routine in this class assigns this value, so it keeps whatever the inner object
        /// holds.
        /// </summary>
        public EPointConfigObjekttyp PointObjekttyp
        {
            get
            {
                if (this.InnerObject != null)
                { return this.InnerObject.PointObjekttyp; }
                else
                { throw new Exception("No InnerObject"); }
            }

            set
            {
                if (this.InnerObject != null)
                { this.InnerObject.PointObjekttyp = value; }
                else
                { throw new Exception("No InnerObject"); }
            }
        }

        /// <summary>
        /// The setup routines write this flag on the record directly. SetStandardForDO turns it on
        /// and its IsyAnschlusspunktDO case turns it off again; every other DO routine sets it to
        /// false.
        /// </summary>
        public bool Fahne
        {
            get
            {
                if (this.InnerObject != null)
                { return this.InnerObject.Fahne; }
                else
                { throw new Exception("No InnerObject"); }
            }

            set
            {
                if (this.InnerObject != null)
                { this.InnerObject.Fahne = value; }
                else
                { throw new Exception("No InnerObject"); }
            }
        }

        /// <summary>
        /// Forwarded unchanged; no setup routine here assigns it.
        /// </summary>
        public bool Ausrichten
        {
            get
            {
                if (this.InnerObject != null)
                { return this.InnerObject.Ausrichten; }
                else
                { throw new Exception("No InnerObject"); }
            }

            set
            {
                if (this.InnerObject != null)
                { this.InnerObject.Ausrichten = value; }
                else
                { throw new Exception("No InnerObject"); }
            }
        }

        /// <summary>
        /// Nullable raw factor that SetStandardAnschlusspunkt sets to 0.5. The effective values
        /// below are only read through this wrapper, so how a null factor is resolved lies with the
        /// inner object.
        /// </summary>
        public double? FaktorDurchmesser
        {
            get
            {
                if (this.InnerObject != null)
                { return this.InnerObject.FaktorDurchmesser; }
                else
                { throw new Exception("No InnerObject"); }
            }

            set
            {
                if (this.InnerObject != null)
                { this.InnerObject.FaktorDurchmesser = value; }
                else
                { throw new Exception("No InnerObject"); }
            }
        }

        /// <summary>
        /// Read-only: the wrapper offers no setter, so the effective factor can only change through
        /// the inner object.
        /// </summary>
        public double FaktorDurchmesserEff
        {
            get
            {
                if (this.InnerObject != null)
                { return this.InnerObject.FaktorDurchmesserEff; }
                else
                { throw new Exception("No InnerObject"); }
            }
        }

        /// <summary>
        /// Read-only like FaktorDurchmesserEff; this wrapper exposes no block factor that could be
        /// written.
        /// </summary>
        public double FaktorBlockEff
        {
            get
            {
                if (this.InnerObject != null)
                { return this.InnerObject.FaktorBlockEff; }
                else
                { throw new Exception("No InnerObject"); }
            }
        }

        /// <summary>
        /// The integer Winkel and the nullable double Angle below are forwarded independently; this
        /// wrapper does not convert between them. Their exception message ends with a period,
        /// unlike the other properties.
        /// </summary>
        public int? Winkel
        {
            get
            {
                if (this.InnerObject != null)
                { return this.InnerObject.Winkel; }
                else
                { throw new Exception("No InnerObject."); }
            }

            set
            {
                if (this.InnerObject != null)
                {
                    this.InnerObject.Winkel = value;
                }
                else
                { throw new Exception("No InnerObject."); }
            }
        }

        public double? Angle
        {
            get
            {
                if (this.InnerObject != null)
                { return this.InnerObject.Angle; }
                else
                { throw new Exception("No InnerObject."); }
            }

            set
            {
                if (this.InnerObject != null)
                {
                    this.InnerObject.Angle = value;
                }
                else
                { throw new Exception("No InnerObject."); }
            }
        }

        #endregion
        #region Konstruktor

        /// <summary>
        /// Sets no inner object here. SetStandard(string) creates a MapPointConfigData on demand,
        /// but the forwarding properties and the record-based routines need one assigned first.
        /// </summary>
        public MapPointConfig()
            : base()
        { }

        /// <summary>
        /// Stores the given configuration through the InnerObject setter. Passing a
        /// GipsPointConfigurationDO enables the record-based setup routines; any other
        /// IGipsPointConfiguration works with the forwarding properties and SetStandard(string).
        /// </summary>
        public MapPointConfig(IGipsPointConfiguration theInnerConfig)
            : base()
        {
            this.InnerObject = theInnerConfig;
        }

        ~MapPointConfig()
        {
        }

        #endregion
        #region IDisposable Members

        public override void Dispose()
        {
        }

        #endregion

        /// <summary>
        /// Compact variant of SetStandard(string) with one name label at the caller's offset. That
        /// label is 1.0 high instead of 1.5, and no height or depth labels are added. It creates a
        /// MapPointConfigData only when no inner object exists. It adds to ListLabelConfiguration
        /// without clearing it, so calling it twice leaves two name labels.
        /// </summary>
        private void SetSmallStandard(string strLayer, double xOffset, double yOffset)
        {
            if (this.InnerObject == null)
            { this.InnerObject = new Evdania.Gips.MapPointConfigData(); }
            // Type goes through the wrapper property, which would throw without the inner object
            // ensured just above.
            this.Type = EGipsPointConfigurationType.Circle;
            // ALayer holds the layer object that Check creates in the database, and Layer holds
            // its name; both come from strLayer.
            ALayer = new Evdania.Acad.AcadLayer(strLayer);
            Layer = strLayer;

            // ta1 styles the name label. It starts from the standard point text attributes, and
            // only its height is changed.
            TextAttributes ta1 = new TextAttributes();
            ta1.SetStandardPoint();
            ta1.Height = 1.0;
            TextAttributes ta2_3 = new TextAttributes();
            ta2_3.SetStandardPoint();

            LabelConfigData label;
            label = new LabelConfigData();
            // The content key name is offered by GetContentDict for every object type.
            label.ListLabelContent.Add(new LabelContent("name"));
            label.IsMText = false;
            label.XOffset = xOffset;
            label.YOffset = yOffset;
            TextAttributes.Set(ta1, label);
            // Each label has its own layer, named from the main layer plus a fixed postfix.
            label.ALayer = new Evdania.Acad.AcadLayer(strLayer + GipsLayer.Postfix_NAME);
            label.Layer = label.ALayer.Name;
            label.ContentType = "name";
            ListLabelConfiguration.Add(label);
        }

        /// <summary>
        /// Builds three stacked labels for a circle symbol. The name sits at (1, -1) with height
        /// 1.5, the height label at (1, -3.5) and the depth label at (1, -6.5). The last two keep
        /// the standard point attributes, and the vertical gaps are 2.5 and 3.0 units. Like
        /// SetSmallStandard it appends to ListLabelConfiguration without clearing it, so repeated
        /// calls accumulate labels.
        /// </summary>
        public override void SetStandard(string strLayer)
        {
            if (this.InnerObject == null)
            { this.InnerObject = new Evdania.Gips.MapPointConfigData(); }
            this.Type = EGipsPointConfigurationType.Circle;
            ALayer = new Evdania.Acad.AcadLayer(strLayer);
            Layer = strLayer;

            TextAttributes ta1 = new TextAttributes();
            ta1.SetStandardPoint();
            ta1.Height = 1.5;
            // ta2_3 is shared by the second and third labels, so both get the standard point
            // attributes with their unchanged height.
            TextAttributes ta2_3 = new TextAttributes();
            ta2_3.SetStandardPoint();

            LabelConfigData label;
            label = new LabelConfigData();
            label.ListLabelContent.Add(new LabelContent("name"));
            label.IsMText = false;
            label.XOffset = 1.0;
            label.YOffset = -1.0;
            TextAttributes.Set(ta1, label);
            label.ALayer = new Evdania.Acad.AcadLayer(strLayer + GipsLayer.Postfix_NAME);
            label.Layer = label.ALayer.Name;
            label.ContentType = "name";
            ListLabelConfiguration.Add(label);

            label = new LabelConfigData();
            // Two content keys share this label, each paired with a one-letter second argument.
            // Both keys are among those GetContentDict offers for SchachtDO.
            label.ListLabelContent.Add(new LabelContent("deckelhoehe2", "D"));
            label.ListLabelContent.Add(new LabelContent("sohlhoehe2", "S"));
            label.IsMText = false;
            label.XOffset = 1.0;
            label.YOffset = -3.5;
            TextAttributes.Set(ta2_3, label);
            // The TEXT1 postfix pairs with content type label1 here and TEXT2 with label2 below.
            // The record-based routines use the same pairing.
            label.ALayer = new Evdania.Acad.AcadLayer(strLayer + GipsLayer.Postfix_TEXT1);
            label.Layer = label.ALayer.Name;
            label.ContentType = "label1";
            ListLabelConfiguration.Add(label);

            label = new LabelConfigData();
            label.ListLabelContent.Add(new LabelContent("schachttiefe2", "T"));
            label.IsMText = false;
            label.XOffset = 1.0;
            label.YOffset = -6.5;
            TextAttributes.Set(ta2_3, label);
            label.ALayer = new Evdania.Acad.AcadLayer(strLayer + GipsLayer.Postfix_TEXT2);
            label.Layer = label.ALayer.Name;
            label.ContentType = "label2";
            ListLabelConfiguration.Add(label);
        }

        /// <summary>
        /// Rebuilds the label records of a GipsPointConfigurationDO for manholes, outlets and
        /// similar points. It sets a circle symbol on the main layer with Fahne on and deletes
        /// every existing label record through EvdaniaSystem. It then adds record 0 for the name
        /// and record 1, whose content depends on objekttyp. Only SchachtDO gets a third record. A
        /// null or non-DO inner object leaves everything unchanged.
        /// </summary>
        private void SetStandardForDO(Gips7Classes objekttyp, string strLayer)
        {
            if (this.InnerObject == null)
            { return; }
            if (this.InnerObject is GipsPointConfigurationDO)
            {
                GipsPointConfigurationDO innerObj = ((GipsPointConfigurationDO)this.InnerObject);
                innerObj.Type = EGipsPointConfigurationType.Circle;
                innerObj.Layer = strLayer;
                innerObj.Fahne = true;

                // Every existing label record is deleted first, so the records added below replace
                // the old set instead of extending it.
                foreach (GipsLabelConfigurationDO label in innerObj.ListLabelConfigurationDO)
                {
                    innerObj.EvdaniaSystem.Delete(label);
                }

                GipsLabelConfigurationDO labelConfigurationDO;
                labelConfigurationDO = new GipsLabelConfigurationDO();
                labelConfigurationDO.XOffset = 1.0;
                labelConfigurationDO.YOffset = -1.0;
                // Label records are tied to their configuration both by name and by Id. With a
                // configuration named P this record is P_0, and Nr matches that suffix.
                labelConfigurationDO.Name = innerObj.Name + "_0";
                labelConfigurationDO.Objektkonfiguration = innerObj.Name;
                labelConfigurationDO.ObjektkonfigurationId = innerObj.Id;
                labelConfigurationDO.Nr = 0;
                // In every record-based routine here, record 0 uses ColoringPart Row, record 1
                // uses Text1 and record 2 uses Text2.
                labelConfigurationDO.ColoringPart = EGipsColoringPart.Row;
                labelConfigurationDO.ContentType = "name";
                labelConfigurationDO.Layer = strLayer + GipsLayer.Postfix_NAME;
                labelConfigurationDO.IsMText = false;
                labelConfigurationDO.TPAttachment = EGipsTextAttachment.MitteLinks;
                labelConfigurationDO.TPHeight = 1.5;
                // The text style is the main layer name with every occurrence of
                // GipsLayer.Praefix_GIPS removed. A null, empty or blank layer leaves TPTextStyle
                // unassigned, while the label layer still becomes just the postfix, because C#
                // concatenation treats null as empty.
                if (!string.IsNullOrWhiteSpace(strLayer))
                {
                    labelConfigurationDO.TPTextStyle = strLayer.Replace(GipsLayer.Praefix_GIPS, "");
                }
                labelConfigurationDO.TPWidthFactor = 1.0;
                // AddNew registers the record with the same EvdaniaSystem the old labels were
                // deleted from; the content list is set only after registration.
                innerObj.EvdaniaSystem.AddNew(labelConfigurationDO);
                List<LabelContent> tpLabel1 = new List<LabelContent>();
                tpLabel1.Add(new LabelContent("name"));
                labelConfigurationDO.SetContent(tpLabel1);

                GipsLabelConfigurationDO labelConfigurationDO1;
                labelConfigurationDO1 = new GipsLabelConfigurationDO();
                labelConfigurationDO1.XOffset = 1.0;
                labelConfigurationDO1.YOffset = -3.5;
                // Record 1 is 1.0 high, against 1.5 for the name, and sits 2.5 units below it at
                // (1, -3.5).
                labelConfigurationDO1.Name = innerObj.Name + "_1";
                labelConfigurationDO1.Objektkonfiguration = innerObj.Name;
                labelConfigurationDO1.ObjektkonfigurationId = innerObj.Id;
                labelConfigurationDO1.Nr = 1;
                labelConfigurationDO1.ColoringPart = EGipsColoringPart.Text1;
                labelConfigurationDO1.ContentType = "label1";
                labelConfigurationDO1.Layer = strLayer + GipsLayer.Postfix_TEXT1;
                labelConfigurationDO1.IsMText = false;
                labelConfigurationDO1.TPAttachment = EGipsTextAttachment.MitteLinks;
                labelConfigurationDO1.TPHeight = 1.0;
                if (!string.IsNullOrWhiteSpace(strLayer))
                {
                    labelConfigurationDO1.TPTextStyle = strLayer.Replace(GipsLayer.Praefix_GIPS, "");
                }
                labelConfigurationDO1.TPWidthFactor = 1.0;
                innerObj.EvdaniaSystem.AddNew(labelConfigurationDO1);
                List<LabelContent> tpLabel2 = new List<LabelContent>();
                // The second label's content varies by type. SchachtDO shows two values; the
                // SpeicherschachtDO, AuslassDO and Gp_DHAL cases show one; IsyAnschlusspunktDO
                // also shrinks both labels. Any other type leaves tpLabel2 empty, so record 1 gets
                // an empty content list.
                switch (objekttyp)
                {
                    case Gips7Classes.SchachtDO:
                        tpLabel2.Add(new LabelContent("deckelhoehe2", "D"));
                        tpLabel2.Add(new LabelContent("sohlhoehe2", "S"));
                        break;
                    case Gips7Classes.SpeicherschachtDO:
                        tpLabel2.Add(new LabelContent("sohlhoehe2", "S"));
                        break;
                    case Gips7Classes.AuslassDO:
                        tpLabel2.Add(new LabelContent("sohlhoehe2", "S"));
                        break;
                    case Gips7Classes.Gp_DHAL:
                        tpLabel2.Add(new LabelContent("sohlhoehe2", "S"));
                        break;
                    // Here both labels become 0.25 high and close to the point. The name moves to
                    // (0, 0.25) and the height label to (1, -0.25), replacing the earlier (1, -1)
                    // and (1, -3.5). Fahne is switched off again.
                    case Gips7Classes.IsyAnschlusspunktDO:
                        tpLabel2.Add(new LabelContent("hoehe2", ""));
                        labelConfigurationDO.XOffset = 0.0;
                        labelConfigurationDO.YOffset = 0.25;
                        labelConfigurationDO.TPHeight = 0.25;
                        labelConfigurationDO1.XOffset = 1.0;
                        labelConfigurationDO1.YOffset = -0.25;
                        labelConfigurationDO1.TPHeight = 0.25;
                        innerObj.Fahne = false;
                        break;
                }
                labelConfigurationDO1.SetContent(tpLabel2);

                // Only manholes get record 2, holding the depth content at (1, -6.5). This
                // continues the spacing -1, -3.5, -6.5 used by SetStandard(string).
                if (objekttyp == Gips7Classes.SchachtDO)
                {
                    GipsLabelConfigurationDO labelConfigurationDO2;
                    labelConfigurationDO2 = new GipsLabelConfigurationDO();
                    labelConfigurationDO2.XOffset = 1.0;
                    labelConfigurationDO2.YOffset = -6.5;
                    labelConfigurationDO2.Name = innerObj.Name + "_2";
                    labelConfigurationDO2.Objektkonfiguration = innerObj.Name;
                    labelConfigurationDO2.ObjektkonfigurationId = innerObj.Id;
                    labelConfigurationDO2.Nr = 2;
                    labelConfigurationDO2.ColoringPart = EGipsColoringPart.Text2;
                    labelConfigurationDO2.ContentType = "label2";
                    labelConfigurationDO2.Layer = strLayer + GipsLayer.Postfix_TEXT2;
                    labelConfigurationDO2.IsMText = false;
                    labelConfigurationDO2.TPAttachment = EGipsTextAttachment.MitteLinks;
                    labelConfigurationDO2.TPHeight = 1.0;
                    if (!string.IsNullOrWhiteSpace(strLayer))
                    {
                        labelConfigurationDO2.TPTextStyle = strLayer.Replace(GipsLayer.Praefix_GIPS, "");
                    }
                    labelConfigurationDO2.TPWidthFactor = 1.0;
                    innerObj.EvdaniaSystem.AddNew(labelConfigurationDO2);
                    List<LabelContent> tpLabel3 = new List<LabelContent>();
                    tpLabel3.Add(new LabelContent("schachttiefe2", "T"));
                    labelConfigurationDO2.SetContent(tpLabel3);

                    // The change flag is cleared inside this branch only; for the other types this
                    // routine leaves HasChanged as it is.
                    innerObj.HasChanged = false;
                }
            }
        }

        /// <summary>
        /// Two-label layout for rain gauges, structures and infiltration elements on a circle
        /// symbol with Fahne off. A name record sits at the caller's offset and a comment record at
        /// (1, -3.5), both 1.0 high. Existing label records are deleted first. Unlike most
        /// record-based routines here, it never clears HasChanged.
        /// </summary>
        private void SetSmallStandardForDO(Gips7Classes objekttyp, string strLayer, double xOffset, double yOffset)
        {
            if (this.InnerObject == null)
            { return; }
            if (this.InnerObject is GipsPointConfigurationDO)
            {
                GipsPointConfigurationDO innerObj = ((GipsPointConfigurationDO)this.InnerObject);
                innerObj.Type = EGipsPointConfigurationType.Circle;
                innerObj.Layer = strLayer;
                // Structures additionally get connection and polygon layers derived from the main layer
                // with a fixed postfix.
                if (objekttyp == Gips7Classes.BauwerkDO)
                {
                    innerObj.LayerConnection =
                        strLayer + GipsLayer.Postfix_CONN;
                    innerObj.LayerPolygon =
                        strLayer + GipsLayer.Postfix_POLY;
                }
                innerObj.Fahne = false;

                foreach (GipsLabelConfigurationDO label in innerObj.ListLabelConfigurationDO)
                {
                    innerObj.EvdaniaSystem.Delete(label);
                }

                GipsLabelConfigurationDO labelConfigurationDO;
                labelConfigurationDO = new GipsLabelConfigurationDO();
                // SetStandard passes (1, -1) here for rain gauges and structures and (0, 0) for
                // infiltration elements.
                labelConfigurationDO.XOffset = xOffset;
                labelConfigurationDO.YOffset = yOffset;
                labelConfigurationDO.Name = innerObj.Name + "_0";
                labelConfigurationDO.Objektkonfiguration = innerObj.Name;
                labelConfigurationDO.ObjektkonfigurationId = innerObj.Id;
                labelConfigurationDO.Nr = 0;
                labelConfigurationDO.ColoringPart = EGipsColoringPart.Row;
                labelConfigurationDO.ContentType = "name";
                labelConfigurationDO.Layer = strLayer + GipsLayer.Postfix_NAME;
                labelConfigurationDO.IsMText = false;
                labelConfigurationDO.TPAttachment = EGipsTextAttachment.MitteLinks;
                labelConfigurationDO.TPHeight = 1.0;
                if (!string.IsNullOrWhiteSpace(strLayer))
                {
                    labelConfigurationDO.TPTextStyle = strLayer.Replace(GipsLayer.Praefix_GIPS, "");
                }
                labelConfigurationDO.TPWidthFactor = 1.0;
                innerObj.EvdaniaSystem.AddNew(labelConfigurationDO);
                List<LabelContent> tpLabel1 = new List<LabelContent>();
                tpLabel1.Add(new LabelContent("name"));
                labelConfigurationDO.SetContent(tpLabel1);

                GipsLabelConfigurationDO labelConfigurationDO1;
                labelConfigurationDO1 = new GipsLabelConfigurationDO();
                labelConfigurationDO1.XOffset = 1.0;
                labelConfigurationDO1.YOffset = -3.5;
                labelConfigurationDO1.Name = innerObj.Name + "_1";
                labelConfigurationDO1.Objektkonfiguration = innerObj.Name;
                labelConfigurationDO1.ObjektkonfigurationId = innerObj.Id;
                labelConfigurationDO1.Nr = 1;
                labelConfigurationDO1.ColoringPart = EGipsColoringPart.Text1;
                labelConfigurationDO1.ContentType = "label1";
                labelConfigurationDO1.Layer = strLayer + GipsLayer.Postfix_TEXT1;
                labelConfigurationDO1.IsMText = false;
                labelConfigurationDO1.TPAttachment = EGipsTextAttachment.MitteLinks;
                labelConfigurationDO1.TPHeight = 1.0;
                if (!string.IsNullOrWhiteSpace(strLayer))
                {
                    labelConfigurationDO1.TPTextStyle = strLayer.Replace(GipsLayer.Praefix_GIPS, "");
                }
                labelConfigurationDO1.TPWidthFactor = 1.0;
                innerObj.EvdaniaSystem.AddNew(labelConfigurationDO1);
                List<LabelContent> tpLabel2 = new List<LabelContent>();
                // The content key kommentar appears in GetContentDict for every type except
                // NotizDO.
                tpLabel2.Add(new LabelContent("kommentar"));
                labelConfigurationDO1.SetContent(tpLabel2);

                // The switch runs after both labels are registered and overrides their already set
                // values. RegenschreiberDO keeps the defaults.
                switch (objekttyp)
                {
                    // The name becomes a 0.25-high label anchored UntenZentr at the caller's (0,
                    // 0) offset. The comment label moves onto the point with the same height, so
                    // both texts sit on the symbol.
                    case Gips7Classes.VersickerungselementDO:
                        labelConfigurationDO.TPHeight = 0.25;
                        labelConfigurationDO.TPAttachment = EGipsTextAttachment.UntenZentr;
                        labelConfigurationDO1.XOffset = 0.0;
                        labelConfigurationDO1.YOffset = 0.0;
                        labelConfigurationDO1.TPHeight = 0.25;
                        // Infiltration structures also get a polygon layer; rain gauges get none.
                        innerObj.LayerPolygon =
                            strLayer + GipsLayer.Postfix_POLY;
                        break;
                    case Gips7Classes.RegenschreiberDO:
                        break;
                }
            }
        }

        /// <summary>
        /// Block symbol named Einzeleinleiter with no labels. The existing label records are
        /// deleted and none are added, and then the change flag is cleared.
        /// </summary>
        private void SetStandardEinzeleinleiter(string strLayer)
        {
            if (this.InnerObject == null)
            { return; }
            if (this.InnerObject is GipsPointConfigurationDO)
            {
                GipsPointConfigurationDO innerObj = ((GipsPointConfigurationDO)this.InnerObject);
                innerObj.Type = EGipsPointConfigurationType.Block;
                innerObj.Layer = strLayer;
                innerObj.Fahne = false;
                innerObj.BlockName = "Einzeleinleiter";

                foreach (GipsLabelConfigurationDO label in innerObj.ListLabelConfigurationDO)
                {
                    innerObj.EvdaniaSystem.Delete(label);
                }

                innerObj.HasChanged = false;
            }
        }

        /// <summary>
        /// Sets up notes as a point symbol with a name label and a framed MText info box. With
        /// erledigt true, the main layer gets the NOTIZ_ERLEDIGT suffix, and every derived label
        /// layer and the text style follow from that suffixed name. strLayer must not be null when
        /// erledigt is false, because Replace runs on it before any other check.
        /// </summary>
        public void SetStandardNotiz(string strLayer, bool erledigt)
        {
            string layer = erledigt ? (strLayer + GipsLayer.NOTIZ_ERLEDIGT) : strLayer;
            // The style name is derived from the possibly suffixed layer, not from strLayer.
            string TextStyle = layer.Replace(GipsLayer.Praefix_GIPS, "");

            if (this.InnerObject == null)
            { return; }
            if (this.InnerObject is GipsPointConfigurationDO)
            {
                GipsPointConfigurationDO innerObj = ((GipsPointConfigurationDO)this.InnerObject);
                // A Point symbol type, where the other routines use circles or blocks.
                innerObj.Type = EGipsPointConfigurationType.Point;
                innerObj.Layer = layer;
                innerObj.Fahne = false;

                foreach (GipsLabelConfigurationDO label in innerObj.ListLabelConfigurationDO)
                {
                    innerObj.EvdaniaSystem.Delete(label);
                }

                GipsLabelConfigurationDO labelConfigurationDO;
                labelConfigurationDO = new GipsLabelConfigurationDO();
                // The name record sits at offset (1.5, 1.0), anchored ObenLinks with height 1.0.
                labelConfigurationDO.XOffset = 1.5;
                labelConfigurationDO.YOffset = 1.0;
                labelConfigurationDO.Name = innerObj.Name + "_0";
                labelConfigurationDO.Objektkonfiguration = innerObj.Name;
                labelConfigurationDO.ObjektkonfigurationId = innerObj.Id;
                labelConfigurationDO.Nr = 0;
                labelConfigurationDO.ColoringPart = EGipsColoringPart.Row;
                labelConfigurationDO.ContentType = "name";
                // The usual postfixes are appended to the possibly suffixed layer, so the done
                // suffix also appears inside every label layer name.
                labelConfigurationDO.Layer = layer + GipsLayer.Postfix_NAME;
                labelConfigurationDO.IsMText = false;
                labelConfigurationDO.TPAttachment = EGipsTextAttachment.ObenLinks;
                labelConfigurationDO.TPHeight = 1.0;
                // Only a null or blank strLayer skips assigning the style, whatever erledigt is.
                if (!string.IsNullOrWhiteSpace(strLayer))
                {
                    labelConfigurationDO.TPTextStyle = TextStyle;
                }
                labelConfigurationDO.TPWidthFactor = 1.0;
                innerObj.EvdaniaSystem.AddNew(labelConfigurationDO);
                List<LabelContent> tpLabel1 = new List<LabelContent>();

                GipsLabelConfigurationDO labelConfigurationDO1;
                labelConfigurationDO1 = new GipsLabelConfigurationDO();
                labelConfigurationDO1.XOffset = 0.0;
                labelConfigurationDO1.YOffset = 0.0;
                labelConfigurationDO1.Name = innerObj.Name + "_1";
                labelConfigurationDO1.Objektkonfiguration = innerObj.Name;
                labelConfigurationDO1.ObjektkonfigurationId = innerObj.Id;
                labelConfigurationDO1.Nr = 1;
                labelConfigurationDO1.ColoringPart = EGipsColoringPart.Text1;
                labelConfigurationDO1.ContentType = "label1";
                labelConfigurationDO1.Layer = layer + GipsLayer.Postfix_TEXT1;
                // Record 1 is an MText box on the point itself, with background fill and a 0.5
                // text height. Rahmen is set on it further down.
                labelConfigurationDO1.IsMText = true;
                labelConfigurationDO1.MTPAttachment = EGipsMTextAttachment.UntenZentr;
                labelConfigurationDO1.MTPBackgroundFill = true;
                labelConfigurationDO1.MTPBackgroundFillColor = 75;
                if (!string.IsNullOrWhiteSpace(strLayer))
                {
                    labelConfigurationDO1.MTPTextStyle = TextStyle;
                }
                labelConfigurationDO1.MTPBackgroundScaleFactor = 1.2;
                labelConfigurationDO1.MTPLineSpacingFactor = 1;
                labelConfigurationDO1.MTPTextHeight = 0.5;
                innerObj.EvdaniaSystem.AddNew(labelConfigurationDO1);
                List<LabelContent> tpLabel2 = new List<LabelContent>();
                // Eleven parts fill the box, and all of their keys are ones GetContentDict offers
                // for NotizDO. Each entry whose fourth argument is false has ", " or ": " as its
                // third argument. The true entries have an empty third argument, except name,
                // which passes null.
                tpLabel2.Add(new LabelContent("name", null, null, true));
                tpLabel2.Add(new LabelContent("bearb1", "", ", ", false));
                tpLabel2.Add(new LabelContent("datum1", "", "", true));
                tpLabel2.Add(new LabelContent("eltyp", "", ": ", false));
                tpLabel2.Add(new LabelContent("el", "", "", true));
                tpLabel2.Add(new LabelContent("typ", "", ", ", false));
                tpLabel2.Add(new LabelContent("erl", "Erledigt:", "", true));
                tpLabel2.Add(new LabelContent("text1", "", "", true));
                tpLabel2.Add(new LabelContent("bearb2", "", ", ", false));
                tpLabel2.Add(new LabelContent("datum2", "", "", true));
                tpLabel2.Add(new LabelContent("text2", "", "", true));
                // This replaces the content type set above, so the record is stored with Infobox
                // rather than label1.
                labelConfigurationDO1.ContentType = "Infobox";
                labelConfigurationDO1.Rahmen = true;
                labelConfigurationDO1.SetContent(tpLabel2);

                innerObj.HasChanged = false;
            }
        }

        /// <summary>
        /// Shared base for rainwater treatment elements: a block symbol on the given layer with two
        /// 1.0-high labels at negative x offsets. The name sits at (-1.5, -1) anchored ObenLinks
        /// and the comment at (-1.5, -3.5) anchored ObenRechts. The text style is the fixed name
        /// RWB, not derived from the layer, and is still set only for a non-blank layer. The
        /// callers below overwrite the block name Regenwasserbehandlung.
        /// </summary>
        private void SetStandardRegenwasserbehandlung(string strLayer)
        {
            if (this.InnerObject == null)
            { return; }
            if (this.InnerObject is GipsPointConfigurationDO)
            {
                GipsPointConfigurationDO innerObj = ((GipsPointConfigurationDO)this.InnerObject);
                innerObj.Type = EGipsPointConfigurationType.Block;
                innerObj.Layer = strLayer;
                innerObj.Fahne = false;
                innerObj.BlockName = "Regenwasserbehandlung";

                foreach (GipsLabelConfigurationDO label in innerObj.ListLabelConfigurationDO)
                {
                    innerObj.EvdaniaSystem.Delete(label);
                }

                GipsLabelConfigurationDO labelConfigurationDO;
                labelConfigurationDO = new GipsLabelConfigurationDO();
                labelConfigurationDO.XOffset = -1.5;
                labelConfigurationDO.YOffset = -1.0;
                labelConfigurationDO.Name = innerObj.Name + "_0";
                labelConfigurationDO.Objektkonfiguration = innerObj.Name;
                labelConfigurationDO.ObjektkonfigurationId = innerObj.Id;
                labelConfigurationDO.Nr = 0;
                labelConfigurationDO.ColoringPart = EGipsColoringPart.Row;
                labelConfigurationDO.ContentType = "name";
                labelConfigurationDO.Layer = strLayer + GipsLayer.Postfix_NAME;
                labelConfigurationDO.IsMText = false;
                labelConfigurationDO.TPAttachment = EGipsTextAttachment.ObenLinks;
                labelConfigurationDO.TPHeight = 1.0;
                if (!string.IsNullOrWhiteSpace(strLayer))
                {
                    labelConfigurationDO.TPTextStyle = "RWB";
                }
                labelConfigurationDO.TPWidthFactor = 1.0;
                innerObj.EvdaniaSystem.AddNew(labelConfigurationDO);
                List<LabelContent> tpLabel1 = new List<LabelContent>();
                tpLabel1.Add(new LabelContent("name"));
                labelConfigurationDO.SetContent(tpLabel1);

                GipsLabelConfigurationDO labelConfigurationDO1;
                labelConfigurationDO1 = new GipsLabelConfigurationDO();
                labelConfigurationDO1.XOffset = -1.5;
                labelConfigurationDO1.YOffset = -3.5;
                labelConfigurationDO1.Name = innerObj.Name + "_1";
                labelConfigurationDO1.Objektkonfiguration = innerObj.Name;
                labelConfigurationDO1.ObjektkonfigurationId = innerObj.Id;
                labelConfigurationDO1.Nr = 1;
                labelConfigurationDO1.ColoringPart = EGipsColoringPart.Text1;
                labelConfigurationDO1.ContentType = "label1";
                labelConfigurationDO1.Layer = strLayer + GipsLayer.Postfix_TEXT1;
                labelConfigurationDO1.IsMText = false;
                labelConfigurationDO1.TPAttachment = EGipsTextAttachment.ObenRechts;
                labelConfigurationDO1.TPHeight = 1.0;
                if (!string.IsNullOrWhiteSpace(strLayer))
                {
                    labelConfigurationDO1.TPTextStyle = "RWB";
                }
                labelConfigurationDO1.TPWidthFactor = 1.0;
                innerObj.EvdaniaSystem.AddNew(labelConfigurationDO1);
                List<LabelContent> tpLabel2 = new List<LabelContent>();
                tpLabel2.Add(new LabelContent("kommentar"));
                labelConfigurationDO1.SetContent(tpLabel2);

                innerObj.HasChanged = false;
            }
        }

        /// <summary>
        /// Appends a suffix for each treatment type to the layer, runs the shared setup on that
        /// layer and then replaces the block name. For example, Rigole gives layer strLayer +
        /// "_RIGOLE" and block Rigole, while Einlaufbauwerk uses block Einleitbegrenzung. A typ
        /// without a case changes nothing.
        /// </summary>
        public void SetStandardRegenwasserbehandlung(string strLayer, ERegenwasserbehandlungTyp typ)
        {
            // The cast runs first, so the inner object must be a GipsPointConfigurationDO, or this
            // line throws. With a null inner object, the shared setup returns early and the
            // BlockName assignment in the chosen case then throws.
            GipsPointConfigurationDO innerObj = ((GipsPointConfigurationDO)this.InnerObject);
            string layer = strLayer;
            switch (typ)
            {
                case ERegenwasserbehandlungTyp.Mulde:
                    layer = layer + "_MULDE";
                    SetStandardRegenwasserbehandlung(layer);
                    innerObj.BlockName = "Mulde";
                    break;
                case ERegenwasserbehandlungTyp.Rigole:
                    layer = layer + "_RIGOLE";
                    SetStandardRegenwasserbehandlung(layer);
                    innerObj.BlockName = "Rigole";
                    break;
                case ERegenwasserbehandlungTyp.MuldenRigolenSystem:
                    layer = layer + "_MRS";
                    SetStandardRegenwasserbehandlung(layer);
                    innerObj.BlockName = "MuldenRigolenSystem";
                    break;
                case ERegenwasserbehandlungTyp.Versickerungsbecken:
                    layer = layer + "_VB";
                    SetStandardRegenwasserbehandlung(layer);
                    innerObj.BlockName = "Versickerungsbecken";
                    break;
                case ERegenwasserbehandlungTyp.Einlaufbauwerk:
                    layer = layer + "_EINLB";
                    SetStandardRegenwasserbehandlung(layer);
                    innerObj.BlockName = "Einleitbegrenzung";
                    break;
                case ERegenwasserbehandlungTyp.Retentionsdach:
                    layer = layer + "_RET";
                    SetStandardRegenwasserbehandlung(layer);
                    innerObj.BlockName = "Retentionsdach";
                    break;
                case ERegenwasserbehandlungTyp.Regenwassernutzung:
                    layer = layer + "_RWN";
                    SetStandardRegenwasserbehandlung(layer);
                    innerObj.BlockName = "Regenwassernutzung";
                    break;
            }
        }

        /// <summary>
        /// Used for connection points (IsyAnschlusspunktDO). The symbol is drawn at half the diameter
        /// factor, and both labels are 0.25 high and anchored on the point itself.
        /// </summary>
        private void SetStandardAnschlusspunkt(string strLayer)
        {
            if (this.InnerObject == null)
            { return; }
            if (this.InnerObject is GipsPointConfigurationDO)
            {
                GipsPointConfigurationDO innerObj = ((GipsPointConfigurationDO)this.InnerObject);
                innerObj.Type = EGipsPointConfigurationType.Circle;
                innerObj.Layer = strLayer;
                innerObj.Fahne = false;
                innerObj.FaktorDurchmesser = 0.5;

                foreach (GipsLabelConfigurationDO label in innerObj.ListLabelConfigurationDO)
                {
                    innerObj.EvdaniaSystem.Delete(label);
                }

                GipsLabelConfigurationDO labelConfigurationDO;
                labelConfigurationDO = new GipsLabelConfigurationDO();
                labelConfigurationDO.XOffset = 0.0;
                labelConfigurationDO.YOffset = 0.0;
                labelConfigurationDO.Name = innerObj.Name + "_0";
                labelConfigurationDO.Objektkonfiguration = innerObj.Name;
                labelConfigurationDO.ObjektkonfigurationId = innerObj.Id;
                labelConfigurationDO.Nr = 0;
                labelConfigurationDO.ColoringPart = EGipsColoringPart.Row;
                labelConfigurationDO.ContentType = "name";
                labelConfigurationDO.Layer = strLayer + GipsLayer.Postfix_NAME;
                labelConfigurationDO.IsMText = false;
                labelConfigurationDO.TPAttachment = EGipsTextAttachment.UntenZentr;
                labelConfigurationDO.TPHeight = 0.25;
                if (!string.IsNullOrWhiteSpace(strLayer))
                {
                    labelConfigurationDO.TPTextStyle = strLayer.Replace(GipsLayer.Praefix_GIPS, "");
                }
                labelConfigurationDO.TPWidthFactor = 1.0;
                innerObj.EvdaniaSystem.AddNew(labelConfigurationDO);
                List<LabelContent> tpLabel1 = new List<LabelContent>();
                tpLabel1.Add(new LabelContent("name"));
                labelConfigurationDO.SetContent(tpLabel1);

                GipsLabelConfigurationDO labelConfigurationDO1;
                labelConfigurationDO1 = new GipsLabelConfigurationDO();
                labelConfigurationDO1.XOffset = 0.0;
                labelConfigurationDO1.YOffset = 0.0;
                labelConfigurationDO1.Name = innerObj.Name + "_1";
                labelConfigurationDO1.Objektkonfiguration = innerObj.Name;
                labelConfigurationDO1.ObjektkonfigurationId = innerObj.Id;
                labelConfigurationDO1.Nr = 1;
                labelConfigurationDO1.ColoringPart = EGipsColoringPart.Text1;
                labelConfigurationDO1.ContentType = "label1";
                labelConfigurationDO1.Layer = strLayer + GipsLayer.Postfix_TEXT1;
                labelConfigurationDO1.IsMText = false;
                labelConfigurationDO1.TPAttachment = EGipsTextAttachment.MitteLinks;
                labelConfigurationDO1.TPHeight = 0.25;
                if (!string.IsNullOrWhiteSpace(strLayer))
                {
                    labelConfigurationDO1.TPTextStyle = strLayer.Replace(GipsLayer.Praefix_GIPS, "");
                }
                labelConfigurationDO1.TPWidthFactor = 1.0;
                innerObj.EvdaniaSystem.AddNew(labelConfigurationDO1);
                List<LabelContent> tpLabel2 = new List<LabelContent>();
                // Unlike the IsyAnschlusspunktDO case of SetStandardForDO, the hoehe2 content here
                // is added without a second argument.
                tpLabel2.Add(new LabelContent("hoehe2"));
                labelConfigurationDO1.SetContent(tpLabel2);

                innerObj.HasChanged = false;
            }
        }

        /// <summary>
        /// Same pattern as SetStandardEinzeleinleiter with block Aussengebiet: labels are only
        /// deleted, none added.
        /// </summary>
        private void SetStandardAussengebiet(string strLayer)
        {
            if (this.InnerObject == null)
            { return; }
            if (this.InnerObject is GipsPointConfigurationDO)
            {
                GipsPointConfigurationDO innerObj = ((GipsPointConfigurationDO)this.InnerObject);
                innerObj.Type = EGipsPointConfigurationType.Block;
                innerObj.Layer = strLayer;
                innerObj.Fahne = false;
                innerObj.BlockName = "Aussengebiet";

                foreach (GipsLabelConfigurationDO label in innerObj.ListLabelConfigurationDO)
                {
                    innerObj.EvdaniaSystem.Delete(label);
                }

                innerObj.HasChanged = false;
            }
        }

        /// <summary>
        /// Creates the main layer and the layer of each entry in ListLabelConfiguration in db when
        /// missing, and always returns true. The main layer goes through the ALayer object with an
        /// extra false argument; label layers are passed by name only. A null
        /// ListLabelConfiguration skips the label layers.
        /// </summary>
        public bool Check(Database db)
        {
            Evdania.Acad.Layer.CreateIfNotExists(db, ALayer, false);
            if (ListLabelConfiguration != null)
            {
                foreach (IGipsLabelConfiguration lbl in ListLabelConfiguration)
                {
                    Evdania.Acad.Layer.CreateIfNotExists(db, lbl.Layer);
                }
            }
            return (true);
        }

        /// <summary>
        /// Chooses the setup routine for objekttyp. konfigMan supplies the main layer only when
        /// mainlayer is null; an empty string is passed on as it is.
        /// </summary>
        public override void SetStandard(MapObjectConfigManager konfigMan, Gips7Classes objekttyp, string mainlayer = null)
        {
            if (mainlayer == null)
            { mainlayer = konfigMan.MainLayer(objekttyp); }

            switch (objekttyp)
            {
                case Gips7Classes.SchachtDO:
                // These four share SetStandardForDO, which varies the second label by type and
                // adds a third only for SchachtDO.
                case Gips7Classes.Gp_DHAL:
                case Gips7Classes.AuslassDO:
                case Gips7Classes.SpeicherschachtDO:
                    SetStandardForDO(objekttyp, mainlayer);
                    break;
                case Gips7Classes.RegenschreiberDO:
                case Gips7Classes.BauwerkDO:
                    // Rain gauges and structures use the small layout with the name label at (1, -1), the
                    // same offset as the regular layout.
                    SetSmallStandardForDO(objekttyp, mainlayer, 1, -1);
                    break;
                case Gips7Classes.VersickerungselementDO:
                    // Infiltration elements put the name label on the point itself; the switch in
                    // SetSmallStandardForDO then shrinks it to 0.25.
                    SetSmallStandardForDO(objekttyp, mainlayer, 0, 0);
                    break;
                case Gips7Classes.IsyAnschlusspunktDO:
                    SetStandardAnschlusspunkt(mainlayer);
                    break;
                case Gips7Classes.EinzeleinleiterDO:
                    SetStandardEinzeleinleiter(mainlayer);
                    break;
                case Gips7Classes.AussengebietDO:
                    SetStandardAussengebiet(mainlayer);
                    break;
                case Gips7Classes.RegenwasserbehandlungDO:
                    // The shared rainwater setup leaves block Regenwasserbehandlung on the
                    // unsuffixed layer. The block is then set to Mulde through the wrapper
                    // property: the same block the typed overload uses for Mulde, but without the
                    // _MULDE layer suffix.
                    SetStandardRegenwasserbehandlung(mainlayer);
                    this.BlockName = "Mulde";
                    break;
                case Gips7Classes.NotizDO:
                    // Notes always start in the open state here, without the done suffix.
                    SetStandardNotiz(mainlayer, false);
                    break;
                // Any other type leaves the configuration unchanged.
                default:
                    break;
            }
        }

        /// <summary>
        /// Manholes take a layer that depends on the sewer type; the other types ignore kanalart.
        /// SpeicherschachtDO, VersickerungselementDO, IsyAnschlusspunktDO and
        /// RegenwasserbehandlungDO have no case here, so this overload leaves them unchanged.
        /// </summary>
        public override void SetStandard(MapObjectConfigManager konfigMan, Gips7Classes objekttyp, EKanalart kanalart)
        {
            switch (objekttyp)
            {
                case Gips7Classes.SchachtDO:
                    SetStandardForDO(objekttyp, konfigMan.MainLayer(objekttyp, kanalart));
                    break;

                case Gips7Classes.Gp_DHAL:
                case Gips7Classes.AuslassDO:
                    SetStandardForDO(objekttyp, konfigMan.MainLayer(objekttyp));
                    break;
                case Gips7Classes.RegenschreiberDO:
                case Gips7Classes.BauwerkDO:
                    SetSmallStandardForDO(objekttyp, konfigMan.MainLayer(objekttyp), 1, -1);
                    break;

                case Gips7Classes.EinzeleinleiterDO:
                    SetStandardEinzeleinleiter(konfigMan.MainLayer(objekttyp));
                    break;
                case Gips7Classes.AussengebietDO:
                    SetStandardAussengebiet(konfigMan.MainLayer(objekttyp));
                    break;
                case Gips7Classes.NotizDO:
                    SetStandardNotiz(konfigMan.MainLayer(objekttyp), false);
                    break;
            }
        }

        /// <summary>
        /// Returns a new dictionary of the three content types name, label1 and label2 with their
        /// resource captions. Neither T nor objekttyp affects the result, so every type gets the
        /// same three entries.
        /// </summary>
        public static Dictionary<string, string> GetContentTabDict<T>(Gips7Classes objekttyp) where T : BaseEntity
        {

            return new Dictionary<string, string>
                    // Fuer alle Typen
                    {
                        {
                            "name", Resources.GPL_name
                        },
                        {
                            "label1", Resources.GPL_label1
                        },
                        {
                            "label2", Resources.GPL_label2
                        }
                    };
        }

        /// <summary>
        /// Lists the content keys a label may show for objekttyp, mapped to captions from
        /// Resources. A null or empty contentType returns null; any other value gives the same
        /// result, as contentType is not read further. A new dictionary is built on each call.
        /// </summary>
        public static Dictionary<string, string> GetContentDict<T>(Gips7Classes objekttyp, string contentType) where T : BaseEntity
        {
            Dictionary<string, string> contentDict = null;
            if (string.IsNullOrEmpty(contentType))
            { return (null); }

            contentDict = new Dictionary<string, string>
                        // Fuer alle Typen
                        {
                            {
                                "name", Resources.GP_name
                            }
                        };
            // Every type gets name, and every type but NotizDO gets kommentar; notes carry text1
            // and text2 in their case below.
            if (objekttyp != Gips7Classes.NotizDO)
            {
                contentDict.Add("kommentar", Resources.GP_kommentar);
            }
            // Types without a case here, such as BauwerkDO, VersickerungselementDO,
            // EinzeleinleiterDO and AussengebietDO, end with just name and kommentar. Add throws
            // on a duplicate key, so a key added in a case must differ from those two.
            switch (objekttyp)
            {
                // SchachtDO has the fullest list: seventeen keys on top of the shared ones,
                // including hbs and pairs ending in 2 and 3. The setup routines above use only
                // keys ending in 2.
                case Gips7Classes.SchachtDO:
                    contentDict.Add("gelaendehoehe2", Resources.GP_gelaendehoehe2);
                    contentDict.Add("gelaendehoehe3", Resources.GP_gelaendehoehe3);
                    contentDict.Add("deckelhoehe2", Resources.GP_deckelhoehe2);
                    contentDict.Add("deckelhoehe3", Resources.GP_deckelhoehe3);
                    contentDict.Add("sohlhoehe2", Resources.GP_sohlhoehe2);
                    contentDict.Add("sohlhoehe3", Resources.GP_sohlhoehe3);
                    contentDict.Add("hbs", Resources.GP_einheitHBS);
                    contentDict.Add("schachttiefe2", Resources.GP_tiefe2);
                    contentDict.Add("schachttiefe3", Resources.GP_tiefe3);
                    contentDict.Add("durchmesser", Resources.GP_durchmesser);
                    contentDict.Add("druckdichterdeckel", Resources.GP_druckdichterdeckel);
                    contentDict.Add("pstatus", Resources.GP_pstatus);
                    contentDict.Add("ueberstauflaeche", Resources.GP_ueberstauflaeche);
                    contentDict.Add("zt1", Resources.GP_zt1);
                    contentDict.Add("zt2", Resources.GP_zt2);
                    contentDict.Add("htgs2", Resources.GP_Haltungsohlen2n);
                    contentDict.Add("htgs3", Resources.GP_Haltungsohlen3n);
                    break;
                // Outlets add auslasstyp and aussenwasserstand, but have no deckelhoehe keys.
                case Gips7Classes.AuslassDO:

                    contentDict.Add("gelaendehoehe2", Resources.GP_gelaendehoehe2);
                    contentDict.Add("gelaendehoehe3", Resources.GP_gelaendehoehe3);
                    contentDict.Add("sohlhoehe2", Resources.GP_sohlhoehe2);
                    contentDict.Add("sohlhoehe3", Resources.GP_sohlhoehe3);
                    contentDict.Add("hbs", Resources.GP_einheitHBS);
                    contentDict.Add("schachttiefe2", Resources.GP_tiefe2);
                    contentDict.Add("schachttiefe3", Resources.GP_tiefe3);
                    contentDict.Add("auslasstyp", Resources.GP_auslasstyp);
                    contentDict.Add("pstatus", Resources.GP_pstatus);
                    contentDict.Add("aussenwasserstand", Resources.GP_aussenwasserstand);
                    contentDict.Add("zt1", Resources.GP_zt1);
                    contentDict.Add("zt2", Resources.GP_zt2);
                    break;
                // Gp_DHAL and SpeicherschachtDO get identical lists, both including vmax.
                case Gips7Classes.Gp_DHAL:

                    contentDict.Add("gelaendehoehe2", Resources.GP_gelaendehoehe2);
                    contentDict.Add("gelaendehoehe3", Resources.GP_gelaendehoehe3);
                    contentDict.Add("sohlhoehe2", Resources.GP_sohlhoehe2);
                    contentDict.Add("sohlhoehe3", Resources.GP_sohlhoehe3);
                    contentDict.Add("hbs", Resources.GP_einheitHBS);
                    contentDict.Add("schachttiefe2", Resources.GP_tiefe2);
                    contentDict.Add("schachttiefe3", Resources.GP_tiefe3);
                    contentDict.Add("pstatus", Resources.GP_pstatus);
                    contentDict.Add("vmax", Resources.GP_SpeicherschachtVolumen);
                    contentDict.Add("ueberstauflaeche", Resources.GP_ueberstauflaeche);
                    contentDict.Add("zt1", Resources.GP_zt1);
                    contentDict.Add("zt2", Resources.GP_zt2);
                    break;
                case Gips7Classes.SpeicherschachtDO:

                    contentDict.Add("gelaendehoehe2", Resources.GP_gelaendehoehe2);
                    contentDict.Add("gelaendehoehe3", Resources.GP_gelaendehoehe3);
                    contentDict.Add("sohlhoehe2", Resources.GP_sohlhoehe2);
                    contentDict.Add("sohlhoehe3", Resources.GP_sohlhoehe3);
                    contentDict.Add("hbs", Resources.GP_einheitHBS);
                    contentDict.Add("schachttiefe2", Resources.GP_tiefe2);
                    contentDict.Add("schachttiefe3", Resources.GP_tiefe3);
                    contentDict.Add("pstatus", Resources.GP_pstatus);
                    contentDict.Add("vmax", Resources.GP_SpeicherschachtVolumen);
                    contentDict.Add("ueberstauflaeche", Resources.GP_ueberstauflaeche);
                    contentDict.Add("zt1", Resources.GP_zt1);
                    contentDict.Add("zt2", Resources.GP_zt2);
                    break;
                // Rain gauges get the gelaendehoehe pair, hbs and station.
                case Gips7Classes.RegenschreiberDO:

                    contentDict.Add("gelaendehoehe2", Resources.GP_gelaendehoehe2);
                    contentDict.Add("gelaendehoehe3", Resources.GP_gelaendehoehe3);
                    contentDict.Add("hbs", Resources.GP_einheitHBS);
                    contentDict.Add("station", Resources.GP_station);
                    break;
                // hoehe2 is the key that SetStandardAnschlusspunkt puts on its second label.
                case Gips7Classes.IsyAnschlusspunktDO:
                    contentDict.Add("hoehe2", Resources.GP_hoehe);
                    contentDict.Add("kname", Resources.GP_kname);
                    contentDict.Add("hbs", Resources.GP_einheitHBS);
                    break;
                // RegenwasserbehandlungDO lists sixteen keys, with no gelaendehoehe or sohlhoehe
                // entries.
                case Gips7Classes.RegenwasserbehandlungDO:
                    contentDict.Add("pstatus", Resources.GP_pstatus);
                    contentDict.Add("halt", Resources.GP_RWB_halt);
                    contentDict.Add("vmulde", Resources.GP_RWB_vmulde);
                    contentDict.Add("vrigole", Resources.GP_RWB_vrigole);
                    contentDict.Add("druers", Resources.GP_RWB_SohlhoeheRigole);
                    contentDict.Add("drosl", Resources.GP_RWB_drosl);
                    contentDict.Add("vvers", Resources.GP_RWB_vvers);
                    contentDict.Add("vdrosab", Resources.GP_RWB_vdrosab);
                    contentDict.Add("vret", Resources.GP_RWB_VRetentionsdach);
                    contentDict.Add("vf", Resources.GP_RWB_Verdunstungsfaktor);
                    contentDict.Add("elt", Resources.GP_RWB_Entleerung);
                    contentDict.Add("ezm", Resources.GP_RWB_EntleerungZeitmuster);
                    contentDict.Add("ebr", Resources.GP_RWB_EntleerungBeiRegen);
                    contentDict.Add("ed", Resources.GP_RWB_EntleerungDirekt);
                    contentDict.Add("eae", Resources.GP_RWB_Einwohner);
                    contentDict.Add("wv", Resources.GP_RWB_Wasserverbrauch);
                    break;
                case Gips7Classes.NotizDO:
                    // Numbered keys share one resource caption with " 1" or " 2" appended, so
                    // bearb1 and bearb2 differ only by that suffix.
                    contentDict.Add("bearb1", Resources.GP_bearb + " 1");
                    contentDict.Add("bearb2", Resources.GP_bearb+ " 2");
                    contentDict.Add("text1", Resources.GP_kom + " 1");
                    contentDict.Add("text2", Resources.GP_kom + " 2");
                    contentDict.Add("el", Resources.GP_el);
                    contentDict.Add("eltyp", Resources.GP_eltyp);
                    contentDict.Add("erl", Resources.GP_erl);
                    contentDict.Add("typ", Resources.GP_NotizTyp);
                    contentDict.Add("datum1", Resources.GP_DatumKommentar + " 1");
                    contentDict.Add("datum2", Resources.GP_DatumKommentar + " 2");
                    break;
            }
            return (contentDict);
        }

    }
}

/*
 * Holds the stored drawing settings for a point object: a point, circle or block symbol, its label
 * options, angle and two layer names. Setters compare with the stored field, mark the object
 * modified and raise started, changed and finished notifications. Some setters also rerun a static
 * validation rule. The two layer-name properties keep a name string and a layer object in step.
 * Copy2Old snapshots the fields into the *Old fields, and CopyFromOld writes them back through the
 * setters. ExecuteDbCommand writes the stored values into a command's parameters, and Validate and
 * CheckReferences rerun the rules.
 */
namespace Evdania.Extran.Data.DataObjects
{
   using System;
   using System.Collections.Generic;
   using System.Linq;
   using System.ComponentModel;
   using System.Resources;
   using System.Data.Common;
   using Evdania.Business.Framework;
   using Evdania.Extran.Data.HECDataObjects;
   using Evdania.Extran.Database;
   using Gips.Interface;


   /// <exclude/>
   [Serializable]
   [Description("")]
   [DBModel("GipsPointConfiguration", true)]
   public class GipsPointConfigurationDO : GipsObjectConfigurationDO, IGipsPointConfiguration
   {
      #region old variables

      /// <exclude />
      protected EGipsPointConfigurationType m_TypeOld;

      /// <exclude />
      protected string m_BlockName;
      /// <exclude />
      protected string m_BlockNameOld;


      /// <exclude />
      protected bool m_Fahne;
      /// <exclude />
      protected bool m_FahneOld;


      /// <exclude />
      protected double? m_FaktorDurchmesser;
      /// <exclude />
      protected double? m_FaktorDurchmesserOld;

      /// <exclude />
      protected bool m_Ausrichten;
      /// <exclude />
      protected bool m_AusrichtenOld;


      /// <exclude />
      protected bool m_KurzerName;
      /// <exclude />
      protected bool m_KurzerNameOld;


      /// <exclude />
      protected int? m_WinkelOld;


      /// <exclude />
      protected string m_LayerPolygon;
      /// <exclude />
      protected string m_LayerPolygonOld;

      /// <exclude />
      private GipsLayerDO m_LayerPolygonRef;


      /// <exclude />
      protected string m_LayerConnection;
      /// <exclude />
      protected string m_LayerConnectionOld;

      /// <exclude />
      private GipsLayerDO m_LayerConnectionRef;


      #endregion

      #region Properties

      /// <exclude/>
      public override int GetHelpId()
      {
         return 0;
      }


      /// <summary>
      /// Punkt, Kreis oder Block
      /// </summary>
      [DBModel("EGipsPointConfigurationType")]
      [Description("Punkt, Kreis oder Block")]
      [EvdaniaMetaDataAttribute("GipsPointConfigurationDO_Type", -1, false, true, false, false, false, -1, true)]
      public EGipsPointConfigurationType Type
      {
         // Defaults to Point; changing to Block makes BlockName mandatory, but this
         // setter does not re-run the block-name rule.
         get => m_Type;
         set
         {
            // The field is assigned before NotifyPropertyChangedStarted runs, so listeners of the
            // started event already see the new value. Assigning the current value raises nothing
            // and does not mark the object modified. The other value setters below follow this
            // same order.
            bool lChanged = false;
            if (value != m_Type)
            {
               this.SetModified();
               m_Type = value;
               lChanged = true;
            }
            if (lChanged)
               this.NotifyPropertyChangedStarted(nameof(Type));
            if (lChanged)
            {
               this.NotifyPropertyChanged(nameof(Type));
               this.NotifyPropertyChangedFinished(nameof(Type));
            }
         }
      }

      /// <summary>
      /// Name des Blocks, wenn er zur Darstellung verwendet wird
      /// </summary>
      [DBModel(60)]
      [Description("Name des Blocks, wenn er zur Darstellung verwendet wird")]
      [EvdaniaMetaDataAttribute("GipsPointConfigurationDO_BlockName", -1, true, true, false, false, false, 60, true)]
      public string BlockName
      {
         get => m_BlockName;
         set
         {
            bool lChanged = false;
            if (value != m_BlockName)
            {
               this.SetModified();
               m_BlockName = value;
               lChanged = true;
            }
            if (lChanged)
               this.NotifyPropertyChangedStarted(nameof(BlockName));
            // The rule is evaluated on every assignment, even when the name is unchanged. It also
            // depends on Type and listBlocknames, so reassigning the same name reruns the check
            // after either of those has changed.
            ruleGipsPointConfigurationBlockName.IsValid(this);
            if (lChanged)
            {
               this.NotifyPropertyChanged(nameof(BlockName));
               this.NotifyPropertyChangedFinished(nameof(BlockName));
            }
         }
      }


      [DBModel("bool")]
      [Description("")]
      [EvdaniaMetaDataAttribute("GipsPointConfigurationDO_Fahne", -1, false, true, false, false, false, -1, true)]
      public bool Fahne
      {
         get => m_Fahne;
         set
         {
            bool lChanged = false;
            if (value != m_Fahne)
            {
               this.SetModified();
               m_Fahne = value;
               lChanged = true;
            }
            if (lChanged)
               this.NotifyPropertyChangedStarted(nameof(Fahne));
            if (lChanged)
            {
               this.NotifyPropertyChanged(nameof(Fahne));
               this.NotifyPropertyChangedFinished(nameof(Fahne));
            }
         }
      }

      /// <summary>
      /// Skalierung bei Kreisdarstellung
      /// </summary>
      [DBModel("double")]
      [Description("Skalierung bei Kreisdarstellung")]
      [EvdaniaMetaDataAttribute("GipsPointConfigurationDO_FaktorDurchmesser", -1, true, true, false, false, false, -1, true)]
      public double? FaktorDurchmesser
      {
         get => m_FaktorDurchmesser;
         set
         {
            bool lChanged = false;
            // Nullable.Equals treats two nulls as equal and null against a number as different.
            // Clearing an already-null factor therefore raises no notifications, while going from
            // null to 1.0 counts as a change.
            if (!Nullable.Equals(value, m_FaktorDurchmesser))
            {
               this.SetModified();
               m_FaktorDurchmesser = value;
               lChanged = true;
            }
            if (lChanged)
               this.NotifyPropertyChangedStarted(nameof(FaktorDurchmesser));
            if (lChanged)
            {
               this.NotifyPropertyChanged(nameof(FaktorDurchmesser));
               this.NotifyPropertyChangedFinished(nameof(FaktorDurchmesser));
            }
         }
      }


      /// <summary>
      /// Beschriftung an anschließender Haltung ausrichten
      /// </summary>
      [DBModel("bool")]
      [Description("Beschriftung an anschließender Haltung ausrichten")]
      [EvdaniaMetaDataAttribute("GipsPointConfigurationDO_Ausrichten", -1, false, true, false, false, false, -1, true)]
      public bool Ausrichten
      {
         get => m_Ausrichten;
         set
         {
            bool lChanged = false;
            if (value != m_Ausrichten)
            {
               this.SetModified();
               m_Ausrichten = value;
               lChanged = true;
            }
            if (lChanged)
               this.NotifyPropertyChangedStarted(nameof(Ausrichten));
            if (lChanged)
            {
               this.NotifyPropertyChanged(nameof(Ausrichten));
               this.NotifyPropertyChangedFinished(nameof(Ausrichten));
            }
         }
      }


      /// <summary>
      /// Kurzen Namen als Objektbeschriftung verwenden
      /// </summary>
      [DBModel("bool")]
      [Description("Kurzen Namen als Objektbeschriftung verwenden")]
      [EvdaniaMetaDataAttribute("GipsPointConfigurationDO_KurzerName", -1, false, true, false, false, false, -1, true)]
      public bool KurzerName
      {
         get => m_KurzerName;
         set
         {
            bool lChanged = false;
            if (value != m_KurzerName)
            {
               this.SetModified();
               m_KurzerName = value;
               lChanged = true;
            }
            if (lChanged)
               this.NotifyPropertyChangedStarted(nameof(KurzerName));
            if (lChanged)
            {
               this.NotifyPropertyChanged(nameof(KurzerName));
               this.NotifyPropertyChangedFinished(nameof(KurzerName));
            }
         }
      }


      /// <summary>
      /// Stored as whole degrees. Angle is the radian view of the same field, and a new object
      /// starts at 0 through the initializer of m_Winkel.
      /// </summary>
      [DBModel("int")]
      [Description("")]
      [Unit("Grad", "°", "")]
      [EvdaniaMetaDataAttribute("GipsPointConfigurationDO_Winkel", -1, true, true, false, false, false, -1, true)]
      public int? Winkel
      {
         get => m_Winkel;
         set
         {
            bool lChanged = false;
            if (!Nullable.Equals(value, m_Winkel))
            {
               this.SetModified();
               m_Winkel = value;
               lChanged = true;
            }
            if (lChanged)
               this.NotifyPropertyChangedStarted(nameof(Winkel));
            // Reruns the angle rule even when the value is unchanged. The rule only warns, so an
            // out-of-range value is still stored.
            ruleGipsPointConfigurationWinkel.IsValid(this);
            if (lChanged)
            {
               this.NotifyPropertyChanged(nameof(Winkel));
               this.NotifyPropertyChangedFinished(nameof(Winkel));
            }
         }
      }


      [DBModel(255)]
      [Description("")]
      [EvdaniaMetaDataAttribute("GipsPointConfigurationDO_LayerPolygon", -1, false, true, false, false, true, 255, true)]
      public string LayerPolygon
      {
         get => m_LayerPolygon;
         set
         {
            bool lChanged = false;
            // When the system's TrimEnd setting is on, trailing whitespace is removed before the
            // comparison. Assigning "Layer1 " over a stored "Layer1" is then no change at all.
            if ((evdaniaSystem != null) && evdaniaSystem.TrimEnd && (value != null))
               value = value.TrimEnd();
            if (value != m_LayerPolygon)
            {
               this.SetModified();
               m_LayerPolygon = value;
               lChanged = true;
            }
            if (lChanged)
               this.NotifyPropertyChangedStarted(nameof(LayerPolygon));
            // SetReferenceName gets the reference field by ref together with the current name on
            // every assignment. For that reason LayerPolygonRef is notified alongside LayerPolygon
            // below.
            this.SetReferenceName(ref m_LayerPolygonRef, m_LayerPolygon);
            ruleGipsPointConfigurationLayerPolygonRef.IsValid(this);
            if (lChanged)
            {
               this.NotifyPropertyChanged(nameof(LayerPolygon));
               this.NotifyPropertyChanged(nameof(LayerPolygonRef));
               this.NotifyPropertyChangedFinished(nameof(LayerPolygon));
            }
         }
      }

      [DBModel("int?")]
      [Description("Referenz")]
      public GipsLayerDO LayerPolygonRef
      {
         get => m_LayerPolygonRef;
         set
         {
            // Change is judged by object identity, not by name. Passing a different layer object
            // that carries the same name still counts as a change.
            bool lChanged = !ReferenceEquals(value, m_LayerPolygonRef);
            if (lChanged)
               this.NotifyPropertyChangedStarted(nameof(LayerPolygonRef));
            // The name is captured before SetReference, which receives both the reference and the
            // name field by ref. If the name differs afterwards, LayerPolygon is notified as well,
            // so bound views of the name refresh.
            string lRefName = m_LayerPolygon;
            this.SetReference(ref m_LayerPolygonRef, ref m_LayerPolygon, value);
            ruleGipsPointConfigurationLayerPolygonRef.IsValid(this);
            if (lChanged)
            {
               // Unlike the value setters, SetModified runs only after SetReference and the rule,
               // and only when the object identity changed.
               this.SetModified();
               this.NotifyPropertyChanged(nameof(LayerPolygonRef));
               this.NotifyPropertyChangedFinished(nameof(LayerPolygonRef));
               if (lRefName != m_LayerPolygon)
                  this.NotifyPropertyChanged(nameof(LayerPolygon));
            }
         }
      }


      [DBModel(255)]
      [Description("")]
      [EvdaniaMetaDataAttribute("GipsPointConfigurationDO_LayerConnection", -1, false, true, false, false, true, 255, true)]
      public string LayerConnection
      {
         get => m_LayerConnection;
         set
         {
            bool lChanged = false;
            // Same trimming and name-to-reference handling as LayerPolygon, applied to the
            // connection layer fields and its own rule.
            if ((evdaniaSystem != null) && evdaniaSystem.TrimEnd && (value != null))
               value = value.TrimEnd();
            if (value != m_LayerConnection)
            {
               this.SetModified();
               m_LayerConnection = value;
               lChanged = true;
            }
            if (lChanged)
               this.NotifyPropertyChangedStarted(nameof(LayerConnection));
            this.SetReferenceName(ref m_LayerConnectionRef, m_LayerConnection);
            ruleGipsPointConfigurationLayerConnectionRef.IsValid(this);
            if (lChanged)
            {
               this.NotifyPropertyChanged(nameof(LayerConnection));
               this.NotifyPropertyChanged(nameof(LayerConnectionRef));
               this.NotifyPropertyChangedFinished(nameof(LayerConnection));
            }
         }
      }

      [DBModel("int?")]
      [Description("Referenz")]
      public GipsLayerDO LayerConnectionRef
      {
         get => m_LayerConnectionRef;
         set
         {
            // Same identity-based change check and name follow-up as LayerPolygonRef, for the
            // connection layer.
            bool lChanged = !ReferenceEquals(value, m_LayerConnectionRef);
            if (lChanged)
               this.NotifyPropertyChangedStarted(nameof(LayerConnectionRef));
            string lRefName = m_LayerConnection;
            this.SetReference(ref m_LayerConnectionRef, ref m_LayerConnection, value);
            ruleGipsPointConfigurationLayerConnectionRef.IsValid(this);
            if (lChanged)
            {
               this.SetModified();
               this.NotifyPropertyChanged(nameof(LayerConnectionRef));
               this.NotifyPropertyChangedFinished(nameof(LayerConnectionRef));
               if (lRefName != m_LayerConnection)
                  this.NotifyPropertyChanged(nameof(LayerConnection));
            }
         }
      }


      #endregion

      #region View(s)


      /// <exclude/>
      protected override bool ResultOutput => false;


      private void ExecuteDbCommandResult(DbCommand command)
      {
      }


      #endregion


      #region Model(s)


      /// <exclude/>
      protected override bool ModelOutput => true;


      /// <exclude/>
      protected override string ResultTable => "GipsPointConfiguration";


      private void ExecuteDbCommandStamm(DbCommand command)
      {
         command.Parameters["@Type"].Value = Type;
         command.Parameters["@BlockName"].Value = BlockName;
         command.Parameters["@Fahne"].Value = Fahne;
         command.Parameters["@FaktorDurchmesser"].Value = FaktorDurchmesser;
         command.Parameters["@Ausrichten"].Value = Ausrichten;
         command.Parameters["@KurzerName"].Value = KurzerName;
         command.Parameters["@Winkel"].Value = Winkel;
         command.Parameters["@LayerPolygon"].Value = LayerPolygon;
         // A layer reference is written as its Id, or as DBNull when no layer object is set. The
         // row can then hold a layer name in @LayerPolygon while @LayerPolygonRef is null.
         if (LayerPolygonRef != null) command.Parameters["@LayerPolygonRef"].Value = LayerPolygonRef.Id;
         else command.Parameters["@LayerPolygonRef"].Value = DBNull.Value;
         command.Parameters["@LayerConnection"].Value = LayerConnection;
         if (LayerConnectionRef != null) command.Parameters["@LayerConnectionRef"].Value = LayerConnectionRef.Id;
         else command.Parameters["@LayerConnectionRef"].Value = DBNull.Value;
         command.Parameters["@Objekttyp"].Value = Objekttyp;
         command.Parameters["@Layer"].Value = Layer;
         if (LayerRef != null) command.Parameters["@LayerRef"].Value = LayerRef.Id;
         else command.Parameters["@LayerRef"].Value = DBNull.Value;
         command.Parameters["@ColorIndex"].Value = ColorIndex;
         command.Parameters["@HasChanged"].Value = HasChanged;
         command.Parameters["@Name"].Value = Name;
         command.Parameters["@Id"].Value = Id;
         command.Parameters["@Kommentar"].Value = Kommentar;
         command.Parameters["@LastModified"].Value = EvdaniaDateTimeConverter.ToDbObject(command, LastModified);
         // IndexOf returns -1 when the command has no @Original_Id parameter, so the Id is copied
         // there only for commands that declare it.
         if (command.Parameters.IndexOf("@Original_Id") >= 0)
            command.Parameters["@Original_Id"].Value = Id;
         // Executed as a non-query; the affected-row count it returns is not checked here.
         command.ExecuteNonQuery();
      }


      /// <exclude/>
      protected override void Copy2Old()
      {
         // The snapshot is taken field by field without the setters, so it raises no
         // notifications, runs no rules and does not mark the object modified.
         m_TypeOld = m_Type;
         m_BlockNameOld = m_BlockName;
         m_FahneOld = m_Fahne;
         m_FaktorDurchmesserOld = m_FaktorDurchmesser;
         m_AusrichtenOld = m_Ausrichten;
         m_KurzerNameOld = m_KurzerName;
         m_WinkelOld = m_Winkel;
         m_LayerPolygonOld = m_LayerPolygon;
         m_LayerConnectionOld = m_LayerConnection;
         m_ObjekttypOld = m_Objekttyp;
         m_LayerOld = m_Layer;
         m_ColorIndexOld = m_ColorIndex;
         m_HasChangedOld = m_HasChanged;
         m_NameOld = m_Name;
         sq = sp;
      }


      /// <exclude/>
      protected override void CopyFromOld()
      {
         // Restores through the public setters, so every value that differs from the current one
         // marks the object modified, raises notifications and reruns its rule. Type comes before
         // BlockName, so the block-name rule run by the BlockName setter sees the restored type.
         // The layer names are restored as names, and their setters resolve the references again.
         Type = m_TypeOld;
         BlockName = m_BlockNameOld;
         Fahne = m_FahneOld;
         FaktorDurchmesser = m_FaktorDurchmesserOld;
         Ausrichten = m_AusrichtenOld;
         KurzerName = m_KurzerNameOld;
         Winkel = m_WinkelOld;
         LayerPolygon = m_LayerPolygonOld;
         LayerConnection = m_LayerConnectionOld;
         Objekttyp = m_ObjekttypOld;
         Layer = m_LayerOld;
         ColorIndex = m_ColorIndexOld;
         HasChanged = m_HasChangedOld;
         Name = m_NameOld;
         Kommentar = sq;
      }


      /// <exclude/>
      protected override void ExecuteDbCommand<DBAttributeTyp>(DbCommand command)
      {
         // Only the ResultOutputAttribute type parameter takes the result path and returns early.
         // Any other attribute type falls through to writing the stored row.
         if (typeof(DBAttributeTyp) == typeof(ResultOutputAttribute))
         {
            ExecuteDbCommandResult(command);
            return;
         }

         ExecuteDbCommandStamm(command);
      }


      /// <exclude/>
      public override bool Validate()
      {
         // The non-short-circuit &= evaluates both rules even after the base validation or an
         // earlier rule has failed. The result is true only when all three pass.
         bool lValid = base.Validate();
         lValid &= ruleGipsPointConfigurationBlockName.IsValid(this);
         lValid &= ruleGipsPointConfigurationWinkel.IsValid(this);
         return lValid;
      }

      /// <exclude/>
      public override void CheckReferences()
      {
         // After the base checks, both layer references are brought in line with their stored
         // names and their rules are rerun. The fields are used directly, so no notification or
         // modification flag is raised.
         base.CheckReferences();
         this.SetReferenceName(ref m_LayerPolygonRef, m_LayerPolygon);
         ruleGipsPointConfigurationLayerPolygonRef.IsValid(this);
         this.SetReferenceName(ref m_LayerConnectionRef, m_LayerConnection);
         ruleGipsPointConfigurationLayerConnectionRef.IsValid(this);
      }

      /// <summary>
      /// Shared by all instances. While it is null, CheckBlockname accepts any name.
      /// </summary>
      public static List<string> listBlocknames;
      private bool CheckBlockname()
      {
         // The list check only applies when a list has been loaded, a name is set and the type is
         // Block. With a null list any non-empty name is accepted, and an empty name is left
         // to the condition in the rule.
         if ((listBlocknames != null) && !string.IsNullOrEmpty(BlockName) && (Type == EGipsPointConfigurationType.Block))
         {
            // List<string>.Contains uses the default string equality, which is ordinal and
            // case-sensitive. "Schacht" therefore does not match a listed "schacht".
            if (listBlocknames.Contains(BlockName))
               return true;
            return false;
         }

         return true;
      }

      public override void Delete()
      {
         // The base delete runs first. CheckReferences then resolves LayerPolygonRef from the
         // current name, so DeleteLayer is given the layer object matching the stored polygon
         // layer name.
         base.Delete();
         this.CheckReferences();
         DeleteLayer(evdaniaSystem, LayerPolygonRef);
      }

      #endregion

      #region IGipsPointConfiguration Member

      [Description("")]
      [EvdaniaMetaDataAttribute("GipsPointConfigurationDO_PointObjekttyp", -1, false, true, false, false, false, -1, true)]
      public EPointConfigObjekttyp PointObjekttyp
      {
         get
         {
            // Maps the inherited Objekttyp to the point-specific enum. When the mapping yields
            // null, the getter falls back to Generic rather than failing.
            EPointConfigObjekttyp? lResult = Objekttyp.ToPointConfigObjekttyp();
            if (lResult != null)
               return (EPointConfigObjekttyp)lResult;
            return EPointConfigObjekttyp.Generic;
         }
         set
         {
            bool lChanged = false;
            // When the mapping yields null, or the same value as the current Objekttyp, nothing is
            // assigned and no PointObjekttyp notification is raised. Otherwise the assignment goes
            // through the Objekttyp setter.
            var lObjekttyp = value.ToGips7Classes();
            if ((lObjekttyp != null) && (lObjekttyp != Objekttyp))
            {
               Objekttyp = (Gips7Classes)lObjekttyp;
               lChanged = true;
            }
            if (lChanged)
               NotifyPropertyChanged("PointObjekttyp");
         }
      }

      /// <exclude/>
      protected EGipsPointConfigurationType m_Type = EGipsPointConfigurationType.Point;

      /// <exclude/>
      protected int? m_Winkel = 0;

      public double? Angle
      {
         // Converts whole degrees to radians, and null stays null. A Winkel of 90 reads as π/2,
         // about 1.5708.
         get => m_Winkel == null ? null : Math.PI / 180 * m_Winkel;
         // Rounds to whole degrees and assigns through the Winkel setter, so the angle rule and
         // notifications run. Setting 1.0 stores 57, because 57.2958 rounds down, and reading back
         // gives about 0.99484, so the round trip is not exact.
         set => Winkel = value == null ? null : (int)Math.Round((double)value * 180 / Math.PI);
      }

      public double FaktorDurchmesserEff
      {
         // Scales the scale's base circle diameter by the stored factor, and a null factor acts as
         // 1. If Kreisdurchmesser were 0.5, a factor of 2.0 would give 1.0, and a null factor
         // would give 0.5.
         get => m_FaktorDurchmesser != null ? m_FaktorDurchmesser.Value * GipsMassstab.Kreisdurchmesser : GipsMassstab.Kreisdurchmesser;
      }

      /// <summary>
      /// Der Kreisdurchmesser und die Textgröße sind im Block als Text angegeben
      /// </summary>
      public double FaktorBlockEff
      {
         // Uses no instance field; the value comes only from GipsMassstab.Block, so it is the same
         // for every configuration.
         get => GipsMassstab.Block;
      }

      /// <exclude/>
      public bool WinkelChanged
      { get; set; }

      /// <exclude/>
      protected override void InternalPropertyChanged(string property)
      {
         // The base handling runs first. Then a property name of exactly "Winkel" sets
         // WinkelChanged, and any other name leaves the flag as it is.
         base.InternalPropertyChanged(property);
         if (property == "Winkel")
            WinkelChanged = true;
      }

      #endregion

      #region Checkings


      /// <summary>
      /// rule checks LenLength=60
      /// </summary>
      /// <exclude />
      public static ValidationRule<GipsPointConfigurationDO> ruleGipsPointConfigurationBlockName = new ValidationRule<GipsPointConfigurationDO>(
      entity => ruleGipsPointConfigurationBlockName.Validate(entity, entity.BlockName),
      new CheckElement[]
      {
         new CheckCondition<GipsPointConfigurationDO>()
         {
            // A block name is only required when the type is Block. For every other type the
            // condition passes, even when BlockName is null or empty.
            Condition = Me => (Me.Type != EGipsPointConfigurationType.Block) || (Me.Type == EGipsPointConfigurationType.Block) && (!string.IsNullOrEmpty(Me.BlockName)) && Me.CheckBlockname(),
            Message = GetResourceString("GipsPointConfigurationDO_BlockName_ConditionValidator1"),
            Typ = Evdania.Basestructures.Enums.ValidationType.Error,
         },
         new CheckLength()
         {
            Laenge = 60,
            Typ = Evdania.Basestructures.Enums.ValidationType.Error,
         },
      },
      "ruleGipsPointConfigurationBlockName".GetHashCode(),
      nameof(GipsPointConfigurationDO.BlockName));


      /// <summary>
      /// rule checks IncludeBoundaries=False
      /// rule checks Lower=-365: Wert in Grad
      /// rule checks Upper=365: Wert in Grad
      /// </summary>
      /// <category>Gips</category>
      /// <exclude />
      public static ValidationRule<GipsPointConfigurationDO> ruleGipsPointConfigurationWinkel = new ValidationRule<GipsPointConfigurationDO>(
      entity => ruleGipsPointConfigurationWinkel.Validate(entity, entity.Winkel),
      new CheckElement[]
      {
         new CheckInt()
         {
            // The boundaries are excluded, so -365 and 365 themselves warn while -364 through 364
            // pass. The range is wider than a full turn: 360 passes and 370 warns. A failure is
            // only a Warning in the Gips category.
            Lower = -365,
            Upper = 365,
            IncludeBoundaries = false,
            Typ = Evdania.Basestructures.Enums.ValidationType.Warning,
            Category = "Gips",
         },
      },
      "ruleGipsPointConfigurationWinkel".GetHashCode(),
      nameof(GipsPointConfigurationDO.Winkel));


      /// <summary>
      /// rule checks Optional=True
      /// </summary>
      /// <category>Gips</category>
      /// <exclude />
      public static ValidationRule<GipsPointConfigurationDO> ruleGipsPointConfigurationLayerPolygonRef = new ValidationRule<GipsPointConfigurationDO>(
      entity => ruleGipsPointConfigurationLayerPolygonRef.Validate(entity, entity.m_LayerPolygonRef),
      new CheckElement[]
      {
         new CheckReference()
         {
            // Validates the reference field directly rather than the LayerPolygonRef property,
            // tied to the LayerPolygon name. An unresolved layer is reported only at Information
            // level, and the check is optional.
            Reference = "LayerPolygon",
            Typ = Evdania.Basestructures.Enums.ValidationType.Information,
            Optional = true,
            Category = "Gips",
            ErrorNumber = "", // nonsense in Gips to display error number again
         },
      },
      "ruleGipsPointConfigurationLayerPolygonRef".GetHashCode(),
      nameof(GipsPointConfigurationDO.LayerPolygon));


      /// <summary>
      /// rule checks Optional=True
      /// </summary>
      /// <category>Gips</category>
      /// <exclude />
      public static ValidationRule<GipsPointConfigurationDO> ruleGipsPointConfigurationLayerConnectionRef = new ValidationRule<GipsPointConfigurationDO>(
      entity => ruleGipsPointConfigurationLayerConnectionRef.Validate(entity, entity.m_LayerConnectionRef),
      new CheckElement[]
      {
         new CheckReference()
         {
            // Same optional, Information-level reference check as for the polygon layer, applied
            // to m_LayerConnectionRef and reported under LayerConnection.
            Reference = "LayerConnection",
            Typ = Evdania.Basestructures.Enums.ValidationType.Information,
            Optional = true,
            Category = "Gips",
            ErrorNumber = "", // nonsense in Gips to display error number again
         },
      },
      "ruleGipsPointConfigurationLayerConnectionRef".GetHashCode(),
      nameof(GipsPointConfigurationDO.LayerConnection));




      #endregion
   }
}

/*
 * Links one Bauwerk to one Kante, keeping each link both as a name string and as a resolved object
 * reference, alongside a category, a balance flag and a free info text. The type, planning status
 * and a summary text are derived on each read from the referenced Kante. The setters keep each
 * name/reference pair in step: setting a name re-resolves the reference through SetReferenceName,
 * and setting a reference writes the name back through SetReference. Both paths run the matching
 * validation rule and raise started/changed/finished notifications. Copy2Old and CopyFromOld
 * snapshot and restore the editable fields, and ExecuteDbCommand sends the values to a result or
 * master-data command depending on the attribute type.
 */
namespace Evdania.Extran.Data.DataObjects
{
   using System;
   using Database;
   using Simulation;
   using Business.Framework;
   using Basestructures;
   using Basestructures.Enums;
   using System.ComponentModel;

   [Serializable()]
   [Description("")]
   [ResultOutput("BauwerkKante", true)]
   [DBModel("BauwerkKante", true)]
   public class BauwerkKanteDO: EvdaniaObjektDO 
   {
      protected string m_Bauwerk;
      protected string m_BauwerkOld;
      private BauwerkDO m_BauwerkRef;
      /// <summary>
      /// The rule validates the resolved m_BauwerkRef rather than the name string, so a name that
      /// matches no Bauwerk is reported as a non-optional warning. The delegate reads the static
      /// field itself, which is already assigned by the time any entity is validated.
      /// </summary>
      public static ValidationRule<BauwerkKanteDO> ruleBauwerkKanteBauwerkRef = new ValidationRule<BauwerkKanteDO>(
       delegate(BauwerkKanteDO entity) { return ruleBauwerkKanteBauwerkRef.Validate(entity, entity.m_BauwerkRef); }, new CheckElement[] 
      {
    new CheckReference(){Reference="Bauwerk",Typ=ValidationType.Warning, Optional=false, Category="", ErrorNumber=""}
      }, "ruleBauwerkKanteBauwerkRef".GetHashCode(), "Bauwerk");



      public void SetName()
      {
         // Joins the ids of both references with "-". A missing reference concatenates as an empty
         // string, so Bauwerk id 7 with no Kante gives "7-". None of the setters call this.
         Name = (this.BauwerkRef != null ? BauwerkRef.Id.ToString() : null) + "-" + (this.KanteRef != null ? KanteRef.Id.ToString() : null);
      }


      protected string m_Kante;
      protected string m_KanteOld;
      private KanteDO m_KanteRef;
      /// <summary>
      /// Same pattern as the Bauwerk rule, applied to the resolved m_KanteRef.
      /// </summary>
      public static ValidationRule<BauwerkKanteDO> ruleBauwerkKanteKanteRef = new ValidationRule<BauwerkKanteDO>(
       delegate(BauwerkKanteDO entity) { return ruleBauwerkKanteKanteRef.Validate(entity, entity.m_KanteRef); }, new CheckElement[] 
      {
    new CheckReference(){Reference="Kante",Typ=ValidationType.Warning, Optional=false, Category="", ErrorNumber=""}
      }, "ruleBauwerkKanteKanteRef".GetHashCode(), "Kante");

      /// <summary>
      /// Each editable field has an Old twin that Copy2Old fills and CopyFromOld reads back.
      /// </summary>
      protected bool m_Bilanz;
      protected bool m_BilanzOld;
      protected EKategorieBauwerk m_Kategorie;
      protected EKategorieBauwerk m_KategorieOld;

      

      

      protected string m_Info;
      protected string m_InfoOld;

      /// <summary>
      /// Typ is derived here and has no stored field; it is the empty string while no Kante is
      /// resolved.
      /// </summary>
      private string CalcTyp()
      {
         if (m_KanteRef != null) return m_KanteRef.GetDisplayName();
         return String.Empty;
      }
      private EPlanungsstatus CalcPlanungsstatus()
      {
         // Without a resolved Kante the status falls back to Geplant.
         if (m_KanteRef != null) return m_KanteRef.Planungsstatus; 
         return EPlanungsstatus.Geplant;
      }

      /// <summary>
      /// Builds a one-line summary from the subtype of the referenced Kante. The is-checks run in
      /// order and the first match wins. No reference, or a subtype not listed here, yields the
      /// empty string.
      /// </summary>
      private string CalcInfoDisplay()
      {
          string info = string.Empty;
          if (m_KanteRef != null)
          {
              if (m_KanteRef is WehrDO)
              {
                  WehrDO wehr = m_KanteRef as WehrDO;
                  info = string.Format(Properties.Resources.InfoWehr,wehr.Schwellenhoehe, wehr.Schwellenlaenge);
              }
              else if (m_KanteRef is PumpeDO)
              {
                  PumpeDO pumpe = m_KanteRef as PumpeDO;
                  info = string.Format(Properties.Resources.InfoPumpe, pumpe.Typ.GetDisplayName(), pumpe.GetMaxLeistung());
              }
              else if (m_KanteRef is DrosselDO)
              {
                  DrosselDO drossel = m_KanteRef as DrosselDO;
                  info = string.Format(Properties.Resources.InfoDrossel, drossel.Typ.GetDisplayName(), drossel.TypWasserstandEnum.GetDisplayName());
              }
              else if (m_KanteRef is GrundSeitenauslassDO)
              {
                  GrundSeitenauslassDO gsauslass = m_KanteRef as GrundSeitenauslassDO;
                  info = string.Format(Properties.Resources.infoGSAuslass, gsauslass.ProfiltypGS.GetDisplayName(), gsauslass.Geometrie1MM);
              }
              else if (m_KanteRef is SchieberDO)
              {
                  SchieberDO schieber = m_KanteRef as SchieberDO;
                  // A Kreis profile shows MaxOeffnungsweite times 1000, so 0.3 appears as 300, or
                  // 0 when unset. A Rechteck profile shows Geometrie2MM instead. Any other profile
                  // type leaves info empty.
                  if (schieber.ProfiltypSchieber == EProfiltypGS.Kreis)
                  {
                      info = string.Format(Properties.Resources.InfoSchieber, schieber.ProfiltypSchieber.GetDisplayName(), schieber.MaxOeffnungsweite.HasValue ? schieber.MaxOeffnungsweite.Value * 1000 : 0);
                  }
                  if (schieber.ProfiltypSchieber == EProfiltypGS.Rechteck)
                  {
                      info = string.Format(Properties.Resources.InfoSchieber, schieber.ProfiltypSchieber.GetDisplayName(), schieber.Geometrie2MM);
                  }
                  
              }
              else if (m_KanteRef is QReglerDO)
              {
                  QReglerDO qregler = m_KanteRef as QReglerDO;
                  info = string.Format(Properties.Resources.InfoQRegler, qregler.Geometrie1MM, qregler.Maximum);
              }
              else if (m_KanteRef is HReglerDO)
              {
                  HReglerDO hregler = m_KanteRef as HReglerDO;
                  info = string.Format(Properties.Resources.InfoHRegler, hregler.Geometrie1MM, hregler.Maximum);
              }
              else if (m_KanteRef is RohrDO)
              {
                  RohrDO rohr = m_KanteRef as RohrDO;
                  info = string.Format(Properties.Resources.InfoHaltung, rohr.Profiltyp.GetDisplayName(), rohr.Geometrie1MM);
              }
          }
          return info;
      }

      public override string MergeName
      {
         get
         {
            // Uses the name strings, not the references, so "B1" and "K5" give "B1 K5" even when
            // neither resolves.
            return string.Format("{0} {1}", Bauwerk, Kante);
         }
      }


      public override object ShowDialog()
      {
         // Opens the dialog for the referenced Kante, not for this object. Returns null when no
         // dialog function is registered or no Kante is resolved.
         if (evdaniaSystem.ShowObjectDialogFunction != null && KanteRef != null)
         {
            var result = evdaniaSystem.ShowObjectDialogFunction(KanteRef);
            return result;
         }
         return null;
      }

     public override void SetDeleted()
     {
       base.SetDeleted();
       // After the base deletion the owning Bauwerk is asked to update its geometry; the
       // null-conditional call skips this when no Bauwerk is resolved.
       BauwerkRef?.UpdateGeometry();
     }

      protected override bool ValidateName()
      {
         // Any name is accepted, including the "7-" form that SetName can produce.
         return true;
      }
      public override Int32 GetHelpId()
      {
         return 0;
      }

      public BauwerkKanteDO(): base()
      {
      }
      [ResultOutput(30), DBModel(30)]
      [Description("")]
      [EvdaniaMetaData("BauwerkKanteDO_Bauwerk", -1, false, true, false, false, true, 30, true)]
      public string Bauwerk
      {
         get { return m_Bauwerk; }
         set
         {
           bool changed = false;
           // When the system's TrimEnd option is on, trailing whitespace is removed before
           // comparing, so assigning "B1 " over "B1" counts as no change.
           if (evdaniaSystem != null && evdaniaSystem.TrimEnd && value != null) value = value.TrimEnd();
           if (value != m_Bauwerk)
           {
             this.SetModified();
             m_Bauwerk = value;
             changed = true;
           }
           if (changed) NotifyPropertyChangedStarted("Bauwerk");
           // Resolution and validation run even when the name is unchanged, so re-assigning the
           // same name refreshes a stale reference. Notifications fire only on a real change and
           // also cover BauwerkRef, because resolving may have replaced it.
           SetReferenceName(ref m_BauwerkRef, m_Bauwerk);
           ruleBauwerkKanteBauwerkRef.IsValid(this);
           if (changed) 
           {
              NotifyPropertyChanged("Bauwerk");
              NotifyPropertyChanged("BauwerkRef");
              NotifyPropertyChangedFinished("Bauwerk");
           }
         }
      }
      [ResultOutput("int?"), DBModel("int?")]
      [Description("Referenz")]
      public BauwerkDO BauwerkRef
      {
         get { return m_BauwerkRef; }
         set
         {
           // Changes are detected by reference identity. The old name is captured before
           // SetReference rewrites m_Bauwerk, so Bauwerk is notified only if the name string
           // actually differs.
           bool changed = (value != m_BauwerkRef);
           if (changed) NotifyPropertyChangedStarted("BauwerkRef");
           var oldvalue = m_Bauwerk;
           SetReference(ref m_BauwerkRef, ref m_Bauwerk, value);
           ruleBauwerkKanteBauwerkRef.IsValid(this);
           if (changed) 
           {
              SetModified();
              NotifyPropertyChanged("BauwerkRef");
              NotifyPropertyChangedFinished("BauwerkRef");
              if (oldvalue != m_Bauwerk) NotifyPropertyChanged("Bauwerk");
           }
         }
      }
      [ResultOutput(30), DBModel(30)]
      [Description("")]
      [EvdaniaMetaData("BauwerkKanteDO_Kante", -1, false, true, true, false, true, 30, true)]
      public string Kante
      {
         get { return m_Kante; }
         set
         {
           bool changed = false;
           // Same trimming, resolution and notification sequence as the Bauwerk setter, applied to
           // the Kante pair.
           if (evdaniaSystem != null && evdaniaSystem.TrimEnd && value != null) value = value.TrimEnd();
           if (value != m_Kante)
           {
             this.SetModified();
             m_Kante = value;
             changed = true;
           }
           if (changed) NotifyPropertyChangedStarted("Kante");
           SetReferenceName(ref m_KanteRef, m_Kante);
           ruleBauwerkKanteKanteRef.IsValid(this);
           if (changed) 
           {
              NotifyPropertyChanged("Kante");
              NotifyPropertyChanged("KanteRef");
              NotifyPropertyChangedFinished("Kante");
           }
         }
      }
      [ResultOutput("int?"), DBModel("int?")]
      [Description("Referenz")]
      public KanteDO KanteRef
      {
         get { return m_KanteRef; }
         set
         {
           // Mirrors BauwerkRef: the Kante name is compared before and after SetReference to
           // decide whether to notify Kante.
           bool changed = (value != m_KanteRef);
           if (changed) NotifyPropertyChangedStarted("KanteRef");
           var oldvalue = m_Kante;
           SetReference(ref m_KanteRef, ref m_Kante, value);
           ruleBauwerkKanteKanteRef.IsValid(this);
           if (changed) 
           {
              SetModified();
              NotifyPropertyChanged("KanteRef");
              NotifyPropertyChangedFinished("KanteRef");
              if (oldvalue != m_Kante) NotifyPropertyChanged("Kante");
           }
         }
      }
      [ResultOutput("bool"), DBModel("bool")]
      [Description("")]
      [EvdaniaMetaData("BauwerkKanteDO_Bilanz", -1, false, true, false, false, false, -1, true)]
      public bool Bilanz
      {
         get { return m_Bilanz; }
         set
         {
           bool changed = false;
           // Plain stored value: SetModified and the notifications run only when the value
           // differs.
           if (value != m_Bilanz)
           {
             this.SetModified();
             m_Bilanz = value;
             changed = true;
           }
           if (changed) NotifyPropertyChangedStarted("Bilanz");
           if (changed) 
           {
              NotifyPropertyChanged("Bilanz");
              NotifyPropertyChangedFinished("Bilanz");
           }
         }
      }
      [ResultOutput("EKategorieBauwerk"), DBModel("EKategorieBauwerk")]
      [Description("")]
      [EvdaniaMetaData("BauwerkKanteDO_Kategorie", -1, false, true, false, false, false, -1, true)]
      public EKategorieBauwerk Kategorie
      {
         get { return m_Kategorie; }
         set
         {
           bool changed = false;
           // The ZuDrosAnlage alias below routes through this setter, so changes made through it
           // are announced as "Kategorie".
           if (value != m_Kategorie)
           {
             this.SetModified();
             m_Kategorie = value;
             changed = true;
           }
           if (changed) NotifyPropertyChangedStarted("Kategorie");
           if (changed) 
           {
              NotifyPropertyChanged("Kategorie");
              NotifyPropertyChangedFinished("Kategorie");
           }
         }
      }
      /// <summary>Die Kategorie unter dem Namen, den 064 verwendet (Zulauf, Drosselabfluss, Überläufe der Anlage).</summary>
      [Browsable(false)]
      public EKategorieBauwerk ZuDrosAnlage
      {
         get { return Kategorie; }
         set { Kategorie = value; }
      }
      [ResultOutput("string"), DBModel("string")]
      [Description("")]
      [EvdaniaMetaData("BauwerkKanteDO_Typ", -1, false, true, false, true, false, -1, false)]
      public string Typ
      {
         // There is no setter, and the value is recomputed from KanteRef on every read, so it can
         // change without this object raising a notification.
         get { return CalcTyp(); }
      }
      [ResultOutput("EPlanungsstatus"), DBModel("EPlanungsstatus")]
      [Description("")]
      [EvdaniaMetaData("BauwerkKanteDO_Planungsstatus", -1, false, true, false, true, false, -1, false)]
      public EPlanungsstatus Planungsstatus
      {
         // Like Typ, this reads through to the referenced Kante and is written to the database as
         // whatever value it has at write time.
         get { return CalcPlanungsstatus(); }
      }
      [ResultOutput(250), DBModel(250)]
      [Description("")]
      [EvdaniaMetaData("BauwerkKanteDO_Info", -1, false, false, true, false, false, 250, false)]
      public string Info
      {
         // Info is stored and persisted, while InfoDisplay below is computed and carries no
         // DBModel or ResultOutput attribute.
         get { return m_Info; }
         set
         {
           bool changed = false;
           if (value != m_Info)
           {
             this.SetModified();
             m_Info = value;
             changed = true;
           }
           if (changed) NotifyPropertyChangedStarted("Info");
           if (changed) 
           {
              NotifyPropertyChanged("Info");
              NotifyPropertyChangedFinished("Info");
           }
         }
      }
      
      
      [Description("")]
      [EvdaniaMetaData("BauwerkKanteDO_InfoDisplay", -1, false, true, true, true, false, 250, false)]
      public string InfoDisplay
      {
         // Recomputed from the current Kante subtype on every read; it never uses the stored Info
         // text.
         get { return CalcInfoDisplay(); }
      }
      protected override Boolean ResultOutput => true;
      protected override String ResultTable => "BauwerkKante";
      /// <summary>
      /// Re-resolves both references from their stored names and revalidates them, for example once
      /// the referenced objects exist after loading.
      /// </summary>
      public override void CheckReferences()
      {
        base.CheckReferences();
        SetReferenceName(ref m_BauwerkRef, m_Bauwerk);
        ruleBauwerkKanteBauwerkRef.IsValid(this);
        SetReferenceName(ref m_KanteRef, m_Kante);
        ruleBauwerkKanteKanteRef.IsValid(this);
      }
      private void ExecuteDbCommandResult(System.Data.Common.DbCommand command)
      {
         // Unresolved references are written as DBNull, while the name strings are written as they
         // stand.
         command.Parameters["@Bauwerk"].Value = Bauwerk;
         if (BauwerkRef != null) command.Parameters["@BauwerkRef"].Value = BauwerkRef.Id;
         else command.Parameters["@BauwerkRef"].Value = DBNull.Value;
         command.Parameters["@Kante"].Value = Kante;
         if (KanteRef != null) command.Parameters["@KanteRef"].Value = KanteRef.Id;
         else command.Parameters["@KanteRef"].Value = DBNull.Value;
         command.Parameters["@Bilanz"].Value = Bilanz;
         command.Parameters["@Kategorie"].Value = Kategorie;
         // Typ and Planungsstatus are evaluated here through their getters, so the stored values
         // reflect KanteRef at the moment of writing.
         command.Parameters["@Typ"].Value = Typ;
         command.Parameters["@Planungsstatus"].Value = Planungsstatus;
         command.Parameters["@Info"].Value = Info;
         command.Parameters["@Name"].Value = Name;
         command.Parameters["@Id"].Value = Id;
         command.Parameters["@Kommentar"].Value = Kommentar;
         command.Parameters["@LastModified"].Value = command.ToDbObject(LastModified);
         // @Original_Id is filled only when the command defines it, so commands without that
         // parameter still run.
         if (command.Parameters.IndexOf("@Original_Id") >= 0) command.Parameters["@Original_Id"].Value = Id;
         command.ExecuteNonQuery();
      }
      protected override Boolean ModelOutput => true;
      /// <summary>
      /// Fills the same parameter set as ExecuteDbCommandResult, in the same order.
      /// </summary>
      private void ExecuteDbCommandStamm(System.Data.Common.DbCommand command)
      {
         command.Parameters["@Bauwerk"].Value = Bauwerk;
         if (BauwerkRef != null) command.Parameters["@BauwerkRef"].Value = BauwerkRef.Id;
         else command.Parameters["@BauwerkRef"].Value = DBNull.Value;
         command.Parameters["@Kante"].Value = Kante;
         if (KanteRef != null) command.Parameters["@KanteRef"].Value = KanteRef.Id;
         else command.Parameters["@KanteRef"].Value = DBNull.Value;
         command.Parameters["@Bilanz"].Value = Bilanz;
         command.Parameters["@Kategorie"].Value = Kategorie;
         command.Parameters["@Typ"].Value = Typ;
         command.Parameters["@Planungsstatus"].Value = Planungsstatus;
         command.Parameters["@Info"].Value = Info;
         command.Parameters["@Name"].Value = Name;
         command.Parameters["@Id"].Value = Id;
         command.Parameters["@Kommentar"].Value = Kommentar;
         command.Parameters["@LastModified"].Value = command.ToDbObject(LastModified);
         if (command.Parameters.IndexOf("@Original_Id") >= 0) command.Parameters["@Original_Id"].Value = Id;
         command.ExecuteNonQuery();
      }
      /// <summary>
      /// Only stored fields are snapshotted. Typ, Planungsstatus and InfoDisplay are derived, and
      /// the references are rebuilt from the names on restore.
      /// </summary>
      protected override void Copy2Old()
      {
         m_BauwerkOld = m_Bauwerk;
         m_KanteOld = m_Kante;
         m_BilanzOld = m_Bilanz;
         m_KategorieOld = m_Kategorie;
         m_InfoOld = m_Info;
         m_NameOld = m_Name;
         oldKommentar = m_Kommentar;
      }
      protected override void CopyFromOld()
      {
         // Restores through the setters rather than the fields, so SetModified, reference
         // resolution, validation and notifications all run again for each property.
         this.Bauwerk = m_BauwerkOld;
         this.Kante = m_KanteOld;
         this.Bilanz = m_BilanzOld;
         this.Kategorie = m_KategorieOld;
         this.Info = m_InfoOld;
         this.Name = m_NameOld;
         this.Kommentar = oldKommentar;
      }
      protected override void ExecuteDbCommand<DBAttributeTyp>(System.Data.Common.DbCommand command)
      {
         // Any attribute type other than ResultOutputAttribute is routed to the master-data
         // writer.
         if (typeof(DBAttributeTyp) == typeof(ResultOutputAttribute)) ExecuteDbCommandResult(command); else ExecuteDbCommandStamm(command);
      }
   }
}

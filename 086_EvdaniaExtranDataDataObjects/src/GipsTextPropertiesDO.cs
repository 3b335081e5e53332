#if NETSTANDARD
using System;
using System.Linq;

using System.ComponentModel;
using Evdania.Basestructures.Enums;
using Evdania.Business.Framework;
using Evdania.Extran.Database;
using Gips.Interface;

namespace Evdania.Extran.Data.DataObjects
{
    ///<summary>Eigenschaften eines Text-Objekts</summary>
    [Serializable]
    [Description("Eigenschaften eines Text-Objekts")]
    [DBModelAttribute("GipsTextProperties", true)]
    public class GipsTextPropertiesDO : EvdaniaObjektDO, IGipsDataModelObject
    {
#region public method
  public override int GetHelpId()
  {
    return 0;
  }
#endregion public method

#region public property


#region public model property
        #region public model property Height

        [DBModelAttribute("double")]
        [Description("")]
        [EvdaniaMetaData("GipsTextPropertiesDO_Height", -1, false, true, false, false, false, -1, true)]
        public double Height
        {
            get
            {
                return m_Height;
            }
            set
            {
                bool changed = false;
                if (value != m_Height)
                {
                    SetModified();
                    m_Height = value;
                    changed = true;
                }

                if (changed)
                {
                    NotifyPropertyChangedStarted("Height");
                }

                
                if (changed)
                {
                    NotifyPropertyChanged("Height");
                    NotifyPropertyChangedFinished("Height");
                }
            }
        }
        #endregion public property Height
        #region public model property WidthFactor

        [DBModelAttribute("double")]
        [Description("")]
        [EvdaniaMetaData("GipsTextPropertiesDO_WidthFactor", -1, false, true, false, false, false, -1, true)]
        public double WidthFactor
        {
            get
            {
                return m_WidthFactor;
            }
            set
            {
                bool changed = false;
                if (value != m_WidthFactor)
                {
                    SetModified();
                    m_WidthFactor = value;
                    changed = true;
                }

                if (changed)
                {
                    NotifyPropertyChangedStarted("WidthFactor");
                }

                
                if (changed)
                {
                    NotifyPropertyChanged("WidthFactor");
                    NotifyPropertyChangedFinished("WidthFactor");
                }
            }
        }
        #endregion public property WidthFactor
        #region public model property TextStyle

        [DBModelAttribute("string")]
        [Description("Name des Textstils")]
        [EvdaniaMetaData("GipsTextPropertiesDO_TextStyle", -1, true, true, false, false, false, -1, true)]
        public string TextStyle
        {
            get
            {
                return m_TextStyle;
            }
            set
            {
                bool changed = false;
                if (value != m_TextStyle)
                {
                    SetModified();
                    m_TextStyle = value;
                    changed = true;
                }

                if (changed)
                {
                    NotifyPropertyChangedStarted("TextStyle");
                }

                
                if (changed)
                {
                    NotifyPropertyChanged("TextStyle");
                    NotifyPropertyChangedFinished("TextStyle");
                }
            }
        }
        #endregion public property TextStyle
        #region public model property LabelConfiguration

        [Description("Zugehörige Beschriftung")]
        [EvdaniaMetaData("GipsTextPropertiesDO_LabelConfiguration", -1, true, true, false, false, true, 30, true)]
        public string LabelConfiguration
        {
            get
            {
                return m_LabelConfiguration;
            }
            set
            {
                bool changed = false;
                if ((evdaniaSystem != null) && evdaniaSystem.TrimEnd && (value != null))
                {
                  value = value.TrimEnd(null);
                }
                if (value != m_LabelConfiguration)
                {
                    m_LabelConfiguration = value;
                    changed = true;
                }

                if (changed)
                {
                    NotifyPropertyChangedStarted("LabelConfiguration");
                }

                SetReferenceName(ref m_LabelConfigurationRef, m_LabelConfiguration);
                ruleGipsTextPropertiesLabelConfigurationRef.IsValid(this);
                
                
                if (changed)
                {
                    NotifyPropertyChanged("LabelConfiguration");
                    NotifyPropertyChanged("LabelConfigurationRef");
                    NotifyPropertyChangedFinished("LabelConfiguration");
                }
            }
        }

        [Description("Referenz")]
        public GipsLabelConfigurationDO LabelConfigurationRef
        {
          get
          {
            return m_LabelConfigurationRef;
          }
          set
          {
            bool changed = (value != m_LabelConfigurationRef);
            
            if (changed)
            {
              NotifyPropertyChangedStarted("LabelConfigurationRef");
            }
            
            string name = m_LabelConfiguration;
            SetReference(ref m_LabelConfigurationRef, ref m_LabelConfiguration, value);
            ruleGipsTextPropertiesLabelConfigurationRef.IsValid(this);

            if (changed)
            {
              NotifyPropertyChanged("LabelConfigurationRef");
              NotifyPropertyChangedFinished("LabelConfigurationRef");
              if (name != m_LabelConfiguration)
                NotifyPropertyChanged("LabelConfiguration");
            }
          }
        }
        #endregion public property LabelConfiguration
        #region public model property Attachment

        [DBModelAttribute("EGipsTextAttachment")]
        [Description("")]
        [EvdaniaMetaData("GipsTextPropertiesDO_Attachment", -1, false, true, false, false, false, -1, true)]
        public EGipsTextAttachment Attachment
        {
            get
            {
                return m_Attachment;
            }
            set
            {
                bool changed = false;
                if (value != m_Attachment)
                {
                    SetModified();
                    m_Attachment = value;
                    changed = true;
                }

                if (changed)
                {
                    NotifyPropertyChangedStarted("Attachment");
                }

                
                if (changed)
                {
                    NotifyPropertyChanged("Attachment");
                    NotifyPropertyChangedFinished("Attachment");
                }
            }
        }
        #endregion public property Attachment
#endregion public model property

#region from base class
#region from base class protected read-only property ResultOutput

    protected override bool ResultOutput
    {
      get
      {
        return false;
      }
    }
    private void ExecuteDbCommandResult(System.Data.Common.DbCommand command)
    {
    }
#endregion from base class protected read-only property ResultOutput
#region from base class protected read-only property ModelOutput

    protected override bool ModelOutput
    {
      get
      {
        return true;
      }
    }
#endregion from base class protected read-only property ModelOutput
#region from base class protected read-only property ResultTable

    protected override string ResultTable
    {
      get
      {
        return "GipsTextProperties";
      }
    }
#endregion from base class protected read-only property ResultTable
    private void ExecuteDbCommandStamm( System.Data.Common.DbCommand command )
    {
      command.Parameters["@Height"].Value = Height;
      command.Parameters["@WidthFactor"].Value = WidthFactor;
      command.Parameters["@TextStyle"].Value = TextStyle;
      command.Parameters["@Attachment"].Value = Attachment;
      command.Parameters["@Name"].Value = Name;

      command.Parameters["@Id"].Value = Id;
      command.Parameters["@Kommentar"].Value = Kommentar;
      command.Parameters["@LastModified"].Value = EvdaniaDateTimeConverter.ToDbObject(command, LastModified);
      if (command.Parameters.IndexOf("@Original_Id") >= 0)
        command.Parameters["@Original_Id"].Value = Id;

      command.ExecuteNonQuery();
    }
#region from base class protected method Copy2Old

    protected override void Copy2Old()
    {
      m_HeightOld = m_Height;
      m_WidthFactorOld = m_WidthFactor;
      m_TextStyleOld = m_TextStyle;
      m_AttachmentOld = m_Attachment;
      m_NameOld = m_Name;
      m_KommentarOld = m_Kommentar;
    }
#endregion from base class protected method Copy2Old
#region from base class protected method CopyFromOld

    protected override void CopyFromOld()
    {
      Height = m_HeightOld;
      WidthFactor = m_WidthFactorOld;
      TextStyle = m_TextStyleOld;
      Attachment = m_AttachmentOld;
      Name = m_NameOld;
      Kommentar = m_KommentarOld;
    }
#endregion from base class protected method CopyFromOld
#region from base class protected method ExecuteDbCommand

    protected override void ExecuteDbCommand<DBAttributeTyp>( System.Data.Common.DbCommand command )
    {
      if (typeof(DBAttributeTyp) == typeof(ResultOutputAttribute))
        ExecuteDbCommandResult(command);
      else
        ExecuteDbCommandStamm(command);
    }
#endregion from base class protected method ExecuteDbCommand
#region public override method CheckReferences

    public override void CheckReferences()
    {
      base.CheckReferences();
      SetReferenceName(ref m_LabelConfigurationRef, m_LabelConfiguration);
      ruleGipsTextPropertiesLabelConfigurationRef.IsValid(this);
    }
#endregion public override method CheckReferences
#endregion from base class

#endregion public property

#region constructor/destructor
    static GipsTextPropertiesDO()
    {
	    Func<GipsTextPropertiesDO, ValidateResult> validateLabelConfigurationRef = (entity) =>
			{
			   return ruleGipsTextPropertiesLabelConfigurationRef.Validate<GipsLabelConfigurationDO>
			     (entity, entity.m_LabelConfigurationRef);
			};
  	  ruleGipsTextPropertiesLabelConfigurationRef = new ValidationRule<GipsTextPropertiesDO>
				(validateLabelConfigurationRef, new CheckElement[] { 
          new CheckReference { Reference = "LabelConfiguration", Typ = ValidationType.Error, Optional = true,
             Category = "Gips", ErrorNumber = "" } },
            "ruleGipsTextPropertiesLabelConfigurationRef".GetHashCode(), "LabelConfiguration");
     }
    public GipsTextPropertiesDO()
    {
    }
#endregion constructor/destructor
#region private

    #region private member variable
    #region private member variable model RelationTable variable Height
    protected double m_Height;
    protected double m_HeightOld;
    #endregion private member variable Height
    #region private member variable model RelationTable variable WidthFactor
    protected double m_WidthFactor;
    protected double m_WidthFactorOld;
    #endregion private member variable WidthFactor
    #region private member variable model RelationTable variable TextStyle
    protected string m_TextStyle;
    protected string m_TextStyleOld;
    #endregion private member variable TextStyle
    #region protected member variable LabelConfiguration
    protected string m_LabelConfiguration;
    private GipsLabelConfigurationDO m_LabelConfigurationRef;
    public static ValidationRule<GipsTextPropertiesDO> ruleGipsTextPropertiesLabelConfigurationRef;
    #endregion protected member variable LabelConfiguration
    #region private member variable model RelationTable variable Attachment
    protected EGipsTextAttachment m_Attachment;
    protected EGipsTextAttachment m_AttachmentOld;
    #endregion private member variable Attachment

    #endregion private member variable
#endregion private
  }
}
#endif

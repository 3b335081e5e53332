/*
 * Holds one side of a rule clause: the object type, the attribute and the model object found by
 * name. ParseObjectType and ParseAttribute map tokens to the enums through ObjectParser and
 * AttributeParser and return true when the token is not recognised, which RuleClause.Parse turns
 * into an exception. ParseObject must come after ParseObjectType, because it picks the DO class to
 * search from ObjectType and takes the system from the RegelParser.
 */
namespace Evdania.Extran.Data.DataObjects.Regeln
{
  using System;
  using Evdania.Business.Framework;
  using Evdania.Extran.Data.DataObjects;
  using Evdania.Extran.Data.DataObjects.Properties;

  /// <summary>
  /// Reading rule objects
  /// </summary>
  public class RuleVariable
  {
    #region enumerations

    public enum RuleObject
    {
      /// <summary>
      /// ParseObjectType returns true exactly when GetObject yields this value.
      /// </summary>
      UNKNOWN_OBJ,
      NODE,
      LINK,
      PUMP,
      ORIFICE,
      WEIR,
      OUTLET,
      SIMULATION,
      QREGLER,
      HREGLER,
      SLIDE,
      CONDUIT,
      DRYWEATHER
    }

    public enum RuleAttrib
    {
      UNKNOWN_ATTRIB,
      DEPTH,
      HEAD,
      INFLOW,
      FLOW,
      VOLUME,
      STATUS,
      SETTING,
      TIME,
      DATE,
      CLOCKTIME,
      DAY,
      MONTH,
      TIMEOPEN,
      TIMECLOSED,
      DAYOFYEAR
    }

    #endregion

    /// <summary>
    /// Reads type of object. Returns true if type is wrong or none.
    /// </summary>
    public bool ParseObjectType(string objectToken)
    {
      this.ObjectType = ObjectParser.GetObject(objectToken);
      return this.ObjectType == RuleObject.UNKNOWN_OBJ;
    }

    /// <summary>
    /// Reads attribute of object. Retrurns true if attribute is wrong or none.
    /// </summary>
    public bool ParseAttribute(string token)
    {
      this.Attribute = AttributeParser.GetAttribute(token);
      return this.Attribute == RuleAttrib.UNKNOWN_ATTRIB;
    }

    /// <summary>
    /// Add DO object for named item in rule
    /// </summary>
    public void ParseObject(string token, RegelParser rule)
    {
      // rule must not be null; names are resolved against the system held by that parser.
      EvdaniaSystem system = rule.GetSystem();
      // Each object type searches one DO class; SIMULATION and DRYWEATHER have no named object and
      // set Object to null.
      switch (this.ObjectType)
      {
        case RuleObject.CONDUIT: 
          this.Object = system.GetByName<RohrDO>(token); 
          break;
        
        case RuleObject.LINK: 
          this.Object = system.GetByName<KanteDO>(token); 
          break;
        
        case RuleObject.SIMULATION:
        case RuleObject.DRYWEATHER: this.Object = null; 
          break;
        
        case RuleObject.HREGLER: this.Object = system.GetByName<HReglerDO>(token); 
          break;
        
        case RuleObject.QREGLER: this.Object = system.GetByName<QReglerDO>(token); 
          break;
        
        case RuleObject.WEIR: this.Object = system.GetByName<WehrDO>(token); 
          break;
        
        case RuleObject.PUMP: this.Object = system.GetByName<PumpeDO>(token); 
          break;
        
        case RuleObject.SLIDE: this.Object = system.GetByName<SchieberDO>(token); 
          break;
        
        case RuleObject.NODE: this.Object = system.GetByName<KnotenStrasseDO>(token); 
          break;
        
        case RuleObject.OUTLET: this.Object = system.GetByName<DrosselDO>(token); 
          break;
        
        case RuleObject.ORIFICE: this.Object = system.GetByName<GrundSeitenauslassDO>(token); 
          break;
      }

      // If the lookup found nothing, or ObjectType has no case above, Object stays null (its
      // initial value for a new instance), and the name and type are reported.
      if ((this.ObjectType != RuleObject.SIMULATION) && (this.ObjectType != RuleObject.DRYWEATHER) && (this.Object == null))
      {
        throw new RuleException( string.Format(Resources.RegelMissingObject,token, this.ObjectType)); 
      }
    }

    #region public properties

    public RuleVariable()
    {
    }

    /// <summary>
    /// Type of object in rule
    /// </summary>
    public RuleObject ObjectType
    {
      get;
      private set;
    }

    private ModellObjektDO Object
    {
      get;
      set;
    }

    /// <summary>
    /// Type of attribute of object in rule
    /// </summary>
    public RuleAttrib Attribute
    {
      get;
      private set;
    }

    #endregion
  }
}

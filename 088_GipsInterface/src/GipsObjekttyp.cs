/*
 * Translates between Gips7Classes and the point, line and area configuration enums, and tells
 * which of those sets a class belongs to. Each translation is a switch over named members that
 * returns null for anything outside its set, so the Is tests are null checks on a translation. The
 * numeric overload of ToGips7Classes turns a stored class number into the enum after a range check
 * against NoOfClasses.
 */
using System;

namespace Gips.Interface
{
   public static class GipsObjekttyp
   {
       /// <summary>
       /// Literal counts: they stay 21 and 24 whatever members Gips7Classes gains, unlike
       /// NoOfClasses, which is 28 at present.
       /// </summary>
       public const Int16 NoOfClasses_75 = 21;
       public const Int16 NoOfClasses_76 = 24;

       /// <summary>
       /// Extension method, so it can be called as objekttyp.ToPointConfigObjekttyp(). Thirteen
       /// classes map to the member with the same name and value. Every other class, for example
       /// RohrDO (5), FlaecheDO (13), undefined or NoOfClasses, yields null, and IsPoint and IsNode
       /// test for that null.
       /// </summary>
       public static EPointConfigObjekttyp? ToPointConfigObjekttyp(this Gips7Classes objekttyp)
       {
           switch (objekttyp)
           {
               case Gips7Classes.KnotenDO:
                   return EPointConfigObjekttyp.KnotenDO;
               case Gips7Classes.SchachtDO:
                   return EPointConfigObjekttyp.SchachtDO;
               case Gips7Classes.SpeicherschachtDO:
                   return EPointConfigObjekttyp.SpeicherschachtDO;
               case Gips7Classes.AuslassDO:
                   return EPointConfigObjekttyp.AuslassDO;
               case Gips7Classes.RegenschreiberDO:
                   return EPointConfigObjekttyp.RegenschreiberDO;
               case Gips7Classes.AussengebietDO:
                   return EPointConfigObjekttyp.AussengebietDO;
               case Gips7Classes.EinzeleinleiterDO:
                   return EPointConfigObjekttyp.EinzeleinleiterDO;
               case Gips7Classes.IsyAnschlusspunktDO:
                   return EPointConfigObjekttyp.IsyAnschlusspunktDO;
               case Gips7Classes.IsyBauwerkDO:
                   return EPointConfigObjekttyp.IsyBauwerkDO;
               case Gips7Classes.BauwerkDO:
                   return EPointConfigObjekttyp.BauwerkDO;
               case Gips7Classes.VersickerungselementDO:
                   return EPointConfigObjekttyp.VersickerungselementDO;
               case Gips7Classes.RegenwasserbehandlungDO:
                   return EPointConfigObjekttyp.RegenwasserbehandlungDO;
               case Gips7Classes.NotizDO:
                   return EPointConfigObjekttyp.NotizDO;
               default:
                   return null;
           }
       }

       /// <summary>
       /// Inverse of ToPointConfigObjekttyp for the same thirteen members. Generic, and any number
       /// cast into the enum that names no class, returns null rather than Gips7Classes.undefined.
       /// </summary>
       public static Gips7Classes? ToGips7Classes(this EPointConfigObjekttyp pointtyp)
       {
           switch (pointtyp)
           {
               case EPointConfigObjekttyp.KnotenDO:
                   return Gips7Classes.KnotenDO;
               case EPointConfigObjekttyp.SchachtDO:
                   return Gips7Classes.SchachtDO;
               case EPointConfigObjekttyp.SpeicherschachtDO:
                   return Gips7Classes.SpeicherschachtDO;
               case EPointConfigObjekttyp.AuslassDO:
                   return Gips7Classes.AuslassDO;
               case EPointConfigObjekttyp.RegenschreiberDO:
                   return Gips7Classes.RegenschreiberDO;
               case EPointConfigObjekttyp.AussengebietDO:
                   return Gips7Classes.AussengebietDO;
               case EPointConfigObjekttyp.EinzeleinleiterDO:
                   return Gips7Classes.EinzeleinleiterDO;
               case EPointConfigObjekttyp.IsyAnschlusspunktDO:
                   return Gips7Classes.IsyAnschlusspunktDO;
               case EPointConfigObjekttyp.IsyBauwerkDO:
                   return Gips7Classes.IsyBauwerkDO;
               case EPointConfigObjekttyp.BauwerkDO:
                   return Gips7Classes.BauwerkDO;
               case EPointConfigObjekttyp.VersickerungselementDO:
                   return Gips7Classes.VersickerungselementDO;
               case EPointConfigObjekttyp.RegenwasserbehandlungDO:
                   return Gips7Classes.RegenwasserbehandlungDO;
               case EPointConfigObjekttyp.NotizDO:
                   return Gips7Classes.NotizDO;
               default:
                   return null;
           }
       }


       /// <summary>
       /// Like IsPoint, except that RegenschreiberDO (14) is checked first and rejected:
       /// IsPoint(RegenschreiberDO) is true while IsNode(RegenschreiberDO) is false. Every other
       /// class gets the same answer from both.
       /// </summary>
       public static bool IsNode(Gips7Classes objekttyp)
       {
           if (objekttyp == Gips7Classes.RegenschreiberDO)
               return false;

           return (ToPointConfigObjekttyp(objekttyp) != null);
       }
       public static bool IsPoint(Gips7Classes objekttyp)
       {
           return (ToPointConfigObjekttyp(objekttyp) != null);
       }

       /// <summary>
       /// Not an extension method, unlike ToPointConfigObjekttyp, so it must be called through the
       /// class. The ten line classes map to the members with the same name and value, KanteDO to
       /// DrosselDO (4 to 12) and IsyLeitungDO (20); all others give null.
       /// </summary>
       public static ELineConfigObjekttyp? ToLineConfigObjekttyp(Gips7Classes objekttyp)
       {
           switch (objekttyp)
           {
               case Gips7Classes.KanteDO:
                   return ELineConfigObjekttyp.KanteDO;

               case Gips7Classes.RohrDO:
                   return ELineConfigObjekttyp.RohrDO;

               case Gips7Classes.PumpeDO:
                   return ELineConfigObjekttyp.PumpeDO;

               case Gips7Classes.WehrDO:
                   return ELineConfigObjekttyp.WehrDO;

               case Gips7Classes.GrundSeitenauslassDO:
                   return ELineConfigObjekttyp.GrundSeitenauslassDO;

               case Gips7Classes.SchieberDO:
                   return ELineConfigObjekttyp.SchieberDO;

               case Gips7Classes.DrosselDO:
                   return ELineConfigObjekttyp.DrosselDO;

               case Gips7Classes.HReglerDO:
                   return ELineConfigObjekttyp.HReglerDO;

               case Gips7Classes.QReglerDO:
                   return ELineConfigObjekttyp.QReglerDO;

               case Gips7Classes.IsyLeitungDO:
                   return ELineConfigObjekttyp.IsyLeitungDO;

               default:
                   return null;
           }
       }

       /// <summary>
       /// Maps FlaecheDO (13), GipsEinzugsflaecheDO (22), FlurstueckDO (25) and PauschalflaecheDO
       /// (27); Haltungsflaeche (17) and every other class give null.
       /// </summary>
       public static EAreaConfigObjekttyp? ToAreaConfigObjekttyp(Gips7Classes objekttyp)
       {
           switch (objekttyp)
           {
               case Gips7Classes.FlaecheDO:
                   return EAreaConfigObjekttyp.FlaecheDO;

               case Gips7Classes.GipsEinzugsflaecheDO:
                   return EAreaConfigObjekttyp.GipsEinzugsflaecheDO;

               case Gips7Classes.FlurstueckDO:
                   return EAreaConfigObjekttyp.FlurstueckDO;

               case Gips7Classes.PauschalflaecheDO:
                   return EAreaConfigObjekttyp.PauschalflaecheDO;

               default:
                   return null;
           }
       }

       /// <summary>
       /// Overload chosen by the ELineConfigObjekttyp argument type. NoConfig and unnamed values
       /// return null, while a direct cast would give Gips7Classes.undefined for NoConfig.
       /// </summary>
       public static Gips7Classes? ToGips7Classes(ELineConfigObjekttyp linetyp)
       {
           switch (linetyp)
           {
               case ELineConfigObjekttyp.KanteDO:
                   return Gips7Classes.KanteDO;

               case ELineConfigObjekttyp.RohrDO:
                   return Gips7Classes.RohrDO;

               case ELineConfigObjekttyp.PumpeDO:
                   return Gips7Classes.PumpeDO;

               case ELineConfigObjekttyp.WehrDO:
                   return Gips7Classes.WehrDO;

               case ELineConfigObjekttyp.GrundSeitenauslassDO:
                   return Gips7Classes.GrundSeitenauslassDO;

               case ELineConfigObjekttyp.SchieberDO:
                   return Gips7Classes.SchieberDO;

               case ELineConfigObjekttyp.DrosselDO:
                   return Gips7Classes.DrosselDO;

               case ELineConfigObjekttyp.HReglerDO:
                   return Gips7Classes.HReglerDO;

               case ELineConfigObjekttyp.QReglerDO:
                   return Gips7Classes.QReglerDO;

               case ELineConfigObjekttyp.IsyLeitungDO:
                   return Gips7Classes.IsyLeitungDO;

               default:
                   return null;
           }
       }

       public static bool IsLine(Gips7Classes objekttyp)
       {
          return (ToLineConfigObjekttyp(objekttyp) != null);
       }

       public static bool IsArea(Gips7Classes objekttyp)
       {
          return (ToAreaConfigObjekttyp(objekttyp) != null);
       }

       /// <summary>
       /// Same body as IsLine, so it returns true for every line class, e.g. RohrDO or PumpeDO, not
       /// only KanteDO.
       /// </summary>
       public static bool IsKante(Gips7Classes objekttyp)
       {
          return (ToLineConfigObjekttyp(objekttyp) != null);
       }

       /// <summary>
       /// Converts a stored class number. The accepted range is 0 to NoOfClasses inclusive: 5 gives
       /// RohrDO and 28 gives NoOfClasses itself, while -1, 29 or 1000 give null. As a result,
       /// undefined can never come back from a number.
       /// </summary>
       public static Gips7Classes? ToGips7Classes(Int16 gipsNo)
       {
           try
           {
              if (gipsNo < 0 || gipsNo > (Int16)Gips7Classes.NoOfClasses)
                 return null;
              // Every number that passes the check names a member, because 0 to 28 are contiguous.
              return (Gips7Classes)gipsNo;
           }
           catch(Exception)
           {
              return null;
           }
       }

    }
}

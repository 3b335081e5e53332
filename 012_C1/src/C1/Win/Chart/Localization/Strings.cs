/*
 * Holds runtime message texts, mostly for errors from fitting and line-intersection math. Each
 * getter passes its own MethodBase and an English default to StringsManager.GetString and returns
 * the result. The nested MathUtilsExceptions class groups the math messages, so their accessors
 * have that nested type as their declaring type.
 */
using System;
using System.Text;
using System.Reflection;
using System.Globalization;
using System.Resources;
using C1.Win.Localization;

namespace C1.Win.Chart.Localization
{
  /// <summary>
  /// Externalized strings
  /// </summary>
  public static class Strings
  {
    /// <summary>
    /// Separate from DesignStrings.ResourceManager; assigning one leaves the other unchanged.
    /// </summary>
    private static System.Resources.ResourceManager _resourceManager;
    public static System.Resources.ResourceManager ResourceManager
    {
      get
      {
        return _resourceManager;
      }
      set
      {
        _resourceManager = value;
      }
    }

    /// <summary>
    /// Computed on every read with no cache, so it follows changes to the current thread's UI
    /// culture.
    /// </summary>
    public static System.Globalization.CultureInfo UICulture
    {
      get
      {
        return System.Globalization.CultureInfo.CurrentUICulture;
      }
    }
    #region Math Utils Ex
    public static string ChartNull
    {
      get
      {
        // Unlike DesignStrings, this calls StringsManager directly with
        // MethodBase.GetCurrentMethod, which gives the accessor get_ChartNull declared on Strings.
        return StringsManager.GetString(MethodBase.GetCurrentMethod(), "Chart cannot be null.", null);
      }
    }
    #endregion

    #region math utils exceptions
    public static class MathUtilsExceptions
    {
      public static string AmbiguousVerticalIntersection
      {
        get
        {
          // Identified by the nested class's accessor, get_AmbiguousVerticalIntersection on
          // Strings.MathUtilsExceptions, so moving a property out of the nested class changes its
          // identity.
          return StringsManager.GetString(MethodBase.GetCurrentMethod(), "Both lines overlap vertically, ambiguous intersection points.", null);
        }
      }


      public static string AmbiguousHorizontalIntersection
      {
        get
        {
          return StringsManager.GetString(MethodBase.GetCurrentMethod(), "Both lines overlap horizontally, ambiguous intersection points.", null);
        }
      }

      public static string XNegative
      {
        get
        {
          return StringsManager.GetString(MethodBase.GetCurrentMethod(), "Incompatible data: x values should be positive.", null);
        }
      }


      /// <summary>
      /// States the general sign rule; ExpoYMultipleSigns and LogYMultipleSigns below state the
      /// same rule for a specific fit type.
      /// </summary>
      public static string YMultipleSigns
      {
        get
        {
          return StringsManager.GetString(MethodBase.GetCurrentMethod(), "Incompatible data: y values must all have the same sign.", null);
        }
      }


      public static string ExpoYMultipleSigns
      {
        get
        {
          return StringsManager.GetString(MethodBase.GetCurrentMethod(), "Incompatible data: for expo fit all Y values must have the same sign.", null);
        }
      }


      public static string LogYMultipleSigns
      {
        get
        {
          return StringsManager.GetString(MethodBase.GetCurrentMethod(), "Incompatible data: for log fit all Y values must have the same sign.", null);
        }
      }


      /// <summary>
      /// These texts describe size limits: fewer than 2 points, fewer than 1 coefficient, or fewer
      /// points than terms, such as 3 points against 4 terms.
      /// </summary>
      public static string TooFewPoints
      {
        get
        {
          return StringsManager.GetString(MethodBase.GetCurrentMethod(), "Incompatible data: Less than 2 data points.", null);
        }
      }


      public static string TooFewCoefficients
      {
        get
        {
          return StringsManager.GetString(MethodBase.GetCurrentMethod(), "Incompatible data: Less than 1 coefficient in the fit.", null);
        }
      }


      public static string FewerPointsThanTerms
      {
        get
        {
          return StringsManager.GetString(MethodBase.GetCurrentMethod(), "Incompatible data: Number of data points less than number of terms", null);
        }
      }


      public static string MatrixDimension
      {
        get
        {
          return StringsManager.GetString(MethodBase.GetCurrentMethod(), "Dimension of matrix is not correct.", null);
        }
      }

    }
    #endregion


  }
}

/*
 * Describes the license file for the program named Kosim, using the same pattern as the other
 * LizenzDatei subclasses. The constructor passes the given file name to the base class and then
 * sets this program's strings and helper config file name. There are two differences from the
 * other subclasses. LicFile reads the version of the process's entry assembly, not the library
 * holding this class. GetLizenzAssiPath looks for the helper program one directory above the
 * startup path. The constructor also leaves m_strLicFile to the base class.
 */
using System;
using System.IO;
using System.Reflection;
using Evdania.Basestructures;

namespace Evdania.ProgramManagement
{
   internal sealed class LizenzDateiKo : LizenzDatei
   {
      #region Constants

      /// <summary>
      /// Uses GetEntryAssembly, the process's startup executable, so the name follows the host
      /// program's version; for example, host version 7.0 gives kosim70.lic. If there is no managed
      /// entry assembly, GetEntryAssembly returns null and this getter throws.
      /// </summary>
      public static string LicFile
      {
         get
         {
            Version version = Assembly.GetEntryAssembly().GetName().Version;
            return String.Format(LicFileTemplate, version.Major, version.Minor);
         }
      }

      #endregion Constants

      #region Public Constructor

      /// <summary>
      /// The base constructor runs first with strLicFile, and the four assignments below then set
      /// the Kosim-specific values on the inherited fields.
      /// </summary>
      public LizenzDateiKo(string strLicFile) : base(strLicFile)
      {
         m_str1 = "WyuqkNKcu6AWxJECJCwodrmk9P0YJQB39Pp9u3f6xovs0A0Oajnw/cszVoOukVsK0OKIrwmIbDfmmh2l1GBzdsXERKLDAkhQlgRbBBSTrJbV9g3n1Ewx5jMF/wiKK0uHLn7WQ+E/4KIfUJ1pms5YPEdr+UhS9EEq9wAFUckfuH4lG3/Qs6r1tS5+Ws6wi7gvjl2aepF72/6GfojaJqvnI6KdzcGdb6HYMaTx/b84AVn//FeE0suSMooLRT8T1xs8/g3tei1hEV8y8w4EKgfS+b5i3BuWq/o3idVv3jsfBnDxms2ur8Oj0xVPT7iwc+T02Ezzi8Hzpzvb6QgymvTM29nLM9gUdHXmLsi1hBnVRGNmEBmi0XuWzhjP7Ea31I5ekAisp8/FROH/3uaDaMmVIoxekiuL0vtPd+neaKaQZ6o9V5LE4SYx7Il8oSHSObb8C14Bd4NBzLH6VouvjNM4q3uSo02V2k/b9tYhG63vqwV3N4u5oMmK+p1SuvpTizNHw+9UWctioEiMAiZdKb/V/gtbNCIEJPVfJO7z6QOdm6NihukwD5BMVzzZT/G0wiFpwSa4MecZ5WTIVt/YOXmlSNhXEtEiKWBjQj1QxCWQIPKegDyHAKUodKwvzDheOCS9XZ4rcHO2soJ2GzYKqvGSaBTfzIojH7mhVtZj4p8rzV5zaUWRA/bIUijL6GfSxYQn2BhcuVoTL4YgyUq4otCcUHYt/7mstUcxCaLSRJeIrRPsJRuf/HNzY/k0zOuFZmKPUDhGNIq0h5dxq7ifrrPAuFuGcMoR+W0RqMKT0LfsoM4715TBGWe9KIjUFcdZ45im+Om0RlKi1ECvVmDJCfvlPK43iArsPBSbxaCkKhNZqNFMMPL3DrBfofOXXAJ60iUR0iXCiZWiteAhYbN3vXoA/rbphZlONX6F+GvLG1U7Y64QcJhUmAkGHnutzG5f3f625xt6vCbNzWu/5wooR6Q+Sq3/2dBiO+OMeND/o27kMfEFfQrKDv76f/M28tHDevijZJPhzSZn/YdP82MkStGtM7OBne3aq1YDi23jzaITy4xhFC0dhCBQ7BLNNGVuyNhJPjW5l5nDXCekSA7CwxNP62dEZSVweOYcYx+wj5l9as0uflT0xYAG4PnWn9Ab2w39ITfWP0DB6Ka0t7FVGuH5/O/";
         m_str2 = "fSiCghXwXCzuBw8EKFhAhWlw0doS7e4TDRBCHWgaN8IZggjyyWw76ctIuaNHKJHtAiXupKYheY0DwGQHHS6IHsnts8e/rrWYEjti7n+w6AbAFWNnlIHN0tSrDt/vFzV0eBUKgpr5udX+FxiL80YYjMXEp6Sz8BVgiIexhXLCnWFAjUv2MwohhdoK5ygh5Prkg5D2zOVx6JQNtjkMxvV9Ha44v72hrD94VNPfmVxMWQVwthHj9Mpk5vtvJ4eC8wAIclbfWDCv/fvrrdIFy4BG+xP7YseRrBP7QeYrxybK9WlIjLLbgU9Tkz3M9kO6akt9Mf7W4EoGYiRsBcE/LvYkiB0l6OVZAmYFdu8Ry6/hm0xGOZX/48Dkr/N3ooBsQBBJMGhikCEx+GdOALFhnQa0igByTVHaE6XkTog6Gx1952SB3LN5h4T3hAmcIlwTjnwB1nk5JFx87HozFWYSY3fu6qqAJOGgFOj39YiilMA14sKHxWrSmMvlZzl5OyjLAAzJe1sYQXPW91RziPTn2bbd6CajH9R7kKXGGpHp8fSmcNRntOZ4vVCKdhFSZQsgc+ZxD7aL5/o4htgDMZAx4FE+sPIZL6+NUTZ4wSO8XE8FYH+qE/LY7oG8R26haTDgx+t5rORZbRH93oF5tMa8cav9AfC6jceHf8mK7Pm/fp/xwCCQKtRb8SATDbL6hWPrw6dS9MSNUNhW+it8mTz/T1bjMWe5LsGuG7VJNdGIWwmLi6CWRBNc0v/esVcM5JSnXHQ5YDjVmaI3vd31mwOhokDi/5QB0BGFg2ldxsWBrW1+LVpq9mcBhQet+dXB7GSXlmfefxyrqDQhTjBr+bDxma2q/Sun0467pTJMzLMQtd6Jvkv/+Ea+Z1EdoXcqomehCxzpgGTYjuCAYQWJQlgWbdqRcbXXdoMjkqW+xcs6NLaROIsV59jmCZiAfQGLAXCuhTdCtYf6lsySETJF6dpPt4b3XBD2gO8hrO9XiLIjr22Y8BZtdEQj2ve6dE0C/pix7CYGJgPyKHG8JQa6F4agb0B0wVUyBE8cTWrd1GfHmVUOAXZgpsqHwky3e34GPCl/WbzU1f5Ex2+jBn+v3n6DwCb+a0fxhK4mH07jYY8aOpPIsgKzJ7gz0Q3Qat8AoYavLwNrzJ7kCXqtZoLZ6Ona61flG+l6seZGKChNN3SCdYiloZjyC0iivLfo=";
         m_strProgram = "Kosim";
         m_LizenzAssiConfigFile = "kosim.la.config";
      }

      #endregion Public Constructor

      #region Public Methods

      /// <summary>
      /// Directory.GetParent steps one level up from StartupPath, so C:\Kosim\bin with la.exe gives
      /// C:\Kosim\la.exe. For a root directory, GetParent returns null and reading FullName throws.
      /// </summary>
      public override string GetLizenzAssiPath(string strLizenzAssiName)
      {
         //Parent ist Programm und laeuft eine Ebene tiefer
         return Path.Combine(Directory.GetParent(HelperClassBase.StartupPath).FullName, strLizenzAssiName);
      }

      #endregion Public Methods

      #region Fields

      /// <summary>
      /// Spelled in capitals here, while the constructor stores Kosim in m_strProgram; the two
      /// values are separate.
      /// </summary>
      public static string ProgramName = "KOSIM";
      /// <summary>
      /// Format string read by LicFile, where {0} receives the major version number and {1} the
      /// minor one, with no separator between them.
      /// </summary>
      private static string LicFileTemplate = "kosim{0}{1}.lic";

      #endregion Fields
   }
}

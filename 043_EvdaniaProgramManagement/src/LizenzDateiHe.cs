/*
 * Describes the license file for the program named Hystem-Extran by filling the fields inherited
 * from LizenzDatei with values for this program. The static LicFile property builds the expected
 * license file name from the version of the assembly that contains this class. A caller can pass
 * that name to the constructor, which hands it to the base class and then sets the
 * program-specific strings. GetLizenzAssiPath overrides the base lookup so the helper program
 * named by the caller is looked for directly in the startup directory.
 */
using System;
using System.IO;
using System.Reflection;

namespace Evdania.ProgramManagement
{
   internal sealed class LizenzDateiHe : LizenzDatei
   {
      #region Constants

      /// <summary>
      /// Rebuilt on every read from the version of the assembly holding this class, not the version
      /// of the started program. For version 5.2 the template gives he52.lic. Major and Minor are
      /// joined with no separator, so 1.12 and 11.2 both give he112.lic.
      /// </summary>
      public static string LicFile
      {
         get
         {
            Version version = Assembly.GetExecutingAssembly().GetName().Version;
            return String.Format(LicFileTemplate, version.Major, version.Minor);
         }
      }

      #endregion Constants

      #region Public Constructor

      /// <summary>
      /// The base constructor runs first with strLicFile, so any value it gives these inherited
      /// fields is replaced by the assignments below.
      /// </summary>
      public LizenzDateiHe(string strLicFile) : base(strLicFile)
      {
         m_str1 = "J8yGBQCVZRyYjs7bXGdqYUa5xtSO1bZA2SvvshRCwAOsTwZFFSy58XKgOY1me9D1Rm0vT7v9uePe1cDhrfr9j3TksIlxwP0V0aDv2SfQtNS0SQDqUs8/7HtCIZIoNZydS4pPRnyFOh7OoKrv9uQZUpVMWyhdbCtUyhtElZmkEvf/aa0kG4s2hakWK/0FmI04J4VUKFJ9Es2vXUF6vgGRLMzhK/XqT6fkV7DliK50s9C7MNPpx62nHAfRnqgJ8+9DUUXADmqReyN5NMp6vJlt1eR9+dMuuk1MHPssQuTJ4UxIQhB3wEnCqw4DHSIB2oPU/uXWhWU1VxWYXJyGEwoj8J7CkglE9ezTYgIgnkJPG3SjcxjXjFFW9Tk9ZRbdKtp7OioZyu0nO/jGfKh4hTfAV3pqEflQboCfxb0Sr7E9pNmjl3FOBO3p2nzOyZAfyo6WJiDV03RSYjBBXsGIF942Bc2TKQAYYXcQxDlmQYukg938hJ4WKL103lIetBEcjDM/xje04zWbDklu3dhdQx+MmshWUuH9m2iCql6soEI/L1P0rSp/4ivyRFZmNFD6qqE1RJYUfKgJiZ6k7bN3CVMub6dNZfCTwZ4pkWy+x8feeLIGKxb3YtCSPwM1XlOMdAcKkaUbpt+p/bQMWjhAbsJv5OsAI9XF6uAarNGiLBf36b9PT8AgpH5/3/rLJYwVyB9O81SaB9OSs/Omg1YeKdsHkRsM6ovc6ln9bob0eZgMbUU7wm+zCghc6NR4B7yAGAFlV5g/w24QIEElNpkrGIW83uWd2bkfLsaY2U9L6OEBQL3Q23yigKHTo/0eHcKZJplwy+k2k2JKoEyPVKAg6cKlMNLEYDIOjfNHFxAs0Bv6AiXJ1/cA+Y2GRt1TgBbyY48/4faAz3C7h/BdD8Z+sD0n2jUQwukH38XowNxDQwu6UJOr//T1UfVmatCanejqSdRMHLqPoaqMIj09Jpd97Kpw54XrkQ8Ko0S/8A1257efCRdMJ2ntQjiKwVzFTefNMYdtlrZ7S0CVhJJimeOTFfu0vwCllDvDElQ9Y72l05s1ogAnBUF90d+BLwJJ/C5X1Vtx7b72IusDJYrqMnuZ2yDtoT5MeX1CClVmlFT2/oBNUVSigqgylgYLDi17xWSkBRHbfzz5LGQ7YU38yNIF2Xh7tNvBDlWh/97nZpSqrqmsKAH5BwFNLX3USaMSg2fF5Q+FTU4dro8hfNh5JPNwtfgHcDpVcWGQ2iA6ly3+Oe7JeCFdShxflPTOexzyKSogPGIL8gWI/ikAuOZXefA3+gIZrhMNf/Rz4xCP9qPq2zuTdHzxmFe2bDwJGTiu9gpzB5SY9qLLayN/9yBqeU+Gzna2+j7cPWAGwdSp/V8Ax48j1lzysyc+MRQLvgvFvuVJMhi9YXH10gtm1S0O4b21sBG1h0JR/d3CX/SJhUxZq7EZFB5pTUxqYcXZxxnwEu1v5pbqZAdxMc0sjgQYk/mFqFx6p9u9sfPU95QT4qBeOtUEBYT4wNKHiTj7IHoZT+wGTk98mbH0qKtquvx1mQEv/";
         m_str2 = "fNsWnreVZhzQJH3nIq3lkEDz7TRFW2trgkgl/iqFHKn+SlfI3MCf/Ig49VTKv50E++hzlUb+okaFoDiLep/JuK72Xm010WzuB4N1XDVxR/m8y56EagC7ogYEpI68S0CpUS58vCzYHYrELXc6jf3ei1d3/lh5xCkmWeMPtwonyHPjs0gA94FWONsie77OWMU8d2ta485Z/gBKf7EtZOUuumu/9ijmPYBZxa+FDd6Z8WQAi5R1H0V1TeNsQe1Ie9i4JdPaDIt1YTR1pTX+E6wZ5Byjx8uWgpaJXU3VqCWmVyNTdbkN/IcEgzut51J3WGZYxyNa9wP/pZdqCBSiN6WqupAhbSNkuy/xgOw+/b2P+yWCY8vF+G+EHrJ7P57PSqepAYNrbnKn6KqaowosaJqoPg/VFFcQcm2ZxelDfAE4a4CCBkGflMMOAQoro0S9VajsEQsqVmPMdD8XyZK/H0uXH/hQyN8Z7KYtzDXM4s/ssGPnXE4p/Ohy3MzqCO4kXP6NILTRap007lPQYnhLi0itJrPDxfrec5jZjC14k1qrDpRNg1/TYFqs8Wpa5zrU7bNb37bTWR8t1UthOgrwVKZfJKNYLS7mIP5JKYbbA2a45cI3oJuKQEjpTB5GF+ea8vbK75207BqskGs5XHcsCZdEJufVQTBLpaEWLH5X0FxeD+uLLtgq6GTbjSlM17ORcPa6LqwKb+chkjOIWovsA7pUR1vRhMhrrbXMQ3tAzX2k5KTLMJJlg2bhEt3rd+ZeQeTLbpN2OM/cXthEwP9FbBXA64wrwpMQrAlRyGdrw5VN73cQBOx9HxFYM+mNfY=";
         m_strProgram = "Hystem-Extran";
         m_LizenzAssiConfigFile = "he.la.config";
         Version version = Assembly.GetExecutingAssembly().GetName().Version;
         m_strLicFile = strLicFile;
      }

      #endregion Public Constructor

      #region Public Methods

      /// <summary>
      /// Path.Combine appends the name to the startup directory, so C:\Prog plus la.exe gives
      /// C:\Prog\la.exe. If the name is already rooted, it is returned unchanged.
      /// </summary>
      public override string GetLizenzAssiPath(string strLizenzAssiName)
      {
         //Parent ist Programm und laeuft im Hauptverzeichnis
         return Path.Combine(Evdania.Basestructures.HelperClassBase.StartupPath, strLizenzAssiName);
      }

      #endregion Public Methods

      #region Fields

      public static string ProgramName = "Hystem-Extran";
      /// <summary>
      /// Format string read by LicFile, where {0} receives the major version number and {1} the
      /// minor one.
      /// </summary>
      private static string LicFileTemplate = "he{0}{1}.lic";

      #endregion Fields
   }
}

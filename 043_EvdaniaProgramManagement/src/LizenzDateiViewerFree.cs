/*
 * Describes the license file for the free viewer edition named Hystem-Extran Viewer Free by
 * filling the fields inherited from LizenzDatei with its own values. The static LicFile property
 * builds the expected license file name from the version of the assembly containing this class. A
 * caller can pass that name to the constructor, which hands it to the base class before setting
 * the edition-specific strings. GetLizenzAssiPath overrides the base lookup so the helper program
 * is looked for directly in the startup directory, as for the full Hystem-Extran edition.
 */
using System;
using System.IO;
using System.Reflection;

namespace Evdania.ProgramManagement
{
   internal sealed class LizenzDateiViewerFree : LizenzDatei
   {
      #region Constants

      /// <summary>
      /// Rebuilt on every read from the version of the assembly holding this class, not the started
      /// program. For version 3.1 the template gives hev31.lic. Major and Minor are joined with no
      /// separator, so 1.12 and 11.2 both give hev112.lic.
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
      public LizenzDateiViewerFree(string strLicFile) : base(strLicFile)
      {
         m_str1 = "qCV5FaulLSEBPRXCBVOYb5oR6ltjRSrchN0gQO5+SxXxULB8Hu9SS9r4t2IFfS7fnxZVTGN4Onki/c+OsZLEImV1x5P8xILimoI00GRCorDg5MISPUfezezXOHWvDMEQG+92HEoY9wSr5/Ii3M9jQ2skr4CuoL8GKbTysm/TWB6uBRFNhNErw04fnXwuRX2glF3mstO9GPVYR1YrP58SWA/qyGlxcA/Wqcj7V5V1rCAf2iTHEE5ENqzC5psy0kINfr+pBSrj+MiUKSLyLnQmwNi1VFwL1vNNwmTM1JoMPfcJx06OFZD4Nakj6zBD15dFdTWHoMaM+OF14hy3HKZfd1rEGVY3uDEjs+gAyh6uJn7kngOgiaNUfV1KqB4tGo51kjtZRCtOrAMTvzBKTFQpE+BSxd8dWE53wne8FH9HrzSrJTfvGHFqADleR+b5IBFOJyf65rcCI2EicAmfB2k7NnYH7D5tUfHJk7VTa9uUU8WCd1y/rj9IRnBew21bJ71F9WX12k6SnhqCiqycBocaJ0qaFp1EUVFT+/x1ADNoJ+sNoDIJkt2nH24sszFQKQJTQqFFD/M942HX1XiByLbeAD7R8gDy4Hspan3jzdSmof20ic7X3n68ZWTSzIzT8p4UjzVNQs9v/xd/yThRxNJqRQQYHZUTYxCN+0sY+GX/bI9YlJuinQUwZwJdR4rkhObADVChOnD0EGeTSln324SHJkV+HYaA81PB5Wkth0RVwgTW+QBVWUqxiL6DdBJlA5U4Wu3yXFWZxroXa1GlqnNF2ihu71rvXlUFc+yKrXwMyLIINT3hGBt+g4tmBSfBwp6lsSsBMmewtd3W08eUajiHpQFf7B+ZZoTvDaEUbbQkEifwinR9IRgCUjVVohJ7foD9Jl2RlIIGW/BvTgM1g5LwMbBE6Qvw2udORiTGlFHw5m3mvJ8/gcyZYXUI+JFYzRtpipmz8h5rRv/+6tF0WteZeWbeUweCQwofKGRlF6rrKyHI9MdXjOFXpXuQOoXTqz7f3TKxbVLpSPf7zMKo0qRMd/funvVTrI77bHwofyXcp05QcI4AsnHx/";
         m_str2 = "F4NF8NUliWUMBRZrkFLNWjSaDvyd+wcKYRxxS6kz8QVvsEfAHRJgB3CNycnZMUzLh+AS2K6eq/x+Xc6mqp/xt/hbi5Oj9x0WQ9aP2z08njCkAxXeScSCE3tling4qE9hoiNPhp7YnURVgA9lTgs0XqJm00MMd9oTxR1rZdo/E+kFffZMHnwkXAWh+Qs+B+6XhhhWczVArKNbqejKXg5qR1Z1yqyo4gOR8KGJXe6Ll3IA4xSYfkV584lCcD0Ywlq7sF5GOnaBFnGzQ9VJbrLZBLlvhC8+LwCPAHJJSu+RRGTf/OFqL6P4WPkbbe3j8dNWMJwq08+v8RW/C2D89n6v07xvSAWUDteDLf2Wri4q7Rl0R3KiDiSe8yQ+PtCrTVb7p5INshc5Hj4tzR6f/P0FZRQpIhTDjGhllHEaskKhjy0sdvjqEOc9J0kqbMsdWQw62Um4uVMhbP2vEYXC64EwVjX/Pfy0qOj4W+gO+BfkbUUlD6Z4xlD0KM+EBmwr6OGw4mQVuHgZKpMLFFWk0kFQSx98vXbJtDmpqIuCsX+RezoFmC3ys5/1iBfFDwTIooIVcURny5NLM5ubW6akiXGHQNbavOgNujbh3RApS0BKRypLv04e1+pBKeW6O9kUNWjMgDMkaFCZtyIxE4XUwMmugyRJlKB/NTlnVbtLk9beo8rnDbB5Q7NaLcEn6/titgTU/THEYYRx2q6WgNmQO0hCdmGnfqWD7+x4yblgMsuswgNpA6cpudQ5N0jDQeZtycEpoRb4FAavTY1dLvkXhH1pxa7toP3sQNDY00G7WBBo6y41SfNru8WZjimXNa3vKEjRQaA92JrRSpdhwJ29gFumBdJm8OOquaSAah6MBI+5kdF4q86OlZFPCA+mQnNfJFEBL1C7jfo+StvZ8g7goR4CrxjNG/puwOLZO3J3bCi1GvfzktNlDiGVa8iq41cEqdG5r5MHEAaxzhVT9InoFdyWwlH05X/z2E6FDHj1Aqv+eUrq283QQAdqqmtdo42L+8eRR4FAm+xJZhGPKGnGGehD1kMEBo998EpqdiAsHC+JkNLMgosW9Ahvv7C/3OLjgA9MYVjMM4kKTnC5GpEpVJ5HQl9oYxmYSEbuuZ4LbdR8xHlr0yqZojWdDzOUEy/jQFWTjsqF3WXHvm99ucyy60iTVWdcQKhNejx91rWoEEtIqMmt7ihjUUsZF5ld/RB/tvMfj4Ee1ypCLR/NPKCiICVs4M/wvrk0AHfz4MovHFtHlEW0zYhjn27xE+hwCXYgTK91kHUMF2yL96Xn85WMMUivtA=";
         m_strProgram = "Hystem-Extran Viewer Free";
         m_LizenzAssiConfigFile = "hev.la.config";
         Version version = Assembly.GetExecutingAssembly().GetName().Version;
         m_strLicFile = strLicFile;
      }

      #endregion Public Constructor

      #region Public Methods

      /// <summary>
      /// Path.Combine appends the name to the startup directory, so C:\Viewer plus la.exe gives
      /// C:\Viewer\la.exe. If the name is already rooted, it is returned unchanged.
      /// </summary>
      public override string GetLizenzAssiPath(string strLizenzAssiName)
      {
         //Parent ist Programm und laeuft im Hauptverzeichnis
         return Path.Combine(Evdania.Basestructures.HelperClassBase.StartupPath, strLizenzAssiName);
      }

      #endregion Public Methods

      #region Fields

      public static string ProgramName = "Hystem-Extran Viewer Free";
      /// <summary>
      /// Format string read by LicFile, where {0} receives the major version number and {1} the
      /// minor one.
      /// </summary>
      private static string LicFileTemplate = "hev{0}{1}.lic";

      #endregion Fields
   }
}

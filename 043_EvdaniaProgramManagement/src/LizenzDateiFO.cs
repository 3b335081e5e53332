/*
 * Sets up the license-file handling for the program called "Fog" on top of LizenzDatei. The
 * license file name is built from the major and minor version of FogEvdaniaApplication.dll, found
 * next to the calling assembly. The constructor passes its path to the base class, then fills the
 * inherited fields with two fixed strings, the program name and a config file name.
 * GetLizenzAssiPath resolves a name against the same calling-assembly directory.
 */
namespace Evdania.ProgramManagement
{
    using System;
    using System.IO;
    using System.Reflection;

    internal sealed class LizenzDateiFo : LizenzDatei
    {
        public static string ProgramName = "Fog";

        /// <summary>
        /// Needs placeholders {0} and {1}, which LicFile fills with the major and minor version;
        /// because it is public and static, changing it changes every later LicFile result.
        /// </summary>
        public static string LicFileTemplate = "Fog{0}{1}.lic";

        public static string LicFile
        {
            get
            {
                // Loading fails with an exception if the DLL is not beside the calling assembly,
                // so the getter has no fallback name.
                Version fileVersion = Assembly.LoadFile(
                    Path.Combine(
                        Path.GetDirectoryName(Assembly.GetCallingAssembly().Location),
                        "FogEvdaniaApplication.dll"))
                                       .GetName()
                                       .Version;

                return string.Format(LicFileTemplate, fileVersion.Major, fileVersion.Minor);
            }
        }

        public LizenzDateiFo(string strLicFile)
            : base(strLicFile)
        {
            // The two literals are used as they stand and only copied into the base fields below.
            var selLizenzAllgemein = @"/KcYX6fDeoNAgMVgIQcApyOV7gcnlOenZRAZQqldX7cvNSL1Qoa93RioDe+lBVVMqnaU/yfWjZhPXQy9OPtE+aWYh9AgEIdXwE5mYf3yWrdtiqHrvzFQz3MQYbZp7+6ueh4OHsB9SgbYLW2CMjF0RZoFHy7DNm7rzL335LLrwp08s0hRz+IBMTOVMa8uEeutIV/IRxwgrYeooZT8DAXJUf5MqPAVEc9nRU2TPLlWl2Rsnh+VoZgFJjW6qr0SuJhOP7UB2BR5fIewSA8CFuQclxzeJRv4tTFthD0DtrJthIsi4VIaV++18k/eZG+QRBEu2lq1uP4PyMK8YRRjLbVHl6BeKFp4L6vvfNxL8H39gPOlcSBaw6wZdTKt+4OcAAElGsG4MDdyiKLLM3WZQ//TavThzKyQJ7vnEkBfiOBICMPV3wyO8TZiwxN1UTVYDHqzh1VDhaV5z61hW4WMW7JKSb7vGrtL6FQJWj3QAcuzDUXISpwre3JhVTfZZShdQdl+8YfUzFacpyOhfCGu3sZEMdhjfsxlBGGkbyirRDbZXauFf0/kwQPKuw4upqzQCN1DqoBEaBnA/NFw4zUmPw9sgKBzGjTbPmRzFQmmtqxHe8aMnEbOa18dMPhCALffTWEFM28VQGJwgM7nnKYFFDudgMC12Ask+QHg3VHenhi/Wdh/Iw5Kfop74W8In51HoBDBEdVHiSn4iUOtRUz7Si5lj1zeREdUd4MyIq32LgYfPwVo6pkDKUD3LhiTRbDrcixp2JOhLiaExJaoNWcll+duiextfNp7AJWiuLMTFtp/rHCRG9sS9Urn4t7Tvff+B4XVOi+UbZhHB5Quhf9L4weBQWBL5C6R1rbYo0UcYXTf1NJdZxysALX8NEvyvRqHk5ClQ7H+aHEzsP7yQ5sEf3rz6xjOSr4mP10mrK5+b73YlRzsFHUHCk0XqLaiqMHPpSxqzzedcHkIrmzVMye07eXUP/5hEr6poDm5AcrwqCgXtVIZjp43j93i2v5ICYLxDX8ycUkX5X7w2mk1/D2D/z/jcHjZ04O6yEMNXO8nN2OLqdmmh9ptodpstSD9UonFtEXQWh3fG/5d9NnG+Xzl1tHhUcgj4sGFd3Ah4dpu21ZVhHh2+i3qDv8w/InLAha07U1J82+9DdtBAFooPE6idGPyOHQkPrsFIRry7YNoGG";
            var selLizenz = @"dOVxHMlw+1ose8ckKmKyitH1CCnY3gMpZddoe2icscFDsbqJyQZZlgfyBouvwA1b6jd1ZzG2HxtbtiFgunbaaHXbssqZE9CjH51ZyonO0pTVwMYVLE6QWdoaZzlU891/K0CX9QXN6j991L5qm1zm9oKaMc6ysRX1hjajOqRyymXp5XVVsbq9qjCOJJIsb2syv0N2WKzFKZFuyR399chslB0VzCTjOx4XLHlv0rGYzGiLanSxqbgdHQYLUit3Z1HMz7aTKhNF1ZXDCGj8931IQfXZ7p5xumw6ukdRFWy7+nITqA3aggdAZ2pNb9zq7xmmyCJeuCIGNwip3CtoBEoxRdX+qSOzV6b393gWtECGkZ2qCJbwYUw09DWVbH1wrTbWhB5TzvI9xLqU2iI1AepXm3gKNbj/EBV1b/IJGajeDQ/k0lUFp5kOdOvB3x+L9zfrghKB+SOXOl7HsbsPkyjG74cTW4tG7+UBN896EBE97IJmOgJFFR55xX5pb38RXolwahH/K2BAKjncuMCQoDLvQlAcQ6xIPVYL0dZqEFuSam5cVPCVRy0LDahXudOf0NcVxxIzGYJny95HuGb5boQ+FSTH03moiOVZM3whk8zYtuug3aoKPwoDwA9FWf9xk1RrbEntIBCgM2gTPbyDz84BQ3ILcORoWccjVHDIif4VXjB07sLTt/8uIguLYS8ycgtTsmn4h5dmDm3B4LVmL6P7RShZIU8J1BRMBuVGHcN7cBubcSfLPfzoClSPzq7cWzHQim4yhbbAen2OcZnYEUpeLlL6RvZUeImDpV6iJ+iNr9r6vU899bbPbmJiJ1QM77g1ci+oLD4RdgMayVDNEchnZ+ZWE3oVo6JVE1k0BVok9tJba1HW0eNFpC+jGSRsNiMlv6EWv/vcUkQj/yv5KiDDYZ5jXgJztqwbPytqzs/3BeUSUXwezwAmsbrK3YY/KlsBm/uYu2WUO2cDavf+ZPLc+AnZkpOVe4cATJHqyeDDbS9uWEH86tu7WhrfdU168L9ASuLGJhZpU1yHJJAFqVTDJAPQf9kyLlmtYjnQG/BNMIu/9NRvj77TdWa3KlCBmLUI7B+tpdotF+VG4KmqcctwK6N028e0diD1bJLb3y8mOAZbTzHQDy2eyYD1XPgtEtQvWkUJHokAKqQ7tSDeq2X0N3cWo5LeOahWf6o8M=";

            // These assignments run after the base constructor, so any use of the fields inside
            // that constructor sees their earlier values.
            this.m_str1 = selLizenzAllgemein;
            this.m_str2 = selLizenz;

            this.m_strProgram = "Fog";
            this.m_LizenzAssiConfigFile = "fog.la.config";
        }

        public override string GetLizenzAssiPath(string strLizenzAssiName)
        {
            // If strLizenzAssiName is a rooted path, Path.Combine returns it unchanged and the
            // assembly directory is ignored.
            var lizenzassiPath = Path.Combine(
                Path.GetDirectoryName(Assembly.GetCallingAssembly().Location),
                strLizenzAssiName);

            return lizenzassiPath;
        }
    }
}

// The workbook's licence check (C1XLBook's constructor calls LicenseValidator.Validate, and the class
// names it as its LicenseProvider), which no part holds. Written after the suite's licensing runtime
// (028: LicenseProviderBase.GetLicense with LicenseValidator's saved and design-time licences, and the
// SA3 licence texts): the licence engine and its keys are not part of this build, so no licence is
// ever found. As that runtime does without a licence, a design-time check (the designer's licence
// context, or SA3LicenseMode=Design) refuses with a LicenseException; a run-time check reports
// "<product> License Not Found. Application execution terminated." and ends the program
// (LicenseProviderBase.OnInvalidLicense: Environment.Exit(0)).
using System;
using System.ComponentModel;

namespace C1.Excel
{
    internal sealed class LicenseValidator : LicenseProvider
    {
        const string ProductName = "C1Excel";

        internal static void Validate(Type type)
        {
            LicenseManager.Validate(type);
        }

        public override License GetLicense(LicenseContext context, Type type, object instance, bool allowExceptions)
        {
            bool runtime = context == null || context.UsageMode == LicenseUsageMode.Runtime;
            if (runtime && string.Equals(Environment.GetEnvironmentVariable("SA3LicenseMode"), "Design", StringComparison.OrdinalIgnoreCase))
                runtime = false;
            if (!allowExceptions)
                return null;
            if (!runtime)
                throw new LicenseException(type, instance, string.Format("{0} License Not Found.\r\nDeveloper license required.", ProductName));
            Console.Error.WriteLine(string.Format("{0} License Not Found.\r\nApplication execution terminated.", ProductName));
            Environment.Exit(0);
            return null;
        }
    }
}

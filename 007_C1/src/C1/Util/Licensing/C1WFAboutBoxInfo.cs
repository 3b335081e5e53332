/*
 * Gathers license and assembly details for a component type into a twelve-slot object array,
 * returning null when no license details resolve.
 */
namespace C1.Util.Licensing {
    internal static class C1WFAboutBoxInfo {
        internal static object[] GetInfo(System.Type componentType) {
            LicenseDetails c1Info = LicenseResolver.m_a(componentType);
            if (c1Info == null) return null;
            int ver = (int)LicenseRegistry.Default;
            string assemblyProductName = c1Info.p_d;
            bool isEvaluation = c1Info.p_a;
            string expDate = c1Info.p_b;
            int licenseType = (int)c1Info.p_g;
            bool isNag = c1Info.p_h;
            // Missing nested records fall back to zero, empty strings or the current UTC time, so
            // every slot is filled.
            int firstEdition = c1Info.p_e?.p_r ?? 0;
            string assemblyName = System.Reflection.Assembly.GetExecutingAssembly().GetName().Name ?? "";
            string assemblyVersion = System.Reflection.Assembly.GetExecutingAssembly().GetName().Version?.ToString() ?? "";
            string registeredUserName = ((c1Info.p_e as LicenseRecord)?.p_b ?? "");
            System.DateTimeOffset issueDate = (c1Info.p_e as LicenseRecord)?.p_a ?? System.DateTimeOffset.UtcNow;
            string licenseKey = c1Info.LicenseKey;
            // Slots are positional, so callers read values by index in this order.
            return new object[] { ver, assemblyProductName, isEvaluation, expDate, licenseType, isNag, firstEdition, assemblyName, assemblyVersion, registeredUserName, issueDate, licenseKey };
        }
    }
}

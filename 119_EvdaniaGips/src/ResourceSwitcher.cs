/*
 * Switches the current thread's UI culture between the application's culture and the AutoCAD
 * product language. Use runs an action under the application's culture and afterwards restores the
 * culture that was active before, even when the action throws. The two static setters change the
 * culture without any restore.
 */
using System;
using System.Globalization;
using Autodesk.AutoCAD.Runtime;

namespace Evdania.Gips {
    public class ResourceSwitcher {
        // use ACAD language
        private static readonly CultureInfo AcadCulture =
            new CultureInfo(SystemObjects.DynamicLinker.ProductLcid);
        
        private CultureInfo _prevCulture;
        private readonly CultureInfo _gipsCulture = GipsManager.Manager.GipsCultureInfo;

        public ResourceSwitcher() {
            // Captured before switching so Restore can return to it; if the application has no
            // culture set, the thread culture stays unchanged.
            _prevCulture = System.Threading.Thread.CurrentThread.CurrentUICulture;

            if (null != _gipsCulture) {
                System.Threading.Thread.CurrentThread.CurrentUICulture = _gipsCulture;
            }
        }

        public static void Use(Action useAction) {
            if (null == useAction) {
                // Checked before switching, so a missing action leaves the culture untouched.
                throw new ArgumentNullException("useAction missing.");
            }

            var switcher = new ResourceSwitcher();
            try {
                useAction();
            } finally {
                switcher.Restore();
            }
        }

        private void Restore() {
            if (null != _prevCulture) {
                System.Threading.Thread.CurrentThread.CurrentUICulture = _prevCulture;
            }
        }

        public static void SetAcadCulture() {
            // AcadCulture is built once, from the product LCID, when the class is first used.
            System.Threading.Thread.CurrentThread.CurrentUICulture = AcadCulture;
        }

        public static void SetGipsCulture() {
            if (null != GipsManager.Manager.GipsCultureInfo) {
                System.Threading.Thread.CurrentThread.CurrentUICulture = GipsManager.Manager.GipsCultureInfo;
            }
        }
    }
}

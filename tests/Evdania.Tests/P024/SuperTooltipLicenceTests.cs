using System.ComponentModel;
using System.Windows.Forms;
using C1.Win.SuperTooltip;
using Xunit;

namespace Evdania.Tests.P024
{
    public class SuperTooltipLicenceTests
    {
        // Showing a tooltip for a control and setting an error both begin with creating the
        // component; without a licence key the licence check stops there.
        [Fact]
        public void TooltipAndErrorProviderAreBlockedWithoutLicence()
        {
            var tip = Assert.Throws<LicenseException>(() =>
            {
                var t = new C1SuperTooltip();
                t.Show("<b>Hinweis</b>", new Button(), 1000);
            });
            Assert.Equal(typeof(C1SuperTooltip), tip.LicensedType);
            Assert.Contains("C1SuperTooltip License Not Found", tip.Message);

            var err = Assert.Throws<LicenseException>(() =>
            {
                var p = new C1SuperErrorProvider();
                p.SetError(new TextBox(), "Fehler");
                p.SetError(new TextBox(), "");
            });
            Assert.Equal(typeof(C1SuperErrorProvider), err.LicensedType);
        }
    }
}

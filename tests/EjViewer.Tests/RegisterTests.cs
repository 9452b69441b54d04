using EjViewer.Forms;
using EjViewer.Logic;
using EjViewer.Text;
using Xunit;

namespace EjViewer.Tests
{
    public class RegisterTests
    {
        [Fact]
        public void Connect_WithoutADeviceSaysItCouldNotConnect()
        {
            EjConfiguration.SaveAppSetting(EjConfiguration.PORT_NAME_KEY, "/dev/ttyNONE");
            using (ConnectDialogForm dlg = new ConnectDialogForm())
                Assert.StartsWith(Texts.TEXT_NIE_UDALO_SIE_POLACZYC, dlg.Connect());
        }
    }
}

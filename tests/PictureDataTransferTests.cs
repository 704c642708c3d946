/*
 * Tests moving picture-adjust (.jpd) data between the connected projector and a file through the
 * IEport form. The round trip sets values on the projector, exports User5 to a file, changes those
 * values, and imports the file into User4. It then reads the projector back, expecting the file's
 * values under User4's mode code. The test calls the inner export steps and the dialogs' FileOk
 * handlers directly, in the order the buttons would run them. The second test feeds jpd_param
 * codes into the form's classification methods.
 */
using System.ComponentModel;
using System.IO;
using System.Linq;
using System.Text;
using System.Windows.Forms;
using AppCtrl;
using FileIO_Library;
using Xunit;

namespace AppTests
{
    public class PictureDataTransferTests
    {
        // Sets picture items on the projector itself, as its remote control would.
        private static void OnProjector(AppSession s, params string[] items)
        {
            foreach (string item in items)
            {
                // Calls Remember on the session's projector with the full #PM command text, which
                // changes the projector's state without going through AppControl.
                FormAccess.Call(s.Projector, "Remember", "#PM" + item);
            }
        }

        [Fact]
        public void PictureDataExportedFromOneUserModeIsImportedIntoAnother()
        {
            using (var s = new AppSession())
            {
                s.Connect();
                AppControl c = Program.mainCtrl;
                OnProjector(s, "BR0005", "COFFFE", "GR0010");
                IEport form = IEportSteps.OpenIEport();

                // Film, not a user mode: export is refused with a hint and nothing starts.
                FormAccess.Call(form, "export_jpd_MouseUp", null, null);
                Assert.Null(FormAccess.Get(form, "getJPDThread"));
                Assert.Equal(c.rm.GetString("str_warning9"), ((Label)FormAccess.Get(form, "warning_help")).Text);

                IEportSteps.Pick(form, "menu_pm_jpd", "User5");
                IEportSteps.Pick(form, "menu_cp_jpd", "BT.709");
                Assert.True((bool)FormAccess.Get(form, "pm_flag") && (bool)FormAccess.Get(form, "cp_flag"));
                // Export: what export_jpd and doExport_jpd read, then the save dialog's OK.
                c.initJPDParam();
                c.getInputType();
                c.getJPD_LEO3(ref c.jpd_param);
                string path = Path.Combine(s.Dir, "user5.jpd");
                SaveFileDialog save = (SaveFileDialog)FormAccess.Get(form, "savePictureDataDialog");
                save.FileName = path;
                FormAccess.Call(form, "savePictureDataDialog_FileOk", save, new CancelEventArgs());
                string[] lines = File.ReadAllLines(path);
                // The file keeps User5's mode code 10 and the values set on the projector at the
                // start.
                Assert.Contains("PMPM 10", lines);
                Assert.Contains("PMPR 03", lines);
                Assert.Contains("PMBR 0005", lines);
                Assert.Contains("PMCO FFFE", lines);
                Assert.Contains("PMGR 0010", lines);

                // Import into User4 after the values changed on the projector.
                OnProjector(s, "BR0000", "CO0000", "GR0000");
                IEportSteps.Pick(form, "menu_pm_jpd", "User4");
                OpenFileDialog open = (OpenFileDialog)FormAccess.Get(form, "openPictureDataDialog");
                open.FileName = path;
                FormAccess.Call(form, "openPictureDataDialog_FileOk", open, new CancelEventArgs());
                FormAccess.Call(form, "swJPDImportStatus", true);
                FormAccess.Call(form, "import_jpd_MouseUp", null, null);
                FormAccess.PumpUntil(() => !(bool)FormAccess.Get(form, "onIEport"), 300);
                Assert.Equal(AppControl.ProcessType.DO, c.process_type);

                FileIO.st_parame back = new FileIO.st_parame();
                c.getJPD_LEO3(ref back);
                form.Close();
                // After the import the projector reports mode 0F, the one picked as User4, and the
                // file's BR, CO and GR values replace the zeros.
                Assert.Equal("0F", Encoding.ASCII.GetString(back.pmpm));
                Assert.Equal("0005", Encoding.ASCII.GetString(back.pmbr));
                Assert.Equal("FFFE", Encoding.ASCII.GetString(back.pmco));
                Assert.Equal("0010", Encoding.ASCII.GetString(back.pmgr));
            }
        }

        [Fact]
        public void FileCodesNameTheCustomSlotsAndUserGroupOfTheModel()
        {
            using (var s = new AppSession())
            {
                s.Connect();
                AppControl c = Program.mainCtrl;
                IEport form = new IEport();
                // With these codes the four type fields come out as 2, 3, 2, 1. In the second set
                // the changed gamma, colour temperature and mode codes give 0, 3, 0, 2, while the
                // unchanged pmcb keeps cm_type at 3.
                c.jpd_param.pmgt = Encoding.ASCII.GetBytes("5");
                c.jpd_param.pmcb = Encoding.ASCII.GetBytes("3");
                c.jpd_param.pmcl = Encoding.ASCII.GetBytes("0B");
                c.jpd_param.pmpm = Encoding.ASCII.GetBytes("0E");
                // The form is created but never shown; only its classification fields are read.
                FormAccess.Call(form, "checkCustomSetting");
                FormAccess.Call(form, "checkPicModeUser");
                Assert.Equal(new object[] { 2, 3, 2, 1 }, new[] { "cgamma_type", "cm_type", "ctemp_type", "cpicmode_type" }.Select(f => FormAccess.Get(form, f)));

                // The LEO3 models have no Custom3 colour temperature; User4 is the second group.
                c.jpd_param.pmgt = Encoding.ASCII.GetBytes("07");
                c.jpd_param.pmcl = Encoding.ASCII.GetBytes("0C");
                c.jpd_param.pmpm = Encoding.ASCII.GetBytes("0F");
                FormAccess.Call(form, "checkCustomSetting");
                FormAccess.Call(form, "checkPicModeUser");
                Assert.Equal(new object[] { 0, 3, 0, 2 }, new[] { "cgamma_type", "cm_type", "ctemp_type", "cpicmode_type" }.Select(f => FormAccess.Get(form, f)));
                form.Dispose();
            }
        }
    }
}

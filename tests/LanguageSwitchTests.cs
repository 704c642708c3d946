/*
 * Checks that the settings form's language box switches the resource strings and the form's own
 * labels together. It also checks that leaving through totop without OK restores the saved
 * language. Each test assigns a TopMenu to Program.topMenu before creating settingMenu and
 * disposes it at the end.
 */
using System;
using System.Windows.Forms;
using AppCtrl;
using Xunit;

namespace AppTests
{
    // Job 2: settingMenu's language box -> setLanguage -> Resource_en / Resource_ja.
    public class LanguageSwitchTests
    {
        [Fact]
        public void LanguageBoxGivesJapaneseThenEnglishTexts()
        {
            using (AppSession s = new AppSession())
            {
                Program.topMenu = new TopMenu();
                settingMenu form = new settingMenu();
                form.Show();
                ComboBox box = FormAccess.Get<ComboBox>(form, "language_box");
                Label title = FormAccess.Get<Label>(form, "Title");

                // Index 1 gives the Japanese texts and index 0 the English ones, both in the
                // shared ResourceManager and in the form's Title label.
                box.SelectedIndex = 1;
                Assert.Equal("校正", Program.mainCtrl.rm.GetString("str_icon1"));
                Assert.Equal("設定", title.Text);

                box.SelectedIndex = 0;
                Assert.Equal("Calibration", Program.mainCtrl.rm.GetString("str_icon1"));
                Assert.Equal("Setting", title.Text);
                form.Dispose();
                Program.topMenu.Dispose();
            }
        }

        [Fact]
        public void BackWithoutOkRestoresTheSavedLanguageAndAnUnknownOneIsEnglish()
        {
            using (AppSession s = new AppSession())
            {
                Program.topMenu = new TopMenu();
                settingMenu form = new settingMenu();
                form.Show();
                FormAccess.Get<ComboBox>(form, "language_box").SelectedIndex = 1;
                FormAccess.Click(form, "totop_MouseUp");
                Assert.Equal(0, Program.mainCtrl.languageType);
                Assert.Equal("Calibration", Program.mainCtrl.rm.GetString("str_icon1"));

                // An unknown languageType of 2 makes setLanguage give the English strings.
                Program.mainCtrl.languageType = 2;
                Program.mainCtrl.setLanguage();
                Assert.Equal("Calibration", Program.mainCtrl.rm.GetString("str_icon1"));
                Program.topMenu.Dispose();
            }
        }
    }
}

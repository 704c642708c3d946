/*
 * Drives the settings form through its private handlers and fields, then checks what a new
 * AppControl reads back from the saved init file. The first test seeds that file with other
 * values, fills the form, runs Check and then OK, and reloads. It then shows that a serial of a
 * different length leaves the saved one current. The second test shows that invalid IP and port
 * text leave the control's values as they were, and that Check reports a short password and a
 * closed port.
 */
using System;
using System.Net;
using System.Net.Sockets;
using System.Reflection;
using System.Windows.Forms;
using AppCtrl;
using AppSetingInfoFile;
using Icon_Library;
using Xunit;

namespace AppTests
{
    // Job 1: TopMenu icon5 -> settingMenu; Check -> initNetwork; OK -> saveInitParameter.
    public class SettingsTests
    {
        private static settingMenu Open()
        {
            settingMenu form = new settingMenu();
            form.Show();
            return form;
        }

        private static void TypeIp(settingMenu form, string ip)
        {
            // The setter runs first and getString after it; the second test uses this path to show
            // that a three-part address is not taken.
            IP_ADRS box = FormAccess.Get<IP_ADRS>(form, "IP_ADRS");
            box.IpAdrs = ip;
            box.getString();
        }

        [Fact]
        public void CheckConnectsAndOkSavesTheFormForTheNextStartRefusingAShortSerial()
        {
            using (AppSession s = new AppSession())
            {
                // The file starts at another address and port, so the ones saved below come from the form.
                AppInfoReadWrite rw = new AppInfoReadWrite(AppCtrl.Properties.Resources.str_initPath);
                AppInfo info;
                rw.appInfoLoadXML(out info);
                info.IPAdrs = "127.0.0.2";
                info.portNum = 1;
                rw.AppInfoSaveXML(info);

                // The form is opened only after Program.topMenu is set, and the test disposes of
                // the menu at the end.
                Program.topMenu = new TopMenu();
                settingMenu form = Open();
                TypeIp(form, "127.0.0.1");
                FormAccess.Get<TextBox>(form, "portNo").Text = s.Projector.Port.ToString();
                FormAccess.Get<TextBox>(form, "networkPass").Text = "pass1234";
                // Check only tests the connection: the label reads Connect OK while OkNetWork
                // stays false.
                FormAccess.Click(form, "check_MouseUp");
                Assert.Equal("Connect OK", FormAccess.Get<Label>(form, "check_status").Text);
                Assert.False(Program.mainCtrl.OkNetWork);

                FormAccess.Get<ComboBox>(form, "language_box").SelectedIndex = 1;
                FormAccess.Get<CheckBox>(form, "onMessage").Checked = false;
                FormAccess.Get<RadioButton>(form, "gamma_rb").Checked = true;
                // Index 0 of the step box comes back as gammaCalibType 1 after the reload below.
                FormAccess.Get<ComboBox>(form, "gmStep_box").SelectedIndex = 0;
                FormAccess.Get<TextBox>(form, "screen_size").Text = "120";
                FormAccess.Get<TextBox>(form, "viewing_distance").Text = "4.5";
                FormAccess.Get<TextBox>(form, "serialNo").Text = "JB123456";
                FormAccess.Click(form, "OK_MouseUp");

                // A new AppControl reads the init file again, so these asserts check what OK
                // saved, not what is in memory.
                AppControl restarted = new AppControl();
                Assert.Equal("127.0.0.1", restarted.IP_adrs);
                Assert.Equal(s.Projector.Port, restarted.portNum);
                // network_pass and serial_number are arrays, so each value is checked at its
                // current index.
                Assert.Equal("pass1234", restarted.network_pass[restarted.current_pass]);
                Assert.Equal(1, restarted.languageType);
                Assert.False(restarted.onFocusHelp);
                Assert.True(restarted.swGamma);
                Assert.False(restarted.swColor);
                Assert.Equal(1, restarted.gammaCalibType);
                Assert.Equal(120.0, restarted.screen_size);
                Assert.Equal(4.5, restarted.viewing_distance);
                Assert.Equal("JB123456", restarted.serial_number[restarted.current_num]);

                // A serial of another length takes no slot: the saved one stays current.
                form = Open();
                // Seven characters here against the eight of JB123456.
                FormAccess.Get<TextBox>(form, "serialNo").Text = "JB12345";
                FormAccess.Click(form, "OK_MouseUp");
                restarted = new AppControl();
                Assert.Equal("JB123456", restarted.serial_number[restarted.current_num]);
                // The whole array is searched, so the shorter serial went into no slot at all.
                Assert.DoesNotContain("JB12345", restarted.serial_number);
                Program.topMenu.Dispose();
            }
        }

        [Fact]
        public void BadEntriesKeepTheLastGoodValueAndCheckReportsPasswordAndConnectionFailures()
        {
            using (AppSession s = new AppSession())
            {
                Program.topMenu = new TopMenu();
                settingMenu form = Open();
                TypeIp(form, "127.0.0");
                // The three-part address left IP_adrs at the value the session already held.
                Assert.Equal("127.0.0.1", Program.mainCtrl.IP_adrs);
                FormAccess.Get<TextBox>(form, "portNo").Text = "20x";
                // Non-numeric port text leaves portNum at the session's port.
                Assert.Equal(s.Projector.Port, Program.mainCtrl.portNum);

                // Too short a password is refused before any connection is tried.
                TextBox pass = FormAccess.Get<TextBox>(form, "networkPass");
                Label status = FormAccess.Get<Label>(form, "check_status");
                pass.Text = "abc";
                FormAccess.Click(form, "check_MouseUp");
                Assert.Equal("Password NG", status.Text);

                // A port nothing listens on.
                pass.Text = "";
                // The password was emptied and is not refused, so this Check gets as far as
                // connecting. Port 0 makes the OS pick a free port, and stopping the listener
                // closes it again, so nothing listens there.
                TcpListener free = new TcpListener(IPAddress.Loopback, 0);
                free.Start();
                int closed = ((IPEndPoint)free.LocalEndpoint).Port;
                free.Stop();
                FormAccess.Get<TextBox>(form, "portNo").Text = closed.ToString();
                FormAccess.Click(form, "check_MouseUp");
                Assert.Equal("Connect NG", status.Text);
                form.Dispose();
                Program.topMenu.Dispose();
            }
        }
    }
}

using System;
using System.IO;
using AppCtrl;
using AppSetingInfoFile;
using Xunit;

// The tests share Program.mainCtrl and the process environment, so they run one at a time.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace AppTests
{
    // The program as Program.Main joins it (AppControl, then TopMenu), with its settings XML in a
    // folder of the test's own and pointed at the projector stand-in on a free loopback port.
    public sealed class AppSession : IDisposable
    {
        public const string SERIAL = "AB123456";
        public readonly string Dir;
        public readonly ProjectorStub.Server Projector;

        public AppSession(string model = "B5A1")
        {
            Dir = Path.Combine(Path.GetTempPath(), "apptest-" + Guid.NewGuid().ToString("N"));
            Directory.CreateDirectory(Dir);
            Environment.SetEnvironmentVariable("XDG_CONFIG_HOME", Dir);
            Environment.SetEnvironmentVariable("PJSTUB_STATE", Path.Combine(Dir, "pjstub_state"));
            Projector = new ProjectorStub.Server(0, model);
            Projector.Start();

            AppInfo info = new AppInfo();
            info.IPAdrs = "127.0.0.1";
            info.portNum = Projector.Port;
            info.serialNum[0] = SERIAL;
            info.backupPath = Dir;
            Assert.Equal(Result.SUCCESS, new AppInfoReadWrite(AppCtrl.Properties.Resources.str_initPath).AppInfoSaveXML(info));

            Program.mainCtrl = new AppControl();
        }

        // Connects and reads the model as TopMenu does before every job but Settings.
        public void Connect()
        {
            Program.mainCtrl.initNetwork(Network_Library.CmdProc.CommandMode.Cedia);
            Assert.True(Program.mainCtrl.OkNetWork);
            Program.mainCtrl.getModelType();
            Assert.Equal(AppControl.ProcessType.DO, Program.mainCtrl.process_type);
        }

        public void Dispose()
        {
            Program.mainCtrl.shutDownNetwork();
            Projector.Stop();
            try { Directory.Delete(Dir, true); } catch (IOException) { }
        }
    }
}

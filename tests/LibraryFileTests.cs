/*
 * Round-trips two file formats: a calibration .cbd through SaveCaribData and OpenCaribData, and
 * the settings XML through AppInfoReadWrite.
 */
using System;
using System.IO;
using AppSetingInfoFile;
using FileIO_Library;
using Xunit;

namespace AppTests
{
    public class LibraryFileTests
    {
        [Fact]
        public void CalibrationFileWithZeroP1BankCarriesTheUncorrectedTableInEveryChannel()
        {
            string path = Path.Combine(Path.GetTempPath(), Guid.NewGuid() + ".cbd");
            byte[] header = new byte[128];
            header[28] = 128;   // 36-entry M2 table
            header[29] = 0;     // P1 tables replaced by InitArrayZEUS
            ushort[] m2 = new ushort[288];
            for (int i = 0; i < 36; i++) m2[i] = (ushort)(i * 1000 + 7);
            // A 60000-byte file is put in place first. The exact length check below then shows
            // that saving replaces the old contents rather than writing over their start.
            File.WriteAllBytes(path, new byte[60000]);     // a longer file saved earlier
            Assert.True(FileIO.SaveCaribData(path, header, new ushort[4096], new ushort[4096], new ushort[4096], m2));
            // Expected length is a 128-byte header, three tables of 4096 ushorts at 2 bytes each
            // (24576 bytes), and 36 M2 entries at 2 bytes each (72 bytes).
            Assert.Equal(128 + 6 * 4096 + 72, new FileInfo(path).Length);

            byte[] h = new byte[128];
            ushort[] r = new ushort[4096], g = new ushort[4096], b = new ushort[4096], m = new ushort[288];
            Assert.True(FileIO.OpenCaribData(path, ref h, ref r, ref g, ref b, ref m));
            File.Delete(path);

            Assert.Equal(128, h[28]);
            // The all-zero tables passed to the save do not come back. All three channels read the
            // same non-zero table.
            Assert.Equal(r, g);
            Assert.Equal(r, b);
            Assert.Equal(0, r[0]);
            Assert.Equal(512, r[2048]);             // 2048 / 262144 in the 16-bit scale
            Assert.Equal(64, r[2049]);              // (2049 - 2111) * 32 + 2048
            Assert.Equal(65535, r[4095]);
            for (int i = 0; i < 36; i++) Assert.Equal(m2[i], m[i]);
        }

        [Fact]
        public void SettingsXmlComesBackAsSaved()
        {
            // The name is resolved under the ApplicationData folder, inside a fresh GUID folder
            // that is deleted after the load.
            string name = "/" + Guid.NewGuid() + "/setting.xml";
            AppInfo info = new AppInfo();
            info.IPAdrs = "127.0.0.1";
            info.portNum = 20600;
            info.languageType = 1;
            info.screenSize = 120.5;
            Assert.Equal(Result.SUCCESS, new AppInfoReadWrite(name).AppInfoSaveXML(info));

            AppInfo back;
            new AppInfoReadWrite(name).appInfoLoadXML(out back);
            Directory.Delete(Path.GetDirectoryName(Environment.GetFolderPath(Environment.SpecialFolder.ApplicationData) + name), true);
            Assert.Equal("127.0.0.1", back.IPAdrs);
            Assert.Equal(20600, back.portNum);
            Assert.Equal(1, back.languageType);
            Assert.Equal(120.5, back.screenSize);

            new AppInfoReadWrite(name).appInfoLoadXML(out back);   // file gone: defaults
            Assert.Equal(new AppInfo().portNum, back.portNum);
        }
    }
}

/*
 * Round-trips st_parame through the LEO3, MK5 and MK6 picture-adjust writers and readers. Every
 * byte[] field gets a distinct value, and three of them get 512-byte tables. Check asserts that
 * each field listed for the format comes back equal, matched by the part of its name after the
 * first two characters. Every other field must stay null. A last case shows the MK6 reader
 * skipping an unknown key and a blank line.
 */
using System;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Text;
using FileIO_Library;
using Xunit;

namespace AppTests
{
    public class PictureAdjustFileTests
    {
        /// <summary>
        /// These delegates match the FileIO Save and Open methods, so one Check method serves all
        /// three formats.
        /// </summary>
        delegate bool Save(string path, FileIO.st_parame param);
        delegate bool Open(string path, ref FileIO.st_parame param);

        // The fields each format carries, as its reader takes them.
        const string LEO3 = "pm di pr cl cc gr gg gb or og ob gt fw fr fg fb cn br co ti dc rn gc dr dg db rw rr rg rb kw kr kg kb cb "
            + "hr hy hg hc hb hm sr sy sg sc sb sm lr ly lg lc lb lm ll cm me la lp cv us gm en tl bn qn";
        const string MK5 = "pm pr cl cc gr gg gb or og ob gt fw fr fg fb cn br co ti rn mn bn gc gf rw rr rg rb kw kr kg kb cb "
            + "ar ao ay ag ac ab am hr ho hy hg hc hb hm sr so sy sg sc sb sm lr lo ly lg lc lb lm cm cd la lp cv "
            + "rp en dy st me gm ll tm tl dr dg db";
        const string MK6 = "pm an di pr cl cc gr gg gb or og ob gt fw fr fg fb cn br co ti rn mn gc gf rw rr rg rb kw kr kg kb cb "
            + "ar ao ay ag ac ab am hr ho hy hg hc hb hm sr so sy sg sc sb sm lr lo ly lg lc lb lm cm la lp cv "
            + "ma us rp en dy st me gm ll tm tl dr dg db";

        [Fact]
        public void PictureAdjustFilesComeBackAsSavedAndSkipUnknownKeys()
        {
            FieldInfo[] fields = typeof(FileIO.st_parame).GetFields();
            // The struct is boxed so that FieldInfo.SetValue writes into one object. Setting
            // fields on an unboxed struct would change only a temporary copy.
            object boxed = new FileIO.st_parame();
            for (int i = 0; i < fields.Length; i++)
            {
                // Each value is ASCII "0" plus the field index, for example "012" for field 12, so
                // no two fields share a value. The three tables instead hold n * 7 + i, wrapped to
                // a byte.
                byte[] v = Encoding.ASCII.GetBytes("0" + i);
                if (fields[i].Name == "pmdr" || fields[i].Name == "pmdg" || fields[i].Name == "pmdb")
                    v = Enumerable.Range(0, 512).Select(n => (byte)(n * 7 + i)).ToArray();
                fields[i].SetValue(boxed, v);
            }
            FileIO.st_parame saved = (FileIO.st_parame)boxed;

            Check(FileIO.SavePictureAdjustData_LEO3, FileIO.OpenPictureAdjustData_LEO3, saved, LEO3, fields);
            Check(FileIO.SavePictureAdjustData_MK5, FileIO.OpenPictureAdjustData_MK5, saved, MK5, fields);
            Check(FileIO.SavePictureAdjustData_MK6, FileIO.OpenPictureAdjustData_MK6, saved, MK6, fields);

            // A line with a key the reader does not know is passed over; the lines around it are read.
            string path = Path.GetTempFileName();
            File.WriteAllText(path, "PMPM 0C\nPMZZ 99\n\nPMUS 05\n");
            FileIO.st_parame back = new FileIO.st_parame();
            Assert.True(FileIO.OpenPictureAdjustData_MK6(path, ref back));
            File.Delete(path);
            Assert.Equal("0C", Encoding.ASCII.GetString(back.pmpm));
            Assert.Equal("05", Encoding.ASCII.GetString(back.pmus));
        }

        static void Check(Save save, Open open, FileIO.st_parame saved, string carried, FieldInfo[] fields)
        {
            string path = Path.GetTempFileName();
            Assert.True(save(path, saved));
            FileIO.st_parame back = new FileIO.st_parame();
            Assert.True(open(path, ref back));
            File.Delete(path);

            string[] names = carried.Split(' ');
            foreach (FieldInfo f in fields)
            {
                // The reader must leave fields outside its format null. A field that is written or
                // read by mistake then shows up as a mismatch.
                if (names.Contains(f.Name.Substring(2)))
                    Assert.Equal((byte[])f.GetValue(saved), (byte[])f.GetValue(back));
                else
                    Assert.Null(f.GetValue(back));
            }
        }
    }
}

/*
 * Reads and writes fixed-layout binary files that begin with a 128-byte header followed by tables
 * of 16-bit values or doubles, and writes text files of keyed picture-adjustment fields. Each
 * binary Save method has an Open partner that walks the same layout in the same order. For the log
 * and LUT formats, bytes 28 and 30 of the header decide how many entries follow, so the reader
 * must parse the header before the tables. 16-bit tables are stored as the low bytes of each table
 * in turn, then the high bytes in the same table order, and the readers rebuild each value by
 * adding the high byte times 256. The Open methods fill arrays the caller has already allocated,
 * and show a message box and return false when the file is missing.
 */
using System;
using System.Text;
using System.Windows.Forms;

namespace FileIO_Library
{
    public partial class FileIO
    {

        /// <summary>
        /// Offset in the 128-byte header of the byte that sets the size of the trailing Array4
        /// table in SaveCaribData and OpenCaribData (0 gives 576 bytes, 128 gives 72, anything else
        /// 18). checkCaribData tests this same byte against zero.
        /// </summary>
        private const int ADRS_H_M2BANKNO = 28;
        /// <summary>
        /// Header offset tested only by SaveCaribData: when this byte is 0, InitArrayZEUS replaces
        /// all three caller tables in the file. OpenCaribData never reads this byte, so it loads
        /// whichever tables were stored.
        /// </summary>
        private const int ADRS_H_P1BANKNO = 29;
        /// <summary>
        /// Header offset of the code that sets how many doubles per curve the log files hold;
        /// SaveCaribLog and OpenCalibLog map it through the GSTEP constants below.
        /// </summary>
        private const int ADRS_H_GAMMASTEP = 30;
        /// <summary>
        /// Entry count for code 0.
        /// </summary>
        private const int GSTEP_ORIGIN = 20;
        /// <summary>
        /// Entry count for code 1.
        /// </summary>
        private const int GSTEP_09 = 9;
        /// <summary>
        /// Entry count for code 3. Code 3 maps to 17 and code 2 to 33, so the codes are not in size
        /// order.
        /// </summary>
        private const int GSTEP_17 = 17;

        /// <summary>
        /// Entry count for code 2, and the largest of the four counts.
        /// </summary>
        private const int GSTEP_33 = 33;

        /// <summary>
        /// Divisor of the 4913-entry colour tables in both colour profile methods. Saving and
        /// opening divide by the same constant, so the two stay matched, and with the value 1 all
        /// 4913 entries are stored.
        /// </summary>
        private const int COLORSTEP = 1;
        private const int MG0_DATA_LENGTH = 24;

        private const int MG0_DATA_NUM = 12;

        // The uncorrected P1 table of the ZEUS-type models (the curve of initTargetLUT_ZEUS in the
        // table's 16-bit scale), written by SaveCaribData when header byte 29 is 0.
        private static readonly UInt16[] InitArrayZEUS = makeInitArrayZEUS();

        /// <summary>
        /// Builds the 4096-entry table once, for the static field initializer. Up to index 2048 the
        /// value is i / 4 with integer division, so index 2048 gives 512. Above that, the value
        /// rises by 32 per step and reaches 2048 at index 2111. Index 4094 gives 1983 * 32 + 2048 =
        /// 65504, which fits in a UInt16.
        /// </summary>
        private static UInt16[] makeInitArrayZEUS()
        {
            UInt16[] table = new UInt16[4096];
            for (int i = 0; i < 4096; i++)
            {
                int val = (i <= 2048) ? i / 4 : (i - 2111) * 32 + 2048;
                // Index 4095 would give 1984 * 32 + 2048 = 65536, one past the UInt16 range.
                // Math.Min caps it at 65535, where the unchecked cast would otherwise wrap it to
                // 0.
                table[i] = (UInt16)Math.Min(val, 0xFFFF);
            }
            return table;
        }


      //保存カラープロファイルファイル
        public static bool SaveColorProfileData(string path, byte[] Array0, UInt16[] Array1, UInt16[] Array2,UInt16[] Array3, UInt16[] Array4, UInt16[] Array5,UInt16[] Array6)
        {
            // Writes 128 header bytes, then Array1..Array3 as 4913 low bytes each followed by 4913
            // high bytes each, then Array4..Array6 the same way with 4096 entries each. That is
            // 128 + 6 * 4913 + 6 * 4096 = 54182 bytes in all. File.Create truncates an existing
            // file. I/O errors and arrays shorter than these counts surface as exceptions partway
            // through the write, not as false.
            byte data1=0x00;
            byte data2=0x00;
            using (System.IO.BinaryWriter bw =
                new System.IO.BinaryWriter(System.IO.File.Create(path)))
            {
                // The header is copied verbatim; none of its bytes change the layout of this
                // format.
                for (int n = 0; n < 128; n++)
                {
                    data1 = Array0[n];
                    bw.Write(data1);
                }

                // Array1..Array3 go out in full one after another, each needing at least 4913
                // elements.
                for (int n = 0; n < 4913 / COLORSTEP; n++)
                {
                    // % 0x100 keeps the low byte: 0x1234 is written here as 0x34, and its 0x12
                    // goes out in the high-byte pass below.
                    data2 = (byte)(Array1[n] % 0x100);
                    bw.Write(data2);
                }
                for (int n = 0; n < 4913 / COLORSTEP; n++)
                {
                    data2 = (byte)(Array2[n] % 0x100);
                    bw.Write(data2);
                }
                for (int n = 0; n < 4913 / COLORSTEP; n++)
                {
                    data2 = (byte)(Array3[n] % 0x100);
                    bw.Write(data2);
                }

                // High-byte pass, in the same Array1, Array2, Array3 order as the low-byte pass;
                // OpenColorProfileData relies on this order to pair each high byte with its low
                // byte.
                for (int n = 0; n < 4913 / COLORSTEP; n++)
                {
                    // / 0x100 keeps the high byte; a UInt16 divided by 256 is at most 255, so the
                    // byte cast loses nothing.
                    data2 = (byte)(Array1[n] / 0x100);
                    bw.Write(data2);
                }
                for (int n = 0; n < 4913 / COLORSTEP; n++)
                {
                    data2 = (byte)(Array2[n] / 0x100);
                    bw.Write(data2);
                }
                for (int n = 0; n < 4913 / COLORSTEP; n++)
                {
                    data2 = (byte)(Array3[n] / 0x100);
                    bw.Write(data2);
                }

                // The 4096-entry tables follow the same split: three low-byte runs, then three
                // high-byte runs.
                for (int i = 0; i < 4096; i++)
                {
                    data2 = (byte)(Array4[i] % 0x100);
                    bw.Write(data2);
                }
                for (int i = 0; i < 4096; i++)
                {
                    data2 = (byte)(Array5[i] % 0x100);
                    bw.Write(data2);
                }
                for (int i = 0; i < 4096; i++)
                {
                    data2 = (byte)(Array6[i] % 0x100);
                    bw.Write(data2);
                }

                for (int i = 0; i < 4096; i++)
                {
                    data2 = (byte)(Array4[i] / 0x100);
                    bw.Write(data2);
                }
                for (int i = 0; i < 4096; i++)
                {
                    data2 = (byte)(Array5[i] / 0x100);
                    bw.Write(data2);
                }
                for (int i = 0; i < 4096; i++)
                {
                    data2 = (byte)(Array6[i] / 0x100);
                    bw.Write(data2);
                }
            }
            return true;
        }

      //読み込みカラープロファイルファイル
        public static bool OpenColorProfileData(string path,ref byte[] Array0, ref UInt16[] Array1, ref UInt16[] Array2, ref UInt16[] Array3,ref UInt16[] Array4, ref UInt16[] Array5, ref UInt16[] Array6)
        {
            // Reads the layout SaveColorProfileData writes, in the same order, into the caller's
            // arrays. These must already hold at least 128, 4913 and 4096 elements; only their
            // elements are replaced. A file shorter than 54182 bytes makes ReadByte throw
            // EndOfStreamException, which is not caught here, so the arrays are left partly
            // filled. Bytes past the layout are ignored.
            byte data1 = 0x00;
            byte data2 = 0x00;
            // A missing file is reported to the user and yields false with the arrays untouched.
            if (!System.IO.File.Exists(path))
            {
                MessageBox.Show("File Not Found!");
                return false;
            }
            else
            {
                // The using block disposes the reader, and with it the file, even when a read
                // throws.
                using (System.IO.BinaryReader br =
                    new System.IO.BinaryReader(System.IO.File.OpenRead(path)))
                {
                    for (int n = 0; n < 128; n++)
                    {
                        data1 = br.ReadByte();
                        Array0[n] = data1;
                    }

                    // The first pass stores only low bytes, in Array1, Array2, Array3 order.
                    for (int n = 0; n < 4913 / COLORSTEP; n++)
                    {
                        data2 = br.ReadByte();
                        // Assigning the low byte overwrites any old value, so the high-byte pass
                        // adds onto a clean value.
                        Array1[n] =  data2;
                    }
                    for (int n = 0; n < 4913 / COLORSTEP; n++)
                    {
                        data2 = br.ReadByte();
                        Array2[n] =  data2;
                    }
                    for (int n = 0; n < 4913 / COLORSTEP; n++)
                    {
                        data2 = br.ReadByte();
                        Array3[n] =  data2;
                    }

                    for (int n = 0; n < 4913 / COLORSTEP; n++)
                    {
                        data2 = br.ReadByte();
                        // Adds the high byte back: low 0x34 then high 0x12 gives 0x34 + 0x1200 =
                        // 0x1234. The sum stays within 0xFFFF, since the low part is below 0x100
                        // and the high part at most 0xFF00.
                        Array1[n] += (UInt16)(data2 * 0x100);
                    }
                    for (int n = 0; n < 4913 / COLORSTEP; n++)
                    {
                        data2 = br.ReadByte();
                        Array2[n] += (UInt16)(data2 * 0x100);
                    }
                    for (int n = 0; n < 4913 / COLORSTEP; n++)
                    {
                        data2 = br.ReadByte();
                        Array3[n] += (UInt16)(data2 * 0x100);
                    }

                    // The 4096-entry tables are rebuilt the same way, low bytes first.
                    for (int i = 0; i < 4096; i++)
                    {
                        data2 = br.ReadByte();
                        Array4[i] = data2;
                    }
                    for (int i = 0; i < 4096; i++)
                    {
                        data2 = br.ReadByte();
                        Array5[i] =  data2;
                    }
                    for (int i = 0; i < 4096; i++)
                    {
                        data2 = br.ReadByte();
                        Array6[i] = data2;
                    }

                    // High bytes of the 4096-entry tables are added just as for the 4913-entry
                    // ones.
                    for (int i = 0; i < 4096; i++)
                    {
                        data2 = br.ReadByte();
                        Array4[i] += (UInt16)(data2 * 0x100);
                    }
                    for (int i = 0; i < 4096; i++)
                    {
                        data2 = br.ReadByte();
                        Array5[i] += (UInt16)(data2 * 0x100);
                    }
                    for (int i = 0; i < 4096; i++)
                    {
                        data2 = br.ReadByte();
                        Array6[i] += (UInt16)(data2 * 0x100);
                    }
                }
                return true;
            }
        }

      //計測データファイルをダウンロードする
        public static bool SaveCaribLog(string path, byte[] Array0, double[] Array1, double[] Array2, double[] Array3, double[] Array4, double[] Array5, double[] Array6)
        {
            // Writes 128 header bytes, then num doubles from each of Array1, Array2 and Array3 in
            // turn, then twelve doubles from indexes 0 to 3 of Array4..Array6. BinaryWriter writes
            // each double as 8 little-endian bytes. Code 2 in the header therefore gives 128 + 3 *
            // 33 * 8 + 12 * 8 = 1016 bytes. Array1..Array3 need at least num elements and
            // Array4..Array6 at least four.
            int num = 0;
            byte data1 = 0x00;
            double data4 = 0;

            // The count comes from the caller's header, which is written unchanged, so
            // OpenCalibLog reading the same byte back derives the same count.
            if (Array0[ADRS_H_GAMMASTEP] == 0) {
                num = GSTEP_ORIGIN;
            }
            else if (Array0[ADRS_H_GAMMASTEP] == 1) {
                num = GSTEP_09;
            }
            else if (Array0[ADRS_H_GAMMASTEP] == 2) {
                num = GSTEP_33;
            }
            else if (Array0[ADRS_H_GAMMASTEP] == 3) {
                num = GSTEP_17;
            }
            else {
                // An unknown code writes no curve entries; only the header and the twelve fixed
                // doubles are stored.
                num = 0;
            }
            using (System.IO.BinaryWriter bw =
                new System.IO.BinaryWriter(System.IO.File.Create(path)))
            {
                // The header bytes go out unchanged, byte 30 included, so the file carries the
                // code that sets its own length.
                for (int n = 0; n < 128; n++)
                {
                    data1 = Array0[n];
                    bw.Write(data1);
                }

                // All num entries of Array1 are written before any of Array2, and the reader fills
                // each array in the same order.
                for (int n = 0; n < num; n++)
                {
                    data4 = Array1[n];
                    bw.Write(data4);
                }
                for (int n = 0; n < num; n++)
                {
                    data4 = Array2[n];
                    bw.Write(data4);
                }
                for (int n = 0; n < num; n++)
                {
                    data4 = Array3[n];
                    bw.Write(data4);
                }

                // Each of these loops runs once, with n only 0, so the index n*4+k is just k. The
                // twelve values are interleaved by index: Array4[0], Array5[0], Array6[0], then
                // index 1 of each, and so on up to index 3.
                for (int n = 0; n < 1; n++)
                {
                    data4 = Array4[n*4];
                    bw.Write(data4);
                }
                for (int n = 0; n < 1; n++)
                {
                    data4 = Array5[n*4];
                    bw.Write(data4);
                }
                for (int n = 0; n < 1; n++)
                {
                    data4 = Array6[n*4];
                    bw.Write(data4);
                }

                // Second group: index 1 of Array4, Array5 and Array6 in turn.
                for (int n = 0; n < 1; n++)
                {
                    data4 = Array4[n*4+1];
                    bw.Write(data4);
                }
                for (int n = 0; n < 1; n++)
                {
                    data4 = Array5[n*4+1];
                    bw.Write(data4);
                }
                for (int n = 0; n < 1; n++)
                {
                    data4 = Array6[n*4+1];
                    bw.Write(data4);
                }

                // Third group: index 2 of each array.
                for (int n = 0; n < 1; n++)
                {
                    data4 = Array4[n*4+2];
                    bw.Write(data4);
                }
                for (int n = 0; n < 1; n++)
                {
                    data4 = Array5[n*4+2];
                    bw.Write(data4);
                }
                for (int n = 0; n < 1; n++)
                {
                    data4 = Array6[n*4+2];
                    bw.Write(data4);
                }

                // Last group: index 3 of each array. OpenCalibLog reads the four groups back in
                // this exact order.
                for (int n = 0; n < 1; n++)
                {
                    data4 = Array4[n*4+3];
                    bw.Write(data4);
                }
                for (int n = 0; n < 1; n++)
                {
                    data4 = Array5[n*4+3];
                    bw.Write(data4);
                }
                for (int n = 0; n < 1; n++)
                {
                    data4 = Array6[n*4+3];
                    bw.Write(data4);
                }
            }
            return true;
        }

      //計測データファイルをアップロードする
        public static bool OpenCalibLog(string path,ref byte[] Array0,ref double[] Array1, ref double[] Array2, ref double[] Array3, ref double[] Array4, ref double[] Array5, ref double[] Array6)
        {
            // Reads the log format written by SaveCaribLog. The header is read first because byte
            // 30 decides how many doubles each of the first three arrays receives. The
            // code-to-count mapping must match the writer's, or every later value shifts. Arrays
            // are filled in place and must already be large enough.
            int num=0;
            int num2 = 0;
            byte data1 = 0x00;
            double data4 = 0;

            // A missing file gives a message box and false, with the arrays untouched.
            if (!System.IO.File.Exists(path))
            {
                MessageBox.Show("File Not Found!");
                return false;
            }
            else
            {
                // ReadByte and ReadDouble throw EndOfStreamException on a file shorter than the
                // layout. Nothing here catches it, so the caller sees the exception with the
                // arrays partly filled.
                using (System.IO.BinaryReader br =
                    new System.IO.BinaryReader(System.IO.File.OpenRead(path)))
                {
                    // The header read from the file replaces the caller's Array0 bytes, and byte
                    // 30 of the value just read sets num.
                    for (int n = 0; n < 128; n++)
                    {
                        data1 = br.ReadByte();
                        Array0[n] = data1;
                    }

                    if (Array0[ADRS_H_GAMMASTEP] == 0) {
                        num = GSTEP_ORIGIN;
                    }
                    else if (Array0[ADRS_H_GAMMASTEP] == 1) {
                        num = GSTEP_09;
                    }
                    else if (Array0[ADRS_H_GAMMASTEP] == 2) {
                        num = GSTEP_33;
                    }
                    else if (Array0[ADRS_H_GAMMASTEP] == 3) {
                        num = GSTEP_17;
                    }
                    else {
                        num = 0;
                    }
                    // num2 = 1 makes each loop below read a single value. Array4..Array6 thus
                    // receive indexes 0 to 3 in the writer's interleaved order and need at least
                    // four elements each.
                    num2 = 1;

                    // Array1..Array3 must each hold at least num elements for the code found in
                    // the file; for code 2, that is 33.
                    for (int n = 0; n < num; n++)
                    {
                        data4 = br.ReadDouble();
                        Array1[n] = data4;
                    }
                    for (int n = 0; n < num; n++)
                    {
                        data4 = br.ReadDouble();
                        Array2[n] = data4;
                    }
                    for (int n = 0; n < num; n++)
                    {
                        data4 = br.ReadDouble();
                        Array3[n] = data4;
                    }

                    for (int n = 0; n < num2; n++)
                    {
                        data4 = br.ReadDouble();
                        Array4[n*4] = data4;
                    }
                    for (int n = 0; n < num2; n++)
                    {
                        data4 = br.ReadDouble();
                        Array5[n*4] = data4;
                    }
                    for (int n = 0; n < num2; n++)
                    {
                        data4 = br.ReadDouble();
                        Array6[n*4] = data4;
                    }

                    for (int n = 0; n < num2; n++)
                    {
                        data4 = br.ReadDouble();
                        Array4[n*4+1] = data4;
                    }
                    for (int n = 0; n < num2; n++)
                    {
                        data4 = br.ReadDouble();
                        Array5[n*4+1] = data4;
                    }
                    for (int n = 0; n < num2; n++)
                    {
                        data4 = br.ReadDouble();
                        Array6[n*4+1] = data4;
                    }

                    for (int n = 0; n < num2; n++)
                    {
                        data4 = br.ReadDouble();
                        Array4[n*4+2] = data4;
                    }
                    for (int n = 0; n < num2; n++)
                    {
                        data4 = br.ReadDouble();
                        Array5[n*4+2] = data4;
                    }
                    for (int n = 0; n < num2; n++)
                    {
                        data4 = br.ReadDouble();
                        Array6[n*4+2] = data4;
                    }

                    for (int n = 0; n < num2; n++)
                    {
                        data4 = br.ReadDouble();
                        Array4[n*4+3] = data4;
                    }
                    for (int n = 0; n < num2; n++)
                    {
                        data4 = br.ReadDouble();
                        Array5[n*4+3] = data4;
                    }
                    for (int n = 0; n < num2; n++)
                    {
                        data4 = br.ReadDouble();
                        Array6[n*4+3] = data4;
                    }
                }
                return true;
            }
        }

      //リニア補正データ（LUTデータ）ファイルのダウンロード
        public static bool SaveCaribData(string path,byte[] Array0,UInt16[] Array1, UInt16[] Array2, UInt16[] Array3,UInt16[] Array4)
        {
            // num0 is the header length. Each main table takes num1 = 8192 bytes in the file, so
            // num1 / 2 = 4096 entries of two bytes.
            int num0 = 128;
            byte data1 = 0x00;
            byte data2 = 0x00;
            int num1 = 8192;

            // num2 is a byte count, so Array4 contributes num2 / 2 entries.
            int num2;
            bool initArrayFlg = false;

            // Layout: 128 header bytes, then the low bytes of the three main tables (4096 each),
            // then their high bytes, then num2 / 2 low bytes and num2 / 2 high bytes of Array4.
            // With byte 28 equal to 0 the file is 128 + 6 * 4096 + 576 = 25280 bytes; with 128 it
            // is 24776, otherwise 24722.
            using (System.IO.BinaryWriter bw =
                new System.IO.BinaryWriter(System.IO.File.Create(path))
            )
            {
                // The header is written unchanged, so bytes 28 and 29 in the file match the values
                // tested below.
                for (int n = 0; n < num0; n++)
                {
                    data1 = Array0[n];
                    bw.Write(data1);
                }

                // When byte 29 is 0, all three tables are written from InitArrayZEUS, and
                // Array1..Array3 are never indexed in that case.
                if (Array0[ADRS_H_P1BANKNO] == 0) {
                    initArrayFlg = true;
                }
                else {
                    initArrayFlg = false;
                }

                // Maps byte 28 to a byte count for Array4: 0 gives 576 bytes (288 entries), 128
                // gives 72 (36 entries), and any other value 18 (9 entries). OpenCaribData repeats
                // this mapping, and the two must stay identical.
                if (Array0[ADRS_H_M2BANKNO] == 0)
                    num2 = 576;
                else if (Array0[ADRS_H_M2BANKNO] == 128)
                    num2 = 72;
                else
                    num2 = 18;

                // First of three low-byte runs of 4096 entries.
                for (int n = 0; n < (num1 / 2); n++)
                {
                    // The flag is tested per entry but does not change inside the loop, so a whole
                    // table comes from one source.
                    if (initArrayFlg) {
                        data2 = (byte)(InitArrayZEUS[n] % 0x100);
                    }
                    else {
                        data2 = (byte)(Array1[n] % 0x100);
                    }
                    bw.Write(data2);
                }
                for (int n = 0; n < (num1 / 2); n++)
                {
                    if (initArrayFlg) {
                        data2 = (byte)(InitArrayZEUS[n] % 0x100);
                    }
                    else {
                        data2 = (byte)(Array2[n] % 0x100);
                    }
                    bw.Write(data2);
                }
                for (int n = 0; n < (num1 / 2); n++)
                {
                    if (initArrayFlg) {
                        data2 = (byte)(InitArrayZEUS[n] % 0x100);
                    }
                    else {
                        data2 = (byte)(Array3[n] % 0x100);
                    }
                    bw.Write(data2);
                }

                // High-byte pass, in the same table order as the low-byte pass.
                for (int n = 0; n < (num1 / 2); n++)
                {
                    if (initArrayFlg) {
                        data2 = (byte)(InitArrayZEUS[n] / 0x100);
                    }
                    else {
                        data2 = (byte)(Array1[n] / 0x100);
                    }
                    bw.Write(data2);
                }
                for (int n = 0; n < (num1 / 2); n++)
                {
                    if (initArrayFlg) {
                        data2 = (byte)(InitArrayZEUS[n] / 0x100);
                    }
                    else {
                        data2 = (byte)(Array2[n] / 0x100);
                    }
                    bw.Write(data2);
                }
                for (int n = 0; n < (num1 / 2); n++)
                {
                    if (initArrayFlg) {
                        data2 = (byte)(InitArrayZEUS[n] / 0x100);
                    }
                    else {
                        data2 = (byte)(Array3[n] / 0x100);
                    }
                    bw.Write(data2);
                }

                // Array4 is written low bytes first, then high bytes, like the main tables, and
                // needs at least num2 / 2 elements.
                for (int n = 0; n < (num2 / 2); n++)
                {
                    data2 = (byte)(Array4[n] % 0x100);
                    bw.Write(data2);
                }

                for (int n = 0; n < (num2 / 2); n++)
                {
                    data2 = (byte)(Array4[n] / 0x100);
                    bw.Write(data2);
                }
            }
            return true;
        }

      //リニア補正データ（LUTデータ）ファイルのアップロード
        public static bool OpenCaribData(string path,ref byte[] Array0,ref UInt16[] Array1, ref UInt16[] Array2, ref UInt16[] Array3,ref UInt16[] Array4)
        {
            // Reads the layout SaveCaribData writes. Byte 29 is not consulted, so a file written
            // with the InitArrayZEUS substitution loads that curve into all three tables. Arrays
            // are filled in place: Array1..Array3 need at least 4096 elements and Array4 at least
            // num2 / 2.
            byte data1 = 0x00;
            byte data2 = 0x00;
            // The initial 18 is replaced once the header has been read below.
            int num2 = 18;
            int num1 = 8192;

            if (!System.IO.File.Exists(path))
            {
                MessageBox.Show("File Not Found!");
                return false;
            }
            else
            {
                using (System.IO.BinaryReader br =
                   new System.IO.BinaryReader(System.IO.File.OpenRead(path))
                )
                {
                    // The header must be read first, because only then is the Array4 size known.
                    for (int n = 0; n < 128; n++)
                    {
                        data1 = br.ReadByte();
                        Array0[n] = data1;
                    }

                    // Same byte-28 mapping as SaveCaribData: 576, 72 or 18 bytes.
                    if (Array0[ADRS_H_M2BANKNO] == 0)
                        num2 = 576;
                    else if (Array0[ADRS_H_M2BANKNO] == 128)
                        num2 = 72;
                    else
                        num2 = 18;

                    // Low bytes of all three tables come first. The stored bytes 0x00 and later
                    // 0x80 rebuild 0x8000.
                    for (int n = 0; n < (num1 / 2); n++)
                    {
                        data2 = br.ReadByte();
                        Array1[n] = data2;
                    }
                    for (int n = 0; n < (num1 / 2); n++)
                    {
                        data2 = br.ReadByte();
                        Array2[n] = data2;
                    }
                    for (int n = 0; n < (num1 / 2); n++)
                    {
                        data2 = br.ReadByte();
                        Array3[n] = data2;
                    }

                    // High bytes are added to the low bytes read above, in the same table order
                    // SaveCaribData uses.
                    for (int n = 0; n < (num1 / 2); n++)
                    {
                        data2 = br.ReadByte();
                        Array1[n] +=  (UInt16)(data2 * 0x100);
                    }
                    for (int n = 0; n < (num1 / 2); n++)
                    {
                        data2 = br.ReadByte();
                        Array2[n] +=  (UInt16)(data2 * 0x100);
                    }
                    for (int n = 0; n < (num1 / 2); n++)
                    {
                        data2 = br.ReadByte();
                        Array3[n] +=  (UInt16)(data2 * 0x100);
                    }

                    // Only the Array4 reads are guarded. If the file ends early here, or Array4 is
                    // too short, the method returns false with the header and the three main
                    // tables already filled. A file that ends before Array4 throws
                    // EndOfStreamException from the reads above, which escapes this method.
                    try
                    {
                        // num2 / 2 entries: 288, 36 or 9, depending on byte 28.
                        for (int n = 0; n < (num2 / 2); n++)
                        {
                            data2 = br.ReadByte();
                            Array4[n] = data2;
                        }

                        for (int n = 0; n < (num2 / 2); n++)
                        {
                            data2 = br.ReadByte();
                            Array4[n] +=  (UInt16)(data2 * 0x100);
                        }
                    }
                    catch (Exception)
                    {
                        return false;
                    }
                }
                return true;
            }
        }

      //コードファイルが外部LUTファイルかチェックする
        public static bool checkCaribData(string path,out bool file_type)
        {
            // Reads only the 128-byte header into a local array and reports through file_type
            // whether byte 28 is zero (false) or not (true). In OpenCaribData the same byte sets
            // the Array4 size, where 0 means 576 bytes.
            byte[] Array0=new byte[128];
            // file_type is set before the existence check because an out parameter must be
            // assigned on every return path. On a missing file the caller gets false with
            // file_type still true.
            file_type = true;
            if (!System.IO.File.Exists(path))
            {
                MessageBox.Show("File Not Found!");
                return false;
            }
            else
            {
                using (System.IO.BinaryReader br =
                   new System.IO.BinaryReader(System.IO.File.OpenRead(path))
                )
                {
                    // A file shorter than 128 bytes makes ReadByte throw EndOfStreamException,
                    // which is not caught.
                    for (int n = 0; n < 128; n++)
                    {
                        Array0[n] = br.ReadByte();
                    }

                    if (Array0[ADRS_H_M2BANKNO] == 0x00)
                        file_type = false;//Mono Bank
                    else
                        file_type = true;//External LUT

                    // Returns true once the header is read, whatever the byte's value; the return
                    // value only says the file could be read.
                    return true;
                }
            }
        }

        //Mark-K5_Mac画質調整用データファイルをSave
        public static bool SavePictureAdjustData_MK5(string path,FileIO.st_parame param)
        {
            // Writes one line per non-null field: the four-letter key, a space, and the field's
            // bytes decoded as ASCII, so any byte above 0x7F becomes '?'. A null field writes
            // nothing, so a field's line position in the file is not fixed. StreamWriter opened
            // this way replaces any existing file and writes UTF-8 without a byte order mark.
            byte[] st_p;
            string str;
            using (System.IO.StreamWriter sw =
                    new System.IO.StreamWriter(path, false))//false=over write
            {
                // Each block reuses st_p and str; only the field and its key change between
                // blocks.
                st_p = param.pmpm;
                if (st_p != null)
                {
                    str = System.Text.Encoding.ASCII.GetString(st_p);
                    sw.WriteLine("PMPM " + str);
                }
                st_p = param.pmpr;
                if (st_p != null)
                {
                    str = System.Text.Encoding.ASCII.GetString(st_p);
                    sw.WriteLine("PMPR " + str);
                }
                st_p = param.pmcl;
                if (st_p != null)
                {
                    str = System.Text.Encoding.ASCII.GetString(st_p);
                    sw.WriteLine("PMCL " + str);
                }
                st_p = param.pmcc;
                if (st_p != null)
                {
                    str = System.Text.Encoding.ASCII.GetString(st_p);
                    sw.WriteLine("PMCC " + str);
                }
                st_p = param.pmgr;
                if (st_p != null)
                {
                    str = System.Text.Encoding.ASCII.GetString(st_p);
                    sw.WriteLine("PMGR " + str);
                }
                st_p = param.pmgg;
                if (st_p != null)
                {
                    str = System.Text.Encoding.ASCII.GetString(st_p);
                    sw.WriteLine("PMGG " + str);
                }
                st_p = param.pmgb;
                if (st_p != null)
                {
                    str = System.Text.Encoding.ASCII.GetString(st_p);
                    sw.WriteLine("PMGB " + str);
                }
                st_p = param.pmor;
                if (st_p != null)
                {
                    str = System.Text.Encoding.ASCII.GetString(st_p);
                    sw.WriteLine("PMOR " + str);
                }
                st_p = param.pmog;
                if (st_p != null)
                {
                    str = System.Text.Encoding.ASCII.GetString(st_p);
                    sw.WriteLine("PMOG " + str);
                }
                st_p = param.pmob;
                if (st_p != null)
                {
                    str = System.Text.Encoding.ASCII.GetString(st_p);
                    sw.WriteLine("PMOB " + str);
                }
                st_p = param.pmgt;
                if (st_p != null)
                {
                    str = System.Text.Encoding.ASCII.GetString(st_p);
                    sw.WriteLine("PMGT " + str);
                }

                // The order of these blocks sets the line order in the file; the MK6 writer takes
                // its order from its own key array instead.
                st_p = param.pmfw;
                if (st_p != null)
                {
                    str = System.Text.Encoding.ASCII.GetString(st_p);
                    sw.WriteLine("PMFW " + str);
                }
                st_p = param.pmfr;
                if (st_p != null)
                {
                    str = System.Text.Encoding.ASCII.GetString(st_p);
                    sw.WriteLine("PMFR " + str);
                }
                st_p = param.pmfg;
                if (st_p != null)
                {
                    str = System.Text.Encoding.ASCII.GetString(st_p);
                    sw.WriteLine("PMFG " + str);
                }
                st_p = param.pmfb;
                if (st_p != null)
                {
                    str = System.Text.Encoding.ASCII.GetString(st_p);
                    sw.WriteLine("PMFB " + str);
                }
                st_p = param.pmcn;
                if (st_p != null)
                {
                    str = System.Text.Encoding.ASCII.GetString(st_p);
                    sw.WriteLine("PMCN " + str);
                }
                st_p = param.pmbr;
                if (st_p != null)
                {
                    str = System.Text.Encoding.ASCII.GetString(st_p);
                    sw.WriteLine("PMBR " + str);
                }
                st_p = param.pmco;
                if (st_p != null)
                {
                    str = System.Text.Encoding.ASCII.GetString(st_p);
                    sw.WriteLine("PMCO " + str);
                }
                st_p = param.pmti;
                if (st_p != null)
                {
                    str = System.Text.Encoding.ASCII.GetString(st_p);
                    sw.WriteLine("PMTI " + str);
                }
                st_p = param.pmrn;
                if (st_p != null)
                {
                    str = System.Text.Encoding.ASCII.GetString(st_p);
                    sw.WriteLine("PMRN " + str);
                }
                st_p = param.pmmn;
                if (st_p != null)
                {
                    str = System.Text.Encoding.ASCII.GetString(st_p);
                    sw.WriteLine("PMMN " + str);
                }
                st_p = param.pmbn;
                if (st_p != null)
                {
                    str = System.Text.Encoding.ASCII.GetString(st_p);
                    sw.WriteLine("PMBN " + str);
                }
                st_p = param.pmgc;
                if (st_p != null)
                {
                    str = System.Text.Encoding.ASCII.GetString(st_p);
                    sw.WriteLine("PMGC " + str);
                }
                st_p = param.pmgf;
                if (st_p != null)
                {
                    str = System.Text.Encoding.ASCII.GetString(st_p);
                    sw.WriteLine("PMGF " + str);
                }
                st_p = param.pmrw;
                if (st_p != null)
                {
                    str = System.Text.Encoding.ASCII.GetString(st_p);
                    sw.WriteLine("PMRW " + str);
                }
                st_p = param.pmrr;
                if (st_p != null)
                {
                    str = System.Text.Encoding.ASCII.GetString(st_p);
                    sw.WriteLine("PMRR " + str);
                }
                st_p = param.pmrg;
                if (st_p != null)
                {
                    str = System.Text.Encoding.ASCII.GetString(st_p);
                    sw.WriteLine("PMRG " + str);
                }
                st_p = param.pmrb;
                if (st_p != null)
                {
                    str = System.Text.Encoding.ASCII.GetString(st_p);
                    sw.WriteLine("PMRB " + str);
                }
                st_p = param.pmkw;
                if (st_p != null)
                {
                    str = System.Text.Encoding.ASCII.GetString(st_p);
                    sw.WriteLine("PMKW " + str);
                }
                st_p = param.pmkr;
                if (st_p != null)
                {
                    str = System.Text.Encoding.ASCII.GetString(st_p);
                    sw.WriteLine("PMKR " + str);
                }
                st_p = param.pmkg;
                if (st_p != null)
                {
                    str = System.Text.Encoding.ASCII.GetString(st_p);
                    sw.WriteLine("PMKG " + str);
                }
                st_p = param.pmkb;
                if (st_p != null)
                {
                    str = System.Text.Encoding.ASCII.GetString(st_p);
                    sw.WriteLine("PMKB " + str);
                }
                st_p = param.pmcb;
                if (st_p != null)
                {
                    str = System.Text.Encoding.ASCII.GetString(st_p);
                    sw.WriteLine("PMCB " + str);
                }
                st_p = param.pmar;
                if (st_p != null)
                {
                    str = System.Text.Encoding.ASCII.GetString(st_p);
                    sw.WriteLine("PMAR " + str);
                }
                st_p = param.pmao;
                if (st_p != null)
                {
                    str = System.Text.Encoding.ASCII.GetString(st_p);
                    sw.WriteLine("PMAO " + str);
                }
                st_p = param.pmay;
                if (st_p != null)
                {
                    str = System.Text.Encoding.ASCII.GetString(st_p);
                    sw.WriteLine("PMAY " + str);
                }
                st_p = param.pmag;
                if (st_p != null)
                {
                    str = System.Text.Encoding.ASCII.GetString(st_p);
                    sw.WriteLine("PMAG " + str);
                }
                st_p = param.pmac;
                if (st_p != null)
                {
                    str = System.Text.Encoding.ASCII.GetString(st_p);
                    sw.WriteLine("PMAC " + str);
                }
                st_p = param.pmab;
                if (st_p != null)
                {
                    str = System.Text.Encoding.ASCII.GetString(st_p);
                    sw.WriteLine("PMAB " + str);
                }
                st_p = param.pmam;
                if (st_p != null)
                {
                    str = System.Text.Encoding.ASCII.GetString(st_p);
                    sw.WriteLine("PMAM " + str);
                }
                st_p = param.pmhr;
                if (st_p != null)
                {
                    str = System.Text.Encoding.ASCII.GetString(st_p);
                    sw.WriteLine("PMHR " + str);
                }
                st_p = param.pmho;
                if (st_p != null)
                {
                    str = System.Text.Encoding.ASCII.GetString(st_p);
                    sw.WriteLine("PMHO " + str);
                }
                st_p = param.pmhy;
                if (st_p != null)
                {
                    str = System.Text.Encoding.ASCII.GetString(st_p);
                    sw.WriteLine("PMHY " + str);
                }
                st_p = param.pmhg;
                if (st_p != null)
                {
                    str = System.Text.Encoding.ASCII.GetString(st_p);
                    sw.WriteLine("PMHG " + str);
                }
                st_p = param.pmhc;
                if (st_p != null)
                {
                    str = System.Text.Encoding.ASCII.GetString(st_p);
                    sw.WriteLine("PMHC " + str);
                }
                st_p = param.pmhb;
                if (st_p != null)
                {
                    str = System.Text.Encoding.ASCII.GetString(st_p);
                    sw.WriteLine("PMHB " + str);
                }
                st_p = param.pmhm;
                if (st_p != null)
                {
                    str = System.Text.Encoding.ASCII.GetString(st_p);
                    sw.WriteLine("PMHM " + str);
                }
                st_p = param.pmsr;
                if (st_p != null)
                {
                    str = System.Text.Encoding.ASCII.GetString(st_p);
                    sw.WriteLine("PMSR " + str);
                }
                st_p = param.pmso;
                if (st_p != null)
                {
                    str = System.Text.Encoding.ASCII.GetString(st_p);
                    sw.WriteLine("PMSO " + str);
                }
                st_p = param.pmsy;
                if (st_p != null)
                {
                    str = System.Text.Encoding.ASCII.GetString(st_p);
                    sw.WriteLine("PMSY " + str);
                }
                st_p = param.pmsg;
                if (st_p != null)
                {
                    str = System.Text.Encoding.ASCII.GetString(st_p);
                    sw.WriteLine("PMSG " + str);
                }
                st_p = param.pmsc;
                if (st_p != null)
                {
                    str = System.Text.Encoding.ASCII.GetString(st_p);
                    sw.WriteLine("PMSC " + str);
                }
                st_p = param.pmsb;
                if (st_p != null)
                {
                    str = System.Text.Encoding.ASCII.GetString(st_p);
                    sw.WriteLine("PMSB " + str);
                }
                st_p = param.pmsm;
                if (st_p != null)
                {
                    str = System.Text.Encoding.ASCII.GetString(st_p);
                    sw.WriteLine("PMSM " + str);
                }
                st_p = param.pmlr;
                if (st_p != null)
                {
                    str = System.Text.Encoding.ASCII.GetString(st_p);
                    sw.WriteLine("PMLR " + str);
                }
                st_p = param.pmlo;
                if (st_p != null)
                {
                    str = System.Text.Encoding.ASCII.GetString(st_p);
                    sw.WriteLine("PMLO " + str);
                }
                st_p = param.pmly;
                if (st_p != null)
                {
                    str = System.Text.Encoding.ASCII.GetString(st_p);
                    sw.WriteLine("PMLY " + str);
                }
                st_p = param.pmlg;
                if (st_p != null)
                {
                    str = System.Text.Encoding.ASCII.GetString(st_p);
                    sw.WriteLine("PMLG " + str);
                }
                st_p = param.pmlc;
                if (st_p != null)
                {
                    str = System.Text.Encoding.ASCII.GetString(st_p);
                    sw.WriteLine("PMLC " + str);
                }
                st_p = param.pmlb;
                if (st_p != null)
                {
                    str = System.Text.Encoding.ASCII.GetString(st_p);
                    sw.WriteLine("PMLB " + str);
                }
                st_p = param.pmlm;
                if (st_p != null)
                {
                    str = System.Text.Encoding.ASCII.GetString(st_p);
                    sw.WriteLine("PMLM " + str);
                }
                st_p = param.pmcm;
                if (st_p != null)
                {
                    str = System.Text.Encoding.ASCII.GetString(st_p);
                    sw.WriteLine("PMCM " + str);
                }
                st_p = param.pmcd;
                if (st_p != null)
                {
                    str = System.Text.Encoding.ASCII.GetString(st_p);
                    sw.WriteLine("PMCD " + str);
                }
                st_p = param.pmla;
                if (st_p != null)
                {
                    str = System.Text.Encoding.ASCII.GetString(st_p);
                    sw.WriteLine("PMLA " + str);
                }
                st_p = param.pmlp;
                if (st_p != null)
                {
                    str = System.Text.Encoding.ASCII.GetString(st_p);
                    sw.WriteLine("PMLP " + str);
                }
                st_p = param.pmcv;
                if (st_p != null)
                {
                    str = System.Text.Encoding.ASCII.GetString(st_p);
                    sw.WriteLine("PMCV " + str);
                }
                st_p = param.pmrp;
                if (st_p != null)
                {
                    str = System.Text.Encoding.ASCII.GetString(st_p);
                    sw.WriteLine("PMRP " + str);
                }
                st_p = param.pmen;
                if (st_p != null)
                {
                    str = System.Text.Encoding.ASCII.GetString(st_p);
                    sw.WriteLine("PMEN " + str);
                }
                st_p = param.pmdy;
                if (st_p != null)
                {
                    str = System.Text.Encoding.ASCII.GetString(st_p);
                    sw.WriteLine("PMDY " + str);
                }
                st_p = param.pmst;
                if (st_p != null)
                {
                    str = System.Text.Encoding.ASCII.GetString(st_p);
                    sw.WriteLine("PMST " + str);
                }
                st_p = param.pmme;
                if (st_p != null)
                {
                    str = System.Text.Encoding.ASCII.GetString(st_p);
                    sw.WriteLine("PMME " + str);
                }
                st_p = param.pmgm;
                if (st_p != null)
                {
                    str = System.Text.Encoding.ASCII.GetString(st_p);
                    sw.WriteLine("PMGM " + str);
                }
                st_p = param.pmll;
                if (st_p != null)
                {
                    str = System.Text.Encoding.ASCII.GetString(st_p);
                    sw.WriteLine("PMLL " + str);
                }
                st_p = param.pmtm;
                if (st_p != null)
                {
                    str = System.Text.Encoding.ASCII.GetString(st_p);
                    sw.WriteLine("PMTM " + str);
                }
                st_p = param.pmtl;
                if (st_p != null)
                {
                    str = System.Text.Encoding.ASCII.GetString(st_p);
                    sw.WriteLine("PMTL " + str);
                }
                //pmdr is binary data                                
                st_p = param.pmdr;
                // The three binary tables are written as hex pairs joined by '-', so bytes 0x01,
                // 0xAB become 01-AB. They use Write with a leading "\n" rather than WriteLine. The
                // last line therefore has no terminator, and these separators are "\n" while
                // earlier lines end with Environment.NewLine.
                if (st_p != null)
                {
                    sw.Write("PMDR ");
                    str = System.BitConverter.ToString(st_p);
                    sw.Write(str);
                }
                // If pmdr is null, this leading "\n" follows the last WriteLine terminator and
                // leaves an empty line before PMDG.
                st_p = param.pmdg;
                if (st_p != null)
                {
                    sw.Write("\nPMDG ");
                    str = System.BitConverter.ToString(st_p);
                    sw.Write(str);
                }
                st_p = param.pmdb;
                if (st_p != null)
                {
                    sw.Write("\nPMDB ");
                    str = System.BitConverter.ToString(st_p);
                    sw.Write(str);
                }
            }
            return true;
        }

        //MK6画質調整用データファイルをSave
        public static bool SavePictureAdjustData_MK6(string path, FileIO.st_parame param)
        {
            // The MK5 line format with the fields the MK6 commands use: AN, DI, MA and US are
            // added, BN and CD are left out. A null field writes no line.
            string[] key = {
                "PMPM", "PMAN", "PMDI", "PMPR", "PMCL", "PMCC", "PMGR", "PMGG", "PMGB", "PMOR", "PMOG",
                "PMOB", "PMGT", "PMFW", "PMFR", "PMFG", "PMFB", "PMCN", "PMBR", "PMCO", "PMTI", "PMRN",
                "PMMN", "PMGC", "PMGF", "PMRW", "PMRR", "PMRG", "PMRB", "PMKW", "PMKR", "PMKG", "PMKB",
                "PMCB", "PMAR", "PMAO", "PMAY", "PMAG", "PMAC", "PMAB", "PMAM", "PMHR", "PMHO", "PMHY",
                "PMHG", "PMHC", "PMHB", "PMHM", "PMSR", "PMSO", "PMSY", "PMSG", "PMSC", "PMSB", "PMSM",
                "PMLR", "PMLO", "PMLY", "PMLG", "PMLC", "PMLB", "PMLM", "PMCM", "PMLA", "PMLP", "PMCV",
                "PMMA", "PMUS", "PMRP", "PMEN", "PMDY", "PMST", "PMME", "PMGM", "PMLL", "PMTM", "PMTL"
            };
            // val is paired with key by index: val[n] is written under key[n], so a field added to
            // one array must go at the same position in the other. Both arrays currently hold 77
            // entries.
            byte[][] val = {
                param.pmpm, param.pman, param.pmdi, param.pmpr, param.pmcl, param.pmcc, param.pmgr,
                param.pmgg, param.pmgb, param.pmor, param.pmog, param.pmob, param.pmgt, param.pmfw,
                param.pmfr, param.pmfg, param.pmfb, param.pmcn, param.pmbr, param.pmco, param.pmti,
                param.pmrn, param.pmmn, param.pmgc, param.pmgf, param.pmrw, param.pmrr, param.pmrg,
                param.pmrb, param.pmkw, param.pmkr, param.pmkg, param.pmkb, param.pmcb, param.pmar,
                param.pmao, param.pmay, param.pmag, param.pmac, param.pmab, param.pmam, param.pmhr,
                param.pmho, param.pmhy, param.pmhg, param.pmhc, param.pmhb, param.pmhm, param.pmsr,
                param.pmso, param.pmsy, param.pmsg, param.pmsc, param.pmsb, param.pmsm, param.pmlr,
                param.pmlo, param.pmly, param.pmlg, param.pmlc, param.pmlb, param.pmlm, param.pmcm,
                param.pmla, param.pmlp, param.pmcv, param.pmma, param.pmus, param.pmrp, param.pmen,
                param.pmdy, param.pmst, param.pmme, param.pmgm, param.pmll, param.pmtm, param.pmtl
            };
            // The three tables are passed in PMDR, PMDG, PMDB order, matching tkey in the helper.
            return writePictureAdjustLines(path, key, val, new byte[][] { param.pmdr, param.pmdg, param.pmdb });
        }

        // Writes one "KEY VALUE" line for each non-null field, then PMDR, PMDG and PMDB (binary
        // tables) as hex fields joined by '-'.
        private static bool writePictureAdjustLines(string path, string[] key, byte[][] val, byte[][] table)
        {
            // Fixed keys for the table argument, paired with it by index, so table must hold at
            // least three entries.
            string[] tkey = { "PMDR", "PMDG", "PMDB" };
            using (System.IO.StreamWriter sw =
                    new System.IO.StreamWriter(path, false))//false=over write
            {
                // key.Length drives the loop, so val must be at least as long as key.
                for (int n = 0; n < key.Length; n++)
                {
                    // A null field writes no line at all, not a line with an empty value.
                    if (val[n] != null)
                    {
                        // ASCII decoding turns bytes above 0x7F into '?'.
                        sw.WriteLine(key[n] + " " + System.Text.Encoding.ASCII.GetString(val[n]));
                    }
                }
                for (int n = 0; n < tkey.Length; n++)
                {
                    if (table[n] != null)
                    {
                        // Unlike the MK5 writer, each table line ends with the WriteLine
                        // terminator, and a null table leaves no empty line.
                        sw.WriteLine(tkey[n] + " " + System.BitConverter.ToString(table[n]));
                    }
                }
            }
            // Returns true on completion; I/O failures throw instead of returning false.
            return true;
        }

    }
}

/*
 * Loads and saves two kinds of text settings files into the st_parame and st_jgd_parame structures
 * passed in by the caller. Adjustment files hold one "KEY VALUE" line per setting. The readers
 * split each line at spaces and store the value's ASCII bytes in the field matching the key; three
 * keys instead hold 512-byte tables written as hyphen-separated hex. The MK5 reader first runs the
 * LEO3 reader over the same file, then rereads it for its extra keys, and the MK6 reader is the
 * MK5 reader. Gamma files hold one decimal unsigned 16-bit number per line, filled into red, then
 * green, then blue arrays.
 */
using System;
using System.Text;
using System.Windows.Forms;
using System.IO;


namespace FileIO_Library
{
	public partial class FileIO
	{

		//////////////////////////////////////////////////////////////////////////////////////
		// OpenPictureAdjustData_LEO3
		// param:	path	(in) Picture Adjustment Data File path
		//			param	(out)st structure
		//　描画画調整用データ画面読込
		//////////////////////////////////////////////////////////////////////////////////////
		public static bool OpenPictureAdjustData_LEO3(string path, ref st_parame param)
		{
			// Missing file: the user sees a message box and param is left as it was.
			if (File.Exists(path) == false) {
				MessageBox.Show("File Not Found!");
				return false;
			}

			string buf;

			string[] buf2;
			// StreamReader decodes with its default UTF-8 (with byte-order-mark detection); the
			// finally below disposes it, which also closes the file.
			StreamReader sr = new StreamReader(File.OpenRead(path));

			try {
				while((buf = sr.ReadLine()) != null) {
					// The line is split on every space: the key is the first token and only the
					// second token is kept, so a value containing spaces is cut at its first
					// space. A recognized key with nothing after it has no buf2[1] and throws
					// IndexOutOfRangeException, which leaves the method after the finally. Blank
					// lines and unknown keys match no branch and are skipped; a repeated key
					// overwrites the earlier value; fields with no line keep what the caller put
					// in them.
					buf2 = buf.Split(' ');

					if(buf2[0] == "PMPM") {
						// Keeps the value as text bytes, not as a parsed number: the line "PMPM
						// 12" stores the two bytes of '1' and '2'. ASCII encoding turns any
						// non-ASCII character into '?'.
						param.pmpm = Encoding.ASCII.GetBytes(buf2[1]);
					} else if(buf2[0] == "PMDI") {
						param.pmdi = Encoding.ASCII.GetBytes(buf2[1]);
					} else if(buf2[0] == "PMPR") {
						param.pmpr = Encoding.ASCII.GetBytes(buf2[1]);
					} else if(buf2[0] == "PMCL") {
						param.pmcl = Encoding.ASCII.GetBytes(buf2[1]);
					} else if(buf2[0] == "PMCC") {
						param.pmcc = Encoding.ASCII.GetBytes(buf2[1]);
					} else if(buf2[0] == "PMGR") {
						param.pmgr = Encoding.ASCII.GetBytes(buf2[1]);
					} else if(buf2[0] == "PMGG") {
						param.pmgg = Encoding.ASCII.GetBytes(buf2[1]);
					} else if(buf2[0] == "PMGB") {
						param.pmgb = Encoding.ASCII.GetBytes(buf2[1]);
					} else if(buf2[0] == "PMOR") {
						param.pmor = Encoding.ASCII.GetBytes(buf2[1]);
					} else if(buf2[0] == "PMOG") {
						param.pmog = Encoding.ASCII.GetBytes(buf2[1]);
					} else if(buf2[0] == "PMOB") {
						param.pmob = Encoding.ASCII.GetBytes(buf2[1]);
					} else if(buf2[0] == "PMGT") {
						param.pmgt = Encoding.ASCII.GetBytes(buf2[1]);
					} else if(buf2[0] == "PMFW") {
						param.pmfw = Encoding.ASCII.GetBytes(buf2[1]);
					} else if(buf2[0] == "PMFR") {
						param.pmfr = Encoding.ASCII.GetBytes(buf2[1]);
					} else if(buf2[0] == "PMFG") {
						param.pmfg = Encoding.ASCII.GetBytes(buf2[1]);
					} else if(buf2[0] == "PMFB") {
						param.pmfb = Encoding.ASCII.GetBytes(buf2[1]);
					} else if(buf2[0] == "PMCN") {
						param.pmcn = Encoding.ASCII.GetBytes(buf2[1]);
					} else if(buf2[0] == "PMBR") {
						param.pmbr = Encoding.ASCII.GetBytes(buf2[1]);
					} else if(buf2[0] == "PMCO") {
						param.pmco = Encoding.ASCII.GetBytes(buf2[1]);
					} else if(buf2[0] == "PMTI") {
						param.pmti = Encoding.ASCII.GetBytes(buf2[1]);
					} else if(buf2[0] == "PMDC") {
						param.pmdc = Encoding.ASCII.GetBytes(buf2[1]);
					} else if(buf2[0] == "PMRN") {
						param.pmrn = Encoding.ASCII.GetBytes(buf2[1]);
					} else if(buf2[0] == "PMGC") {
						param.pmgc = Encoding.ASCII.GetBytes(buf2[1]);
					} else if(buf2[0] == "PMDR") {
						byte[] tbuf = new byte[512];
						// The value is 512 hex byte pairs joined by '-', such as "00-1F-FF-...".
						// Each piece goes through Convert.ToByte base 16, so "1F" becomes 31 and
						// "FF" becomes 255. Fewer than 512 pieces, or a piece that is not hex,
						// throws; pieces past the 512th are ignored. buf2 is reused for the
						// pieces, so the key is no longer in it.
						buf2 = buf2[1].Split('-');
						for(int i = 0; i < 512; i++) {
							tbuf[i] = Convert.ToByte(buf2[i], 16);
						}
						param.pmdr = tbuf;
					} else if(buf2[0] == "PMDG") {
						byte[] tbuf = new byte[512];
						// Same 512-entry hex decoding as PMDR, stored in the green table.
						buf2 = buf2[1].Split('-');
						for(int i = 0; i < 512; i++) {
							tbuf[i] = Convert.ToByte(buf2[i], 16);
						}
						param.pmdg = tbuf;
					} else if(buf2[0] == "PMDB") {
						byte[] tbuf = new byte[512];
						// Same 512-entry hex decoding as PMDR, stored in the blue table.
						buf2 = buf2[1].Split('-');
						for(int i = 0; i < 512; i++) {
							tbuf[i] = Convert.ToByte(buf2[i], 16);
						}
						param.pmdb = tbuf;
					} else if(buf2[0] == "PMRW") {
						param.pmrw = Encoding.ASCII.GetBytes(buf2[1]);
					} else if(buf2[0] == "PMRR") {
						param.pmrr = Encoding.ASCII.GetBytes(buf2[1]);
					} else if(buf2[0] == "PMRG") {
						param.pmrg = Encoding.ASCII.GetBytes(buf2[1]);
					} else if(buf2[0] == "PMRB") {
						param.pmrb = Encoding.ASCII.GetBytes(buf2[1]);
					} else if(buf2[0] == "PMKW") {
						param.pmkw = Encoding.ASCII.GetBytes(buf2[1]);
					} else if(buf2[0] == "PMKR") {
						param.pmkr = Encoding.ASCII.GetBytes(buf2[1]);
					} else if(buf2[0] == "PMKG") {
						param.pmkg = Encoding.ASCII.GetBytes(buf2[1]);
					} else if(buf2[0] == "PMKB") {
						param.pmkb = Encoding.ASCII.GetBytes(buf2[1]);
					} else if(buf2[0] == "PMCB") {
						param.pmcb = Encoding.ASCII.GetBytes(buf2[1]);
					} else if(buf2[0] == "PMHR") {
						param.pmhr = Encoding.ASCII.GetBytes(buf2[1]);
					} else if(buf2[0] == "PMHY") {
						param.pmhy = Encoding.ASCII.GetBytes(buf2[1]);
					} else if(buf2[0] == "PMHG") {
						param.pmhg = Encoding.ASCII.GetBytes(buf2[1]);
					} else if(buf2[0] == "PMHC") {
						param.pmhc = Encoding.ASCII.GetBytes(buf2[1]);
					} else if(buf2[0] == "PMHB") {
						param.pmhb = Encoding.ASCII.GetBytes(buf2[1]);
					} else if(buf2[0] == "PMHM") {
						param.pmhm = Encoding.ASCII.GetBytes(buf2[1]);
					} else if(buf2[0] == "PMSR") {
						param.pmsr = Encoding.ASCII.GetBytes(buf2[1]);
					} else if(buf2[0] == "PMSY") {
						param.pmsy = Encoding.ASCII.GetBytes(buf2[1]);
					} else if(buf2[0] == "PMSG") {
						param.pmsg = Encoding.ASCII.GetBytes(buf2[1]);
					} else if(buf2[0] == "PMSC") {
						param.pmsc = Encoding.ASCII.GetBytes(buf2[1]);
					} else if(buf2[0] == "PMSB") {
						param.pmsb = Encoding.ASCII.GetBytes(buf2[1]);
					} else if(buf2[0] == "PMSM") {
						param.pmsm = Encoding.ASCII.GetBytes(buf2[1]);
					} else if(buf2[0] == "PMLR") {
						param.pmlr = Encoding.ASCII.GetBytes(buf2[1]);
					} else if(buf2[0] == "PMLY") {
						param.pmly = Encoding.ASCII.GetBytes(buf2[1]);
					} else if(buf2[0] == "PMLG") {
						param.pmlg = Encoding.ASCII.GetBytes(buf2[1]);
					} else if(buf2[0] == "PMLC") {
						param.pmlc = Encoding.ASCII.GetBytes(buf2[1]);
					} else if(buf2[0] == "PMLB") {
						param.pmlb = Encoding.ASCII.GetBytes(buf2[1]);
					} else if(buf2[0] == "PMLM") {
						param.pmlm = Encoding.ASCII.GetBytes(buf2[1]);
					} else if(buf2[0] == "PMLL") {
						param.pmll = Encoding.ASCII.GetBytes(buf2[1]);
					} else if(buf2[0] == "PMCM") {
						param.pmcm = Encoding.ASCII.GetBytes(buf2[1]);
					} else if(buf2[0] == "PMME") {
						param.pmme = Encoding.ASCII.GetBytes(buf2[1]);
					} else if(buf2[0] == "PMLA") {
						param.pmla = Encoding.ASCII.GetBytes(buf2[1]);
					} else if(buf2[0] == "PMLP") {
						param.pmlp = Encoding.ASCII.GetBytes(buf2[1]);
					} else if(buf2[0] == "PMCV") {
						param.pmcv = Encoding.ASCII.GetBytes(buf2[1]);
					} else if(buf2[0] == "PMUS") {
						param.pmus = Encoding.ASCII.GetBytes(buf2[1]);
					} else if(buf2[0] == "PMGM") {
						param.pmgm = Encoding.ASCII.GetBytes(buf2[1]);
					} else if(buf2[0] == "PMEN") {
						param.pmen = Encoding.ASCII.GetBytes(buf2[1]);
					} else if(buf2[0] == "PMTL") {
						param.pmtl = Encoding.ASCII.GetBytes(buf2[1]);
					} else if(buf2[0] == "PMBN") {
						param.pmbn = Encoding.ASCII.GetBytes(buf2[1]);
					} else if(buf2[0] == "PMQN") {
						param.pmqn = Encoding.ASCII.GetBytes(buf2[1]);
					}
				}
			}
			finally {
				// Runs even when a line throws, so the file is closed before the exception reaches
				// the caller.
				if(sr != null) {
					sr.Dispose();
				}
			}
			// True only means the file existed and every recognized line parsed; it does not say
			// that any key was found.
			return true;
		}


		//////////////////////////////////////////////////////////////////////////////////////
		// SavePictureAdjustData_LEO3
		// param:	path	(in) Picture Adjustment Data File path
		//			param	(in) st structure
		//////////////////////////////////////////////////////////////////////////////////////
		public static bool SavePictureAdjustData_LEO3(string path, st_parame param)
		{
			// The keys OpenPictureAdjustData_LEO3 reads, one "KEY VALUE" line each. A null field
			// writes no line.
			string[] key = {
				"PMPM", "PMDI", "PMPR", "PMCL", "PMCC", "PMGR", "PMGG", "PMGB", "PMOR", "PMOG",
				"PMOB", "PMGT", "PMFW", "PMFR", "PMFG", "PMFB", "PMCN", "PMBR", "PMCO", "PMTI",
				"PMDC", "PMRN", "PMGC", "PMRW", "PMRR", "PMRG", "PMRB", "PMKW", "PMKR", "PMKG",
				"PMKB", "PMCB", "PMHR", "PMHY", "PMHG", "PMHC", "PMHB", "PMHM", "PMSR", "PMSY",
				"PMSG", "PMSC", "PMSB", "PMSM", "PMLR", "PMLY", "PMLG", "PMLC", "PMLB", "PMLM",
				"PMLL", "PMCM", "PMME", "PMLA", "PMLP", "PMCV", "PMUS", "PMGM", "PMEN", "PMTL",
				"PMBN", "PMQN"
			};
			// Must stay in the same order as key, one field per key, because the two arrays are
			// paired by position. The three 512-byte tables are passed separately, matching the
			// reader, which decodes them from hex rather than as text.
			byte[][] val = {
				param.pmpm, param.pmdi, param.pmpr, param.pmcl, param.pmcc, param.pmgr, param.pmgg,
				param.pmgb, param.pmor, param.pmog, param.pmob, param.pmgt, param.pmfw, param.pmfr,
				param.pmfg, param.pmfb, param.pmcn, param.pmbr, param.pmco, param.pmti, param.pmdc,
				param.pmrn, param.pmgc, param.pmrw, param.pmrr, param.pmrg, param.pmrb, param.pmkw,
				param.pmkr, param.pmkg, param.pmkb, param.pmcb, param.pmhr, param.pmhy, param.pmhg,
				param.pmhc, param.pmhb, param.pmhm, param.pmsr, param.pmsy, param.pmsg, param.pmsc,
				param.pmsb, param.pmsm, param.pmlr, param.pmly, param.pmlg, param.pmlc, param.pmlb,
				param.pmlm, param.pmll, param.pmcm, param.pmme, param.pmla, param.pmlp, param.pmcv,
				param.pmus, param.pmgm, param.pmen, param.pmtl, param.pmbn, param.pmqn
			};
			// Returns that call's result; the tables go in red, green, blue order, matching the
			// PMDR, PMDG and PMDB fields.
			return writePictureAdjustLines(path, key, val, new byte[][] { param.pmdr, param.pmdg, param.pmdb });
		}


		//////////////////////////////////////////////////////////////////////////////////////
		// OpenPictureAdjustData_MK5
		// param:	path	(in) Picture Adjustment Data File path
		//			param	(out)st structure
		//////////////////////////////////////////////////////////////////////////////////////
		public static bool OpenPictureAdjustData_MK5(string path, ref st_parame param)
		{
			// The lines the LEO3 file has too are read by OpenPictureAdjustData_LEO3 (which also shows
			// the missing-file message); the lines only the MK5 and MK6 files have are read here, in
			// the same way.
			if (OpenPictureAdjustData_LEO3(path, ref param) == false) {
				// Only a missing file yields false here. A malformed line in the first pass throws
				// instead, and any fields already stored in param by then stay set.
				return false;
			}

			string buf;

			string[] buf2;
			// Second pass over the same file, read again from the start; keys the first pass
			// handled match no branch here and are skipped.
			StreamReader sr = new StreamReader(File.OpenRead(path));

			try {
				while((buf = sr.ReadLine()) != null) {
					// Same line rules as the LEO3 reader: split on spaces, the value is the second
					// token, and a recognized key without a value throws.
					buf2 = buf.Split(' ');

					if(buf2[0] == "PMAN") {
						param.pman = Encoding.ASCII.GetBytes(buf2[1]);
					} else if(buf2[0] == "PMMN") {
						param.pmmn = Encoding.ASCII.GetBytes(buf2[1]);
					} else if(buf2[0] == "PMGF") {
						param.pmgf = Encoding.ASCII.GetBytes(buf2[1]);
					} else if(buf2[0] == "PMAR") {
						param.pmar = Encoding.ASCII.GetBytes(buf2[1]);
					} else if(buf2[0] == "PMAO") {
						param.pmao = Encoding.ASCII.GetBytes(buf2[1]);
					} else if(buf2[0] == "PMAY") {
						param.pmay = Encoding.ASCII.GetBytes(buf2[1]);
					} else if(buf2[0] == "PMAG") {
						param.pmag = Encoding.ASCII.GetBytes(buf2[1]);
					} else if(buf2[0] == "PMAC") {
						param.pmac = Encoding.ASCII.GetBytes(buf2[1]);
					} else if(buf2[0] == "PMAB") {
						param.pmab = Encoding.ASCII.GetBytes(buf2[1]);
					} else if(buf2[0] == "PMAM") {
						param.pmam = Encoding.ASCII.GetBytes(buf2[1]);
					} else if(buf2[0] == "PMHO") {
						param.pmho = Encoding.ASCII.GetBytes(buf2[1]);
					} else if(buf2[0] == "PMSO") {
						param.pmso = Encoding.ASCII.GetBytes(buf2[1]);
					} else if(buf2[0] == "PMLO") {
						param.pmlo = Encoding.ASCII.GetBytes(buf2[1]);
					} else if(buf2[0] == "PMCD") {
						param.pmcd = Encoding.ASCII.GetBytes(buf2[1]);
					} else if(buf2[0] == "PMRP") {
						param.pmrp = Encoding.ASCII.GetBytes(buf2[1]);
					} else if(buf2[0] == "PMDY") {
						param.pmdy = Encoding.ASCII.GetBytes(buf2[1]);
					} else if(buf2[0] == "PMST") {
						param.pmst = Encoding.ASCII.GetBytes(buf2[1]);
					} else if(buf2[0] == "PMTM") {
						param.pmtm = Encoding.ASCII.GetBytes(buf2[1]);
					} else if(buf2[0] == "PMMA") {
						param.pmma = Encoding.ASCII.GetBytes(buf2[1]);
					}
				}
			}
			finally {
				if(sr != null) {
					sr.Dispose();
				}
			}
			// True means both passes finished; which MK5-only keys appeared is not tracked.
			return true;
		}


		//////////////////////////////////////////////////////////////////////////////////////
		// OpenPictureAdjustData_MK6
		// param:	path	(in) Picture Adjustment Data File path
		//			param	(out)st structure
		//////////////////////////////////////////////////////////////////////////////////////
		public static bool OpenPictureAdjustData_MK6(string path, ref st_parame param)
		{
			// The MK6 file holds the MK5 lines with PMAN, PMDI, PMMA and PMUS in place of PMBN and
			// PMCD; the MK5 reader reads both sets.
			return OpenPictureAdjustData_MK5(path, ref param);
		}


		//////////////////////////////////////////////////////////////////////////////////////
		// OpenGammaData
		// param:	path	(in)  Gamma Data File path 
		//			param	(out)st structure
		//////////////////////////////////////////////////////////////////////////////////////
		public static bool OpenGammaData(string path, ref st_jgd_parame param)
		{
			string buf;
			// Stays false unless exactly the expected number of values is read, in which case
			// param receives all three arrays together.
			bool Result = false;
			int cnt = 0;

			if (File.Exists(path) == false) {
				MessageBox.Show("File Not Found!");
				return false;
			}

			// Filled into local arrays so that a rejected file leaves param's arrays as they were.
			ushort[] red = new ushort[MG0_DATA_NUM];
			ushort[] green = new ushort[MG0_DATA_NUM];
			ushort[] blue = new ushort[MG0_DATA_NUM];

			StreamReader sr = new StreamReader(File.OpenRead(path));

			try {
				while((buf = sr.ReadLine()) != null) {
					try{
						// Each line must be one decimal value from 0 to 65535. Any exception in
						// this block, such as from a blank line, text or an out-of-range value, is
						// swallowed, and the line is skipped without being counted.
						ushort val = ushort.Parse(buf);
						// cnt counts accepted values. Values 0 to MG0_DATA_NUM-1 go to red; values
						// from MG0_DATA_NUM up to MG0_DATA_LENGTH-1 go to green at cnt minus
						// MG0_DATA_NUM; values from MG0_DATA_LENGTH up to
						// MG0_DATA_LENGTH+MG0_DATA_NUM-1 go to blue at cnt minus MG0_DATA_LENGTH.
						// For example, the value counted as MG0_DATA_NUM lands in green[0].
						if(cnt < MG0_DATA_NUM){
							red[cnt] = val;
						}else if(cnt < MG0_DATA_LENGTH){
							green[cnt - MG0_DATA_NUM] = val;
						}else if(cnt < (MG0_DATA_LENGTH + MG0_DATA_NUM)){
							blue[cnt - MG0_DATA_LENGTH] = val;
						}
						// Values past the last blue slot are still counted, so extra numeric lines
						// push the count too high and the file is rejected.
						cnt++;
					}catch{
					}
				}

				// An exact count is required; a short file, or one with extra values, returns
				// false with param unchanged.
				if(cnt == (MG0_DATA_LENGTH + MG0_DATA_NUM)){
					Result = true;
					param.red = red;
					param.green = green;
					param.blue = blue;
				}
			}
			finally {
				if(sr != null) {
					sr.Dispose();
				}
			}
			return Result;
		}

		//////////////////////////////////////////////////////////////////////////////////////
		// SaveGammaData
		// param:	path	(in)  Gamma Data File path 
		//			param	(in)st structure
		//////////////////////////////////////////////////////////////////////////////////////
		public static bool SaveGammaData(string path, ref st_jgd_parame param)
		{
			string str;
			// Overwrites any existing file (append is false), using StreamWriter's default UTF-8
			// encoding without a byte-order mark.
			StreamWriter sw = new StreamWriter(path, false);

			try {
				// Writes the first MG0_DATA_NUM entries of each non-null array in red, green, blue
				// order, one decimal value per line; an array shorter than that throws. A null
				// array writes no lines, and OpenGammaData accepts a file only when it holds
				// exactly MG0_DATA_LENGTH + MG0_DATA_NUM values.
				if(param.red != null){
					for(int i = 0; i < MG0_DATA_NUM; i++){
						str = string.Format("{0}", param.red[i]);
						sw.WriteLine("{0}", str);
					}
				}
				if(param.green != null){
					for(int i = 0; i < MG0_DATA_NUM; i++){
						str = string.Format("{0}", param.green[i]);
						sw.WriteLine("{0}", str);
					}
				}
				if(param.blue != null){
					for(int i = 0; i < MG0_DATA_NUM; i++){
						str = string.Format("{0}", param.blue[i]);
						sw.WriteLine("{0}", str);
					}
				}
			}
			finally {
				if(sw != null) {
					// Disposing flushes the buffered lines to the file; after an exception, the
					// partly written file remains.
					sw.Dispose ();
				}
			}
			// True whenever the method returns normally; write errors surface as exceptions
			// instead.
			return true;
		}
	}
}

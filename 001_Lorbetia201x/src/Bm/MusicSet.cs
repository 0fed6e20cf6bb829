/*
 * Wraps one chart file. The constructor only records the path and its folder. LoadBmx parses the
 * chart and counts the defined WAV and BMP slots. The header properties read from the parsed
 * header on every access, so they need LoadBmx first, because BMX starts null.
 */
using System;
using System.Linq;
using System.IO;
using Lorbetia._201x.Bm.BmxCs;

namespace Lorbetia._201x.Bm {
    class MusicSet {
        #region Property

        public string FileName { get; private set; }
        public string Directory { get; private set; }
        public Bmx BMX { get; private set; }
        /// <summary>
        /// This is parsed again on every read, and Int32.Parse throws on a non-numeric value.
        /// </summary>
        public int PlayerType      { get { return Int32.Parse(BMX.Header["PLAYER"]); } }
        public string Title        { get { return BMX.Header["TITLE"]; } }
        public string Genre        { get { return BMX.Header["GENRE"]; } }
        public int PlayLevel       { get { return Int32.Parse(BMX.Header["PLAYLEVEL"]); } }
        public string ArtistName   { get { return BMX.Header["ARTIST"]; } }

        public int WavNum { get; private set; }
        public int BmpNum { get; private set; }

        #endregion

        public MusicSet(string filename) {
            this.FileName = filename;
            this.Directory = Path.GetDirectoryName(filename);
            this.BMX = null;
        }

        public void LoadBmx() {
            // The file is parsed only once, but the counts are recomputed on each call. The range
            // includes Base36.ToInt("ZZ") itself, hence the +1.
            if (this.BMX == null) this.BMX = BmxLoader.Load(FileName);
            // count wav and bmp
            int wCount = 0;
            int bCount = 0;
            foreach (int z in Enumerable.Range(0, Base36.ToInt("ZZ") + 1)) {
                if (this.BMX.Header.GetWAV(z) != null) wCount++;
                if (this.BMX.Header.GetBMP(z) != null) bCount++;
            }
            this.WavNum = wCount;
            this.BmpNum = bCount;
        }
    }
}

using pptGenerater.Models;
using System.Collections.Generic;

namespace pptGenerater.Controller
{
    public class hymnsControl
    {
        /// <summary>
        /// The hymn's lyrics become the lines of the edited text, blank lines kept, so that
        /// fileControl.saveHymnsStringData writes the edit.
        /// </summary>
        public void changeHymnLyricsByString(hymn ahymn, string lyricsString)
        {
            pptGenCommon pptGenCommon = new pptGenCommon();
            List<string> lines = pptGenCommon.stringToStrings(lyricsString);
            ahymn.lyrics.Clear();
            foreach (string line in lines)
            {
                ahymn.lyrics.Add(line);
            }
        }

        /// <summary>
        /// The hymn in the form fileControl.getHymnsData reads: "찬(1장)name", a blank line, then
        /// the lyric lines, with a blank line before each numbered stanza after the first.
        /// </summary>
        public string getHymnsLyrisStringByOriginData(hymnOld ahymn)
        {
            string retstring = "찬(" + ahymn.num.ToString() + "장)" + ahymn.name + "\r\n\r\n";
            for (int i = 0; i < ahymn.lyrics.Count; i++)
            {
                if (i > 0 && ahymn.lyrics[i].IndexOf('.') > 0)
                {
                    retstring = retstring + "\r\n";
                }
                retstring = retstring + ahymn.lyrics[i] + "\r\n";
            }
            return retstring;
        }
    }
}

/*
 * A song's name and lyric lines; conti decks also carry hymns in this shape.
 */
using System.Collections.Generic;

namespace pptGenerater.Models
{
    public class praise
    {
        public string name { get; set; }
        public List<string> lyrics { get; set; } = new List<string>();
    }
}

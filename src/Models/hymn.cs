/*
 * A numbered hymn with its title and its lyric lines.
 */
using System.Collections.Generic;

namespace pptGenerater.Models
{
    public class hymn
    {
        public int num { get; set; }
        public string name { get; set; }
        public List<string> lyrics { get; set; } = new List<string>();
    }
}

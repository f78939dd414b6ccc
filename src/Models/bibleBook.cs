using System.Collections.Generic;

namespace pptGenerater.Models
{
    public class bibleBook
    {
        /// <summary>Full name, e.g. 창세기.</summary>
        public string name { get; set; }
        /// <summary>Short name as it starts each line of the data, e.g. 창.</summary>
        public string shortName { get; set; }
        public List<biblePage> pageList { get; set; } = new List<biblePage>();
    }
}

/*
 * Holds a run of verses from one chapter of one book: the book names, the chapter, the first and
 * last verse numbers, and the verse texts.
 */
using System.Collections.Generic;

namespace pptGenerater.Models
{
    public class bibleLineGroup
    {
        public string bookName { get; set; }
        public string bookShortName { get; set; }
        public int pageNum { get; set; }
        public int startLineNum { get; set; }
        public int endLineNum { get; set; }
        public List<string> wordsList { get; set; } = new List<string>();
    }
}

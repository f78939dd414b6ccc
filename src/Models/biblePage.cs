/*
 * One chapter of a book; its verses are kept in file order.
 */
using System.Collections.Generic;

namespace pptGenerater.Models
{
    public class biblePage
    {
        /// <summary>Chapter number.</summary>
        public int num { get; set; }
        public List<bibleLine> lineList { get; set; } = new List<bibleLine>();
    }
}

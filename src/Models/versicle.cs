/*
 * A numbered responsive reading; its first line is its title.
 */
using System.Collections.Generic;

namespace pptGenerater.Models
{
    public class versicle
    {
        public int num { get; set; }
        public string name { get; set; }
        public List<string> lines { get; set; } = new List<string>();
    }
}

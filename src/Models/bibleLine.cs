namespace pptGenerater.Models
{
    public class bibleLine
    {
        /// <summary>Verse number, 1-based.</summary>
        public int num { get; set; }
        /// <summary>The whole line as read, e.g. "창1:1 태초에 하나님이 천지를 창조하시니라".</summary>
        public string words { get; set; }
    }
}

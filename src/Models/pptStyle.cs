/*
 * Settings for one kind of slide deck: font, colours, shadow, text-box background, slide size,
 * margins and line spacing. The Serializable attribute lets BinaryFormatter write a list of these.
 * The style-file test in rulesTests relies on this.
 */
using System;

namespace pptGenerater.Models
{
    [Serializable]
    public class pptStyle
    {
        public string name { get; set; }
        public string fontName { get; set; }
        public bool fontSizeAuto { get; set; }
        public bool fontShadowEnable { get; set; }
        public bool textBoxBgEnable { get; set; }
        /// <summary>Colours are packed as MainWindow.colorToInt packs them: R + G*256 + B*65536.</summary>
        public int bgColor { get; set; }
        /// <summary>
        /// Packed the same way as bgColor. For example, pure blue (0, 0, 255) gives 255 * 65536 =
        /// 16711680.
        /// </summary>
        public int fontColor { get; set; }
        public int textBoxBgColor { get; set; }
        public int fontShadowColor { get; set; }
        public int fontSize { get; set; }
        public int fontShadowBlur { get; set; }
        public int fontShadowDepth { get; set; }
        public int fontShadowTrans { get; set; }
        public int slideWidth { get; set; }
        public int slideHeight { get; set; }
        public int textBoxBgStartX { get; set; }
        public int textBoxBgStartY { get; set; }
        public int textBoxBgWidth { get; set; }
        public int textBoxBgHeight { get; set; }
        public float textMarginLeft { get; set; }
        public float textMarginRight { get; set; }
        public float textMarginTop { get; set; }
        public float textMarginBottom { get; set; }
        public float textLineSpaceing { get; set; }
    }
}

// Stand-in for Microsoft PowerPoint and its Office interop assemblies (Microsoft.Office.Interop.PowerPoint
// and Microsoft.Office.Core), a host program that can't be had here. It holds only the types and
// members that src/Controller/pptControl.cs uses and keeps what the code sets. SaveAs writes no .pptx:
// it writes a plain UTF-8 text file at the given path that describes the presentation.
using Microsoft.Office.Core;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Text;

namespace Microsoft.Office.Core
{
    public enum MsoTriState { msoFalse, msoTrue }
    public enum MsoTextOrientation { msoTextOrientationHorizontal }
    public enum MsoAutoSize { msoAutoSizeNone, msoAutoSizeShapeToFitText }
    public enum MsoShadowStyle { msoShadowStyleNone, msoShadowStyleOuterShadow }
    public enum MsoTextEffectAlignment { msoTextEffectAlignmentLeft }

    /// <summary>RGB is packed with red in the low byte, then green, then blue.</summary>
    public class ColorFormat
    {
        public int RGB { get; set; }
    }

    public class FillFormat
    {
        public ColorFormat ForeColor { get; } = new ColorFormat();
        public MsoTriState Visible { get; set; }
    }

    public class ShadowFormat
    {
        public MsoShadowStyle Style { get; set; }
        public ColorFormat ForeColor { get; } = new ColorFormat();
        public float Transparency { get; set; }
        public float Blur { get; set; }
        public float OffsetX { get; set; }
        public float OffsetY { get; set; }
    }

    public class Font2
    {
        public string Name { get; set; }
        public string NameFarEast { get; set; }
        public float Size { get; set; }
        public FillFormat Fill { get; } = new FillFormat();
        public ShadowFormat Shadow { get; } = new ShadowFormat();
    }

    public class ParagraphFormat2
    {
        public MsoTriState LineRuleWithin { get; set; }
        public float SpaceWithin { get; set; }
    }

    public class TextRange2
    {
        public string Text { get; set; } = "";
        public Font2 Font { get; } = new Font2();
        public ParagraphFormat2 ParagraphFormat { get; } = new ParagraphFormat2();

        /// <summary>
        /// A part of the range; -1 for both means all of it, the only form the program uses. This
        /// stand-in keeps one font for a whole text box, so every part is the range itself.
        /// </summary>
        public TextRange2 this[int Start, int Length]
        {
            get { return this; }
        }
    }

    public class TextFrame2
    {
        public MsoAutoSize AutoSize { get; set; }
        public TextRange2 TextRange { get; } = new TextRange2();
        public float MarginLeft { get; set; }
        public float MarginRight { get; set; }
        public float MarginTop { get; set; }
        public float MarginBottom { get; set; }
    }
}

namespace Microsoft.Office.Interop.PowerPoint
{
    public enum PpSlideLayout { ppLayoutText, ppLayoutBlank }
    public enum PpSaveAsFileType { ppSaveAsDefault }

    public class Application
    {
        public Presentations Presentations { get; } = new Presentations();
    }

    public class Presentations
    {
        public Presentation Add(MsoTriState WithWindow)
        {
            return new Presentation();
        }
    }

    public class PageSetup
    {
        public float SlideWidth { get; set; } = 960;
        public float SlideHeight { get; set; } = 540;
    }

    public class Presentation
    {
        public PageSetup PageSetup { get; } = new PageSetup();
        public Slides Slides { get; } = new Slides();
        public Master SlideMaster { get; }

        public Presentation()
        {
            SlideMaster = new Master(PageSetup);
        }

        /// <summary>
        /// Writes the description: the slide size, then each slide in order. Throws when the
        /// path's folder is missing or, as on Windows, the file name holds a control character
        /// or one of &lt;&gt;:"|?*.
        /// </summary>
        public void SaveAs(string FileName, PpSaveAsFileType FileFormat, MsoTriState EmbedTrueTypeFonts)
        {
            string name = FileName.Substring(FileName.LastIndexOfAny(new[] { '\\', '/' }) + 1);
            foreach (char c in name)
            {
                if (c < ' ' || "<>:\"|?*".IndexOf(c) >= 0) throw new IOException("invalid file name: " + name);
            }
            StringBuilder sb = new StringBuilder();
            sb.AppendLine(describe("slide size: {0} x {1}", PageSetup.SlideWidth, PageSetup.SlideHeight));
            for (int i = 1; i <= Slides.Count; i++)
            {
                _Slide slide = Slides[i];
                sb.AppendLine(describe("[slide {0}] background {1}", i, color(slide.Background.Fill.ForeColor.RGB)));
                if (slide.Shapes.Count == 0)
                {
                    continue;
                }
                TextFrame2 frame = slide.Shapes[1].TextFrame2;
                Font2 font = frame.TextRange.Font;
                sb.AppendLine("text: " + frame.TextRange.Text.Replace("\r\n", "\n").Replace("\n", "\\n"));
                sb.AppendLine(describe("font: {0}, {1}, {2}", font.Name, font.Size, color(font.Fill.ForeColor.RGB)));
                sb.AppendLine(describe("margins: {0}, {1}, {2}, {3}", frame.MarginLeft, frame.MarginRight, frame.MarginTop, frame.MarginBottom));
                sb.AppendLine(describe("line spacing: {0}", frame.TextRange.ParagraphFormat.SpaceWithin));
                sb.AppendLine(describe("shadow: {0}, blur {1}, offset {2}/{3}, transparency {4}", color(font.Shadow.ForeColor.RGB),
                    font.Shadow.Blur, font.Shadow.OffsetX, font.Shadow.OffsetY, font.Shadow.Transparency));
            }
            File.WriteAllText(FileName, sb.ToString(), new UTF8Encoding(false));
        }

        static string describe(string format, params object[] args)
        {
            return string.Format(CultureInfo.InvariantCulture, format, args);
        }

        /// <summary>"#RRGGBB" from the packed RGB value.</summary>
        static string color(int rgb)
        {
            return string.Format("#{0:X2}{1:X2}{2:X2}", rgb & 0xFF, (rgb >> 8) & 0xFF, (rgb >> 16) & 0xFF);
        }
    }

    public class Master
    {
        public CustomLayouts CustomLayouts { get; }

        public Master(PageSetup pageSetup)
        {
            CustomLayouts = new CustomLayouts(pageSetup);
        }
    }

    public class CustomLayouts
    {
        PageSetup pageSetup;

        public CustomLayouts(PageSetup pageSetup)
        {
            this.pageSetup = pageSetup;
        }

        public CustomLayout this[PpSlideLayout index]
        {
            get { return new CustomLayout(pageSetup); }
        }
    }

    /// <summary>A layout covers the whole slide, at its size when read.</summary>
    public class CustomLayout
    {
        PageSetup pageSetup;

        public CustomLayout(PageSetup pageSetup)
        {
            this.pageSetup = pageSetup;
        }

        public float Width { get { return pageSetup.SlideWidth; } }
        public float Height { get { return pageSetup.SlideHeight; } }
    }

    public class Slides
    {
        List<_Slide> slides = new List<_Slide>();

        public int Count { get { return slides.Count; } }

        /// <summary>1-based, as PowerPoint counts slides.</summary>
        public _Slide this[int Index]
        {
            get { return slides[Index - 1]; }
        }

        /// <summary>Inserts a new slide at the 1-based position Index.</summary>
        public _Slide AddSlide(int Index, CustomLayout pCustomLayout)
        {
            _Slide slide = new _Slide();
            slides.Insert(Index - 1, slide);
            return slide;
        }
    }

    public class _Slide
    {
        public PpSlideLayout Layout { get; set; }
        public MsoTriState FollowMasterBackground { get; set; }
        public Shape Background { get; } = new Shape();
        public Shapes Shapes { get; } = new Shapes();
    }

    public class Shapes
    {
        List<Shape> shapes = new List<Shape>();

        public int Count { get { return shapes.Count; } }

        /// <summary>1-based, as PowerPoint counts shapes.</summary>
        public Shape this[int Index]
        {
            get { return shapes[Index - 1]; }
        }

        public Shape AddTextbox(MsoTextOrientation Orientation, float Left, float Top, float Width, float Height)
        {
            Shape shape = new Shape();
            shapes.Add(shape);
            return shape;
        }
    }

    public class Shape
    {
        public FillFormat Fill { get; } = new FillFormat();
        public TextFrame2 TextFrame2 { get; } = new TextFrame2();
        public TextEffectFormat TextEffect { get; } = new TextEffectFormat();
    }

    public class TextEffectFormat
    {
        public MsoTextEffectAlignment Alignment { get; set; }
    }
}

/*
 * Builds PowerPoint decks through Office interop from song lyrics, hymns, Bible passages,
 * responsive readings and multi-song sets, and saves each one to the user's Desktop. Each public
 * generator first turns its input into a list of slide strings plus a title, then passes both to
 * generatePPTbyStringList. That method opens a new presentation, applies the pptStyle size,
 * colors, fonts, shadow and margins, and writes one slide per string. An empty string in the list
 * yields a slide with only the background, which the set and Bible-group generators use as a
 * separator. The title becomes the file name.
 */
using Microsoft.Office.Core;
using Microsoft.Office.Interop.PowerPoint;
using pptGenerater.Models;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows;
using Application = Microsoft.Office.Interop.PowerPoint.Application;

namespace pptGenerater.Controller
{
    /// <summary>
    /// Holds no fields; each call creates its own PowerPoint Application and presentation, so calls
    /// share no state.
    /// </summary>
    public class pptControl
    {
        /// <summary>
        /// GeneratePPTbyStringList
        /// Basic function of this class.
        /// Create 1 ppt by string list.
        /// </summary>
        /// <param name="title">Title of ppt.</param>
        /// <param name="strings">Body of ppt. String list</param>
        /// <param name="pptSongStyle">Style of ppt by json</param>
        /// <param name="isBilePPT">Is bible ppt</param>
        public void generatePPTbyStringList(string title, List<string> strings, pptStyle pptSongStyle, Boolean isBilePPT)
        {
            #region create powerpoint object for interop.
            // Presentations.Add with msoTrue opens the presentation in a visible window; this
            // method closes neither it nor the application, so the deck stays open after saving.
            Application pptApplication = new Application();
            Presentation currentPresentation = pptApplication.Presentations.Add(MsoTriState.msoTrue);
            Slides slides;
            _Slide slide;
            #endregion

            #region Get style information from pptSongStyle
            int bgColor = pptSongStyle.bgColor;
            int textBoxBgColor = pptSongStyle.textBoxBgColor;
            int fontSize = pptSongStyle.fontSize;
            string fontName = pptSongStyle.fontName;
            int fontColor = pptSongStyle.fontColor;
            // This highlight color is fixed here instead of read from the style, and is used for
            // slides whose text matches the check further down.
            int fontSplitColor = 0x0000FFFF;
            bool fontShadowEnable = pptSongStyle.fontShadowEnable;
            int fontShadowColor = pptSongStyle.fontShadowColor;
            int fontShadowTrans = pptSongStyle.fontShadowTrans;
            int fontShadowDepth = pptSongStyle.fontShadowDepth;
            int fontShadowBlur = pptSongStyle.fontShadowBlur;
            #endregion
         
            System.Console.WriteLine("Current Presentation.PageSetup.SlideWidth get value :{0}",
                currentPresentation.PageSetup.SlideWidth);
            System.Console.WriteLine("Current Presentation.PageSetup.SlideHeight get value :{0}",
                currentPresentation.PageSetup.SlideHeight);

            // Slide size comes from the style; the console lines around it print the size before
            // and after the change.
            currentPresentation.PageSetup.SlideWidth = pptSongStyle.slideWidth;
            currentPresentation.PageSetup.SlideHeight = pptSongStyle.slideHeight;

            System.Console.WriteLine("Current Presentation.PageSetup.SlideWidth setted value :{0}",
                currentPresentation.PageSetup.SlideWidth);
            System.Console.WriteLine("Current Presentation.PageSetup.SlideHeight  setted value :{0}",
                currentPresentation.PageSetup.SlideHeight);

            #region Set margines of texbox in slide
            Single marginLeft = pptSongStyle.textMarginLeft;
            Single marginRight = pptSongStyle.textMarginRight;
            Single marginTop = pptSongStyle.textMarginTop;
            Single marginBottom = pptSongStyle.textMarginBottom;
            #endregion

            #region Add slide in ppt in order of string list slide array
            #region Layout -> textbox=>textshape=>textrange 
            #region slide
            slides = currentPresentation.Slides;

            // The text layout is only passed to AddSlide and supplies Width and Height for the
            // textbox; each slide is switched to blank right after, so it carries no placeholders.
            CustomLayout lyricsSlideLayout = currentPresentation.SlideMaster.CustomLayouts[PpSlideLayout.ppLayoutText];

            int count = 0;
            foreach (string str in strings)
            {
                count++;
                System.Console.WriteLine("String count :{0}",count);
                System.Console.WriteLine("String cout : " + str);

                // The index count starts at 1 and grows by one per string, so each slide is
                // appended after the previous one and slide order matches list order.
                slide = slides.AddSlide(count, lyricsSlideLayout);
                slide.Layout = PpSlideLayout.ppLayoutBlank;

                // Turning off the master background lets the per-slide fill color below take
                // effect.
                slide.FollowMasterBackground = MsoTriState.msoFalse;
                
                slide.Background.Fill.ForeColor.RGB = bgColor;
                slide.Background.Fill.Visible = MsoTriState.msoTrue;

                #region skip empty string
                // This check comes after the background is set, so an empty string still produces
                // a slide, just without a textbox; the set and Bible-group generators rely on this
                // for blank separator slides.
                if (str.Length == 0)
                {
                    continue;
                }
                #endregion

                #region textbox
                // The textbox starts at the top-left corner, spanning the full layout width and a
                // third of its height; the AutoSize setting below then resizes the shape to fit
                // the text.
                slide.Shapes.AddTextbox(MsoTextOrientation.msoTextOrientationHorizontal,
                                        0.0f,
                                        0.0f,
                                        lyricsSlideLayout.Width,
                                        lyricsSlideLayout.Height/3);

                System.Console.WriteLine("Add slides[" + count + "] text : " + str + "\n");
                // Shapes[1] is the textbox just added, since the blank layout leaves the slide
                // with no other shape.
                slide.Shapes[1].Fill.ForeColor.RGB = textBoxBgColor;
                slide.Shapes[1].TextFrame2.AutoSize = MsoAutoSize.msoAutoSizeShapeToFitText;
                slide.Shapes[1].TextEffect.Alignment = MsoTextEffectAlignment.msoTextEffectAlignmentLeft;

                #region text shadow
                // The shadow takes the style's color, transparency, blur and depth, with the same
                // depth used for both X and Y offsets so the shadow falls diagonally.
                slide.Shapes[1].TextFrame2.TextRange[-1, -1].Font.Shadow.Style=MsoShadowStyle.msoShadowStyleOuterShadow;
                slide.Shapes[1].TextFrame2.TextRange[-1, -1].Font.Shadow.ForeColor.RGB = fontShadowColor;
                slide.Shapes[1].TextFrame2.TextRange[-1, -1].Font.Shadow.Transparency = fontShadowTrans;
                slide.Shapes[1].TextFrame2.TextRange[-1, -1].Font.Shadow.Blur = fontShadowBlur;
                slide.Shapes[1].TextFrame2.TextRange[-1, -1].Font.Shadow.OffsetX = fontShadowDepth;
                slide.Shapes[1].TextFrame2.TextRange[-1, -1].Font.Shadow.OffsetY = fontShadowDepth;
                #endregion
                // With LineRuleWithin true, SpaceWithin counts lines, so the style's line spacing
                // is given as a multiple of the font size by dividing it by fontSize.
                slide.Shapes[1].TextFrame2.TextRange.ParagraphFormat.LineRuleWithin = MsoTriState.msoTrue;
                slide.Shapes[1].TextFrame2.TextRange.ParagraphFormat.SpaceWithin = pptSongStyle.textLineSpaceing / pptSongStyle.fontSize;
                slide.Shapes[1].TextFrame2.MarginLeft = marginLeft;
                slide.Shapes[1].TextFrame2.MarginRight = marginRight;
                slide.Shapes[1].TextFrame2.MarginTop = marginTop;
                slide.Shapes[1].TextFrame2.MarginBottom = marginBottom;

                #endregion

                #region textshape
                // Font name, far-east font name and size are applied to the whole range after the
                // text is set, so every line on the slide shares them.
                slide.Shapes[1].TextFrame2.TextRange.Text = str;
                slide.Shapes[1].TextFrame2.TextRange.Font.Name = fontName;
                slide.Shapes[1].TextFrame2.TextRange.Font.NameFarEast = fontName;
                slide.Shapes[1].TextFrame2.TextRange.Font.Size = fontSize;

                // A slide whose text contains '=' anywhere or the marker "(다같이)" gets the fixed
                // highlight color for all of its text, not only the matching line; other slides
                // use the style's font color.
                if ( str.IndexOf('=')>=0 || str.IndexOf("(다같이)")>=0)
                {
                    slide.Shapes[1].TextFrame2.TextRange.Font.Fill.ForeColor.RGB = fontSplitColor;

                } else
                {
                    slide.Shapes[1].TextFrame2.TextRange.Font.Fill.ForeColor.RGB = fontColor;
                }

                #endregion
                #endregion
                #endregion
            }
            #region save file as pptx in Desktop directory
            try
            {
                // The file is written to the Desktop as title + ".pptx", so a title with
                // characters not allowed in file names makes SaveAs fail; the third argument asks
                // PowerPoint to embed TrueType fonts. Save errors are only printed to the console,
                // so callers get no signal of failure.
                String save_path = Environment.GetFolderPath(Environment.SpecialFolder.DesktopDirectory);
                currentPresentation.SaveAs(save_path + "\\" + title + ".pptx", PpSaveAsFileType.ppSaveAsDefault, MsoTriState.msoTrue);
                System.Console.WriteLine("save ppt file on Desktop as " + title + ".pptx");
            }
            catch (Exception e)
            {
                System.Console.WriteLine("save error :{0}", e.Message);
            }
            #endregion
            #endregion


        }
        /// <summary>
        /// generateBiblePPT
        /// generate ppt for bible
        /// </summary>
        /// <param name="lines">bible line object list</param>
        /// <param name="bibleStyle">style</param>
        public void generateBiblePPT(List<bibleLine> lines, pptStyle bibleStyle)
        {
            #region Make string array for 1 slide 1 string

            List<string> strings = new List<string>();

            #region get book name(1p1l:...)=>(1p1)
            // The title is the first line's words before their first colon, then "장", the first
            // line's num, "-", the last line's num and "절"; e.g. words "AB3:..." with nums 1 and 5
            // give "AB3장1-5절". lines must be non-empty and that text must contain a colon,
            // otherwise Substring throws.
            int colonPos = lines[0].words.IndexOf(":");
            string title;
            title = lines[0].words.Substring(0, colonPos);
            title = title + "장" + lines[0].num.ToString() + "-";
            title = title + lines[lines.Count - 1].num.ToString() + "절";
            #endregion

            // Each verse's words become one slide, in list order.
            foreach (bibleLine bl in lines)
            {
                String str;
                str = bl.words;
                strings.Add(str);
            }
            #endregion

            generatePPTbyStringList(title, strings, bibleStyle, true);

        }

        /// <summary>
        /// Builds one deck from several passages, with every group's verses in order; the title
        /// joins each group's reference with commas, e.g. groups (A, 1, 1, 3) and (B, 2, 4, 6) give
        /// "A1장1-3절,B2장4-6절".
        /// </summary>
        public void generateBibleLineGroupPPT(List<bibleLineGroup>blgList, pptStyle bibleStyle)
        {
            #region Make string array for 1 slide 1 string

            List<string> strings = new List<string>();
            string pptTitle = null;

            #region get book name(1p1l:...)=>(1p1)

            foreach (bibleLineGroup blg in blgList)
            {
                // pptTitle is null only before the first group, so commas fall between references
                // and never lead.
                if (pptTitle != null)
                {
                    pptTitle = pptTitle + "," + blg.bookShortName + blg.pageNum.ToString() + "장" + blg.startLineNum.ToString() + "-" + blg.endLineNum.ToString() + "절";
                }
                else
                {
                    pptTitle = blg.bookShortName + blg.pageNum.ToString() + "장" + blg.startLineNum.ToString() + "-" + blg.endLineNum.ToString() + "절";
                }

                foreach (String str in blg.wordsList)
                {
                    strings.Add(str);
                }

                // The empty string after each group makes a background-only slide between
                // passages, including one after the last.
                strings.Add("");
            
            }

            #endregion
            generatePPTbyStringList(pptTitle, strings, bibleStyle, true);
            #endregion

        }

        /// <summary>
        /// generateSongPPT
        /// Make ppt with lyrics. An empty line (\r\n) splits the lyrics into slides.
        /// </summary>
        /// <param name="_lyrics"></param>
        public void generateSongPPT(String _lyrics, pptStyle pptSongStyle)
        {
            #region Make string array for lyrics
            // Splits the text into pieces that each keep their trailing "\r\n", plus a final piece
            // without one when the text doesn't end in "\r\n"; e.g. "A\r\nB\r\n\r\nC" becomes
            // "A\r\n", "B\r\n", "\r\n", "C". Text ending in "\r\n" adds no empty last piece,
            // because the loop stops once the remainder is empty.
            List<String> strArr = new List<String>();

            Boolean flag_split = true;
            int findPos = 0;
            while (flag_split)
            {
                if(0 < _lyrics.Length)
                {
                    findPos = _lyrics.IndexOf("\r\n");
             
                    if (findPos != -1)
                    {
                        findPos = findPos + 2;
                        String tmp_str = _lyrics.Substring(0, findPos);
                        strArr.Add(tmp_str);
                        _lyrics = _lyrics.Substring(findPos, _lyrics.Length - findPos);
                    }
                    else
                    {
                        findPos = _lyrics.Length;
                        String tmp_str = _lyrics.Substring(0, findPos);
                        strArr.Add(tmp_str);
                        flag_split = false;
                    }
                    
                }
                else
                {
                    flag_split = false;
                }
            }
            #endregion

            #region check parapragh \r\n
            // Joins pieces into paragraphs, and a blank-line piece closes the current one without
            // its trailing "\r\n"; continuing the example, "A\r\n" and "B\r\n" are closed by
            // "\r\n" into "A\r\nB", then "C" becomes its own slide, giving two slides.
            List<String> strings = new List<string>();

            string tmp_str2 = null;
            foreach (String str in strArr)
            {
                if (tmp_str2 == null)
                {
                    tmp_str2 = str;

                    // strArr.IndexOf returns the first equal string, so this is true when this
                    // value first occurs at the last index; the piece is then emitted at once,
                    // minus a final "\r\n".
                    if (strArr.Count - 1 == strArr.IndexOf(str))
                    {
                        int returnLnPos = tmp_str2.LastIndexOf("\r\n");

                        if (returnLnPos != -1 && returnLnPos == tmp_str2.Length - 2)
                        {
                            strings.Add(tmp_str2.Substring(0, returnLnPos));
                        }
                        else
                        {
                            strings.Add(tmp_str2);
                        }
                        tmp_str2 = null;
                    }

                    continue;
                }

                int crLnPos = str.IndexOf("\r\n");

                // crLnPos 0 means this piece is a blank line; the blank itself is dropped and the
                // collected paragraph is emitted without its last "\r\n".
                if (crLnPos == 0)
                {
                    int lastCrLnPos = tmp_str2.LastIndexOf("\r\n");
                    strings.Add(tmp_str2.Substring(0, lastCrLnPos));
                    tmp_str2 = null;
                }
                else if (crLnPos == -1)
                {
                    // Only the final piece can lack "\r\n", so joining it also ends the paragraph.
                    tmp_str2 = tmp_str2.Insert(tmp_str2.Length, str);

                    strings.Add(tmp_str2);
                    tmp_str2 = null;
                }
                else
                {
                    // A non-blank line ending in "\r\n" just extends the open paragraph.
                    tmp_str2 = tmp_str2.Insert(tmp_str2.Length, str);
                }

            }
            // A paragraph still open after the loop, when the lyrics don't end on a blank line, is
            // added with one trailing "\r\n" removed.
            if (tmp_str2 != null)
            {
                int lastCrLnPos = tmp_str2.LastIndexOf("\r\n");
                if (lastCrLnPos != -1)
                {
                    if (lastCrLnPos == tmp_str2.Length - 2)
                    {
                        tmp_str2 = tmp_str2.Substring(0, lastCrLnPos);
                    }

                }

                strings.Add(tmp_str2);
                tmp_str2 = null;
            }
            #endregion

            // The first slide's first line doubles as the file name. Empty lyrics leave strings
            // empty, and indexing [0] then throws.
            generatePPTbyStringList(strings[0].Split(new string[] { "\r\n" }, StringSplitOptions.None)[0],strings,pptSongStyle,false);


        }

        /// <summary>
        /// The title is the first lyrics line, so pr.lyrics needs at least one element;
        /// pptGenCommon decides how the lyrics are split into slides.
        /// </summary>
        public void generatePraisePPT(praise pr,pptStyle style)
        {
            #region create ppt string list
            pptGenCommon pptGenCommon= new pptGenCommon();
            List<string> strings = pptGenCommon.getStringListForPPTSlideByStringList(pr.lyrics);
            #endregion

            generatePPTbyStringList(pr.lyrics[0], strings, style,false);
        }

        public void generateContiPPT(List<praise> prList, pptStyle style)
        {
            pptGenCommon pptGenCommon = new pptGenCommon();
            List<string> strings = new List<string>();
            // The title is "콘티-", the first song's first line, "외" and the song count; e.g. three
            // songs, the first starting "X", give "콘티-X외3". prList and the first song's lyrics
            // must be non-empty.
            string title = "콘티-" + prList[0].lyrics[0] + "외" + prList.Count.ToString();

            foreach (praise item in prList)
            {
                strings.AddRange(pptGenCommon.getStringListForPPTSlideByStringList(item.lyrics));
                // An empty string after each song adds a blank slide between songs, including one
                // after the last.
                strings.Add("");
            }

            generatePPTbyStringList(title, strings, style, false);
        }

        /// <summary>
        /// generateVersiclePPT
        /// Make ppt for versicle
        /// Title:[No. number of versicle]. [versical's name]
        /// </summary>
        /// <param name="vc">versicle to make ppt</param>
        /// <param name="pptVersicleStyle">ppt style</param>
        public void generateVersiclePPT(versicle vc, pptStyle pptVersicleStyle)
        {
            List<string> strings = new List<string>();

            // The title is also added as the first slide, followed by one slide per line.
            string title = "교독문 " + vc.num.ToString() + "번. " + vc.name;
            strings.Add(title);
            foreach (string str in vc.lines)
            {
                strings.Add(str);
            }

            generatePPTbyStringList(title, strings, pptVersicleStyle, false);

        }

        #region helper
        /// <summary>
        /// Splits the same way as the first phase of generateSongPPT but returns the pieces
        /// unjoined; e.g. "A\r\nB" gives "A\r\n" and "B", and an empty string gives an empty list.
        /// </summary>
        public List<String> stringToStrings(String _lyrics)
        {
            List<String> strArr = new List<String>();

            Boolean flag_split = true;
            int findPos = 0;
            while (flag_split)
            {
                if (0 < _lyrics.Length)
                {
                    findPos = _lyrics.IndexOf("\r\n");

                    if (findPos != -1)
                    {
                        findPos = findPos + 2;
                        String tmp_str = _lyrics.Substring(0, findPos);
                        strArr.Add(tmp_str);
                        _lyrics = _lyrics.Substring(findPos, _lyrics.Length - findPos);
                    }
                    else
                    {
                        findPos = _lyrics.Length;
                        String tmp_str = _lyrics.Substring(0, findPos);
                        strArr.Add(tmp_str);
                        flag_split = false;
                    }

                }
                else
                {
                    flag_split = false;
                }
            }
            return strArr; 
        }
        #endregion

        /// <summary>
        /// Hymns reuse the song path unchanged, so blank lines separate slides and the first line
        /// names the file.
        /// </summary>
        public void generateHymnsPPT(string lyrics,pptStyle pptHymnsStyle)
        {
            generateSongPPT(lyrics, pptHymnsStyle);
        }
    }

}

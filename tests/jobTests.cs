/*
 * Runs each tab's job from start to finish. It reads data through fileControl, shapes the preview
 * text or selection, makes a deck with pptControl, and compares the slide texts that readSlides
 * reports for the named deck. The helpers sortPraise, group and praiseFromText rebuild the data
 * exactly as the handlers would, so pptControl gets the same input it gets in use. Saves write to
 * both the local and the server data folders, so every test starts from a reset fixture.
 */
using pptGenerater.Controller;
using pptGenerater.Models;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Threading;
using Xunit;
using static pptGenerater.Tests.ftpFixture;

namespace pptGenerater.Tests
{
    /// <summary>
    /// Each tab's job, making the calls its handler in MainWindow.xaml.cs makes, on the data
    /// fetched from the FTP stand-in.
    /// </summary>
    [Collection("ftp")]
    public class jobTests
    {
        /// <summary>
        /// Assigned only after reset, so it reads the freshly reset data.
        /// </summary>
        fileControl fCtl;
        pptControl pptCtl = new pptControl();
        pptGenCommon common = new pptGenCommon();

        public jobTests()
        {
            // xUnit creates a new instance for each test, so reset runs before every test in this
            // class.
            reset();
            fCtl = new fileControl();
        }

        // As the constructor and the praise handlers sort the list.
        static void sortPraise(List<praise> praiseData)
        {
            // string.Compare uses the current culture, so the culture is set to ko-KR before
            // sorting. It stays set on this thread afterwards. A praise with no lyrics would make
            // lyrics[0] throw.
            Thread.CurrentThread.CurrentCulture = new CultureInfo("ko-KR");
            praiseData.Sort((A, B) => { return string.Compare(A.lyrics[0], B.lyrics[0]); });
        }

        [Fact]
        public void hymnsPPTHasOneSlidePerPart()
        {
            hymn selected = fCtl.getHymnsData()[0];
            // The lyric list is joined into one text, and the deck splits it back into slides. The
            // expected three slides are the title line and then each numbered verse.
            string preview = common.getStringByStringListAsOneLineOneSlide(selected.lyrics);

            pptCtl.generateHymnsPPT(preview, style("hymnStyle"));

            Assert.Equal(new[] { "찬(1장)아침 해가 밝아 오니",
                "1.아침 해가 밝아 오니\r\n주님 찬양 드리세\r\n온 땅 위에 빛을 주신\r\n주님 이름 높이세",
                "2.저녁 노을 물들 때도\r\n주님 함께 하시네\r\n고요한 밤 지켜 주신\r\n주님 은혜 크시네" },
                readSlides("찬(1장)아침 해가 밝아 오니"));
        }

        [Fact]
        public void hymnsSaveKeepsEditAndOldCopies()
        {
            // The saved file must equal the repository copy with only this one phrase changed.
            string original = File.ReadAllText(Path.Combine(repoDir, "src", "Data", "hymnsStringData.dat"));
            string edited = original.Replace("주님 찬양 드리세", "주님 노래 드리세");
            List<hymn> hymnsData = fCtl.getHymnsData();
            string preview = common.getStringByStringListAsOneLineOneSlide(hymnsData[0].lyrics);

            // The lyrics are rebuilt from the edited preview text. For the file comparison to
            // hold, the round trip through the preview must lose nothing.
            new hymnsControl().changeHymnLyricsByString(hymnsData[0], preview.Replace("주님 찬양 드리세", "주님 노래 드리세"));
            // 1 means the save succeeded both locally and on the server; rulesTests expects -1
            // when the upload fails.
            Assert.Equal(1, fCtl.saveHymnsStringData(hymnsData));

            Assert.Equal(edited, File.ReadAllText(Path.Combine(localDataDir, "hymnsStringData.dat")));
            // The previous content is kept locally under a name starting with hymnsStringData2,
            // and on the server under one starting with hymnsStringData.dat2. Only these prefixes
            // are matched.
            Assert.Equal(original, File.ReadAllText(Directory.GetFiles(localDataDir, "hymnsStringData2*.dat")[0]));
            Assert.Equal(edited, File.ReadAllText(Path.Combine(serverDataDir, "hymnsStringData.dat")));
            Assert.Equal(original, File.ReadAllText(Directory.GetFiles(serverDataDir, "hymnsStringData.dat2*")[0]));
            // lyrics[3] is the edited line, because the title, a blank separator and the verse's
            // first line come before it.
            Assert.Equal("주님 노래 드리세", fCtl.getHymnsData()[0].lyrics[3]);
        }

        [Fact]
        public void biblePPTHasOneVersePerSlide()
        {
            biblePage page = new bibleClass().makeBibleBookList()[0].pageList[0];
            // The verses are picked out of order and then sorted by number, so the slides come out
            // as verses 1, 2, 3.
            List<bibleLine> selectedData = new List<bibleLine> { page.lineList[2], page.lineList[0], page.lineList[1] };
            selectedData.Sort((A, B) => { return A.num.CompareTo(B.num); });

            pptCtl.generateBiblePPT(selectedData, style("bibleStyle"));

            Assert.Equal(new[] { "창1:1 태초에 하나님이 천지를 창조하시니라",
                "창1:2 땅이 혼돈하고 공허하며 흑암이 깊음 위에 있고 하나님의 신은 수면에 운행하시니라",
                "창1:3 하나님이 가라사대 빛이 있으라 하시매 빛이 있었고" }, readSlides("창1장1-3절"));
        }

        // As bibleLineAddToListBtn_Click makes a group of the selected verses.
        static bibleLineGroup group(bibleBook book, biblePage page, params bibleLine[] selected)
        {
            // The selection is copied before sorting. Start and end come from the sorted ends, so
            // picking verses 5 and 4 gives 4 to 5. An empty selection would make lines[0] throw.
            List<bibleLine> lines = new List<bibleLine>(selected);
            lines.Sort((A, B) => { return A.num.CompareTo(B.num); });
            bibleLineGroup bLG = new bibleLineGroup();
            bLG.bookName = book.name;
            bLG.bookShortName = book.shortName;
            bLG.pageNum = page.num;
            bLG.startLineNum = lines[0].num;
            bLG.endLineNum = lines[lines.Count - 1].num;
            foreach (bibleLine data in lines) bLG.wordsList.Add(data.words);
            return bLG;
        }

        [Fact]
        public void bibleGroupPPTJoinsTitlesAndEndsEachGroupEmpty()
        {
            List<bibleBook> books = new bibleClass().makeBibleBookList();
            // In the test data's eight books, index 5 is John, and Genesis pageList[1] is chapter
            // 2.
            bibleBook genesis = books[0], john = books[5];
            List<bibleLineGroup> groups = new List<bibleLineGroup>();
            groups.Add(group(genesis, genesis.pageList[1], genesis.pageList[1].lineList[0]));
            groups.Add(group(john, john.pageList[0], john.pageList[0].lineList[4], john.pageList[0].lineList[3]));

            pptCtl.generateBibleLineGroupPPT(groups, style("bibleStyle"));

            // The groups' titles are joined with a comma in the deck name. Each group ends with an
            // empty slide, so three verses give five slides.
            Assert.Equal(new[] { "창2:1 천지와 만물이 다 이루니라", "",
                "요1:4 그 안에 생명이 있었으니 이 생명은 사람들의 빛이라", "요1:5 빛이 어두움에 비취되 어두움이 깨닫지 못하더라", "" },
                readSlides("창2장1-1절,요1장4-5절"));
        }

        [Fact]
        public void versiclePPTHasTitleThenOneLinePerSlide()
        {
            versicle selected = fCtl.getVersicleData()[1];
            // The title line gets its own slide and names the deck; every following line becomes a
            // slide of its own.
            string preview = common.getStringByStringListAsOneLineOneSlide(selected.lines);

            // Readings are built with generateSongPPT and the versicle style.
            pptCtl.generateSongPPT(preview, style("versicleStyle"));

            Assert.Equal(new[] { "교독문 2장 시편 23편", "여호와는 나의 목자시니 내가 부족함이 없으리로다",
                "그가 나를 푸른 초장에 누이시며 쉴만한 물 가으로 인도하시는도다",
                "(다같이) 내 영혼을 소생시키시고 자기 이름을 위하여 의의 길로 인도하시는도다" },
                readSlides("교독문 2장 시편 23편"));
        }

        // As praiseAddToListBtn_Click and praiseDataSavebtn_Click make a song of the edited text.
        praise praiseFromText(string text)
        {
            // stringToStrings keeps inner blank lines, so "기쁜 날\r\n\r\n둘째 줄" gives three lyric
            // lines. The first line becomes the name; empty text would make tList[0] throw.
            List<string> tList = common.stringToStrings(text);
            praise t = new praise();
            t.name = tList[0];
            foreach (string data in tList) t.lyrics.Add(data);
            return t;
        }

        static List<string> names(List<praise> praiseData)
        {
            List<string> ret = new List<string>();
            foreach (praise p in praiseData) ret.Add(p.name);
            return ret;
        }

        [Fact]
        public void praiseListSortsAddsAndRemoves()
        {
            List<praise> praiseData = fCtl.getPraiseData();
            // Songs are sorted by their first lyric line, not by name, though in this data the two
            // match.
            sortPraise(praiseData);
            Assert.Equal(new[] { "감사해요 주님", "나의 노래 되신 주", "하늘 위에 빛난 별" }, names(praiseData));

            praiseData.Add(praiseFromText("기쁜 날\r\n\r\n둘째 줄"));
            sortPraise(praiseData);
            Assert.Equal(new[] { "감사해요 주님", "기쁜 날", "나의 노래 되신 주", "하늘 위에 빛난 별" }, names(praiseData));
            Assert.Equal(new[] { "기쁜 날", "", "둘째 줄" }, praiseData[1].lyrics);

            // Removes the third song in sorted order, by reference.
            praiseData.Remove(praiseData[2]);
            sortPraise(praiseData);
            Assert.Equal(new[] { "감사해요 주님", "기쁜 날", "하늘 위에 빛난 별" }, names(praiseData));
        }

        [Fact]
        public void praiseSaveWritesListLocallyAndOnServer()
        {
            // The server file is read before saving, so the backup the save leaves on the server
            // can be compared with it.
            string original = File.ReadAllText(Path.Combine(serverDataDir, "praiseStringData.dat"));
            List<praise> praiseData = fCtl.getPraiseData();
            sortPraise(praiseData);
            praiseData.Remove(praiseData[0]);
            // The new song reuses the removed first song's name with new lyrics. The trailing CRLF
            // adds no empty lyric line.
            praiseData.Add(praiseFromText("감사해요 주님\r\n나의 모든 삶을 지키신\r\n"));
            sortPraise(praiseData);

            Assert.Equal(1, fCtl.savePraiseData(praiseData));

            string saved = File.ReadAllText(Path.Combine(localDataDir, "praiseStringData.dat"));
            // Each song is written as its name in square brackets, then its lyric lines, each line
            // ending in CRLF, in list order.
            Assert.StartsWith("[감사해요 주님]\r\n감사해요 주님\r\n나의 모든 삶을 지키신\r\n[나의 노래 되신 주]\r\n", saved);
            Assert.Equal(saved, File.ReadAllText(Path.Combine(serverDataDir, "praiseStringData.dat")));
            Assert.Equal(original, File.ReadAllText(Directory.GetFiles(serverDataDir, "praiseStringData.dat2*")[0]));
            List<praise> readBack = fCtl.getPraiseData();
            Assert.Equal(names(praiseData), names(readBack));
            Assert.Equal(new[] { "감사해요 주님", "나의 모든 삶을 지키신" }, readBack[0].lyrics);
        }

        [Fact]
        public void praisePPTIsNamedAfterFirstLine()
        {
            // Without sorting, index 0 is the file's first song, which comes last once sorted.
            praise selected = fCtl.getPraiseData()[0];

            pptCtl.generatePraisePPT(selected, style("praiseStyle"));

            // The lyrics are split into slides at blank lines, with no separate title slide.
            Assert.Equal(new[] { "하늘 위에 빛난 별\r\n주의 영광 노래해\r\n온 땅 위의 모든 것\r\n주를 찬양하여라",
                "별과 달과 해도\r\n주를 높이 찬양해" }, readSlides("하늘 위에 빛난 별"));
        }

        [Fact]
        public void contiPPTHasEverySongThenAnEmptySlide()
        {
            List<praise> contiData = new List<praise>();
            contiData.Add(fCtl.getPraiseData()[1]);
            hymn selected = fCtl.getHymnsData()[1];
            praise temp = new praise();
            // The hymn is copied into a praise so the conti gets one list type. Its slides come
            // from the lyrics, title line included.
            temp.name = "찬(" + selected.num.ToString() + ")" + selected.name;
            foreach (string data in selected.lyrics) temp.lyrics.Add(data);
            contiData.Add(temp);

            pptCtl.generateContiPPT(contiData, style("praiseStyle"));

            Assert.Equal(new[] { "감사해요 주님\r\n나의 삶을 지키신\r\n그 사랑에 감사해요", "오늘도 내일도\r\n주님만 따르리", "",
                "찬(2장)주의 길을 걸어가리",
                "1.주의 길을 걸어가리\r\n험한 산도 넘으리\r\n주가 나와 동행하니\r\n두려울 것 없도다",
                "2.주의 말씀 등불 되어\r\n내 발 앞을 비추네\r\n주가 나와 동행하니\r\n두려울 것 없도다", "" },
                readSlides("콘티-감사해요 주님외2"));
        }

        [Fact]
        public void styleShapesSlidesAndIsSavedAndRemoved()
        {
            pptStyle praiseStyle = style("praiseStyle");
            pptCtl.generatePraisePPT(fCtl.getPraiseData()[2], praiseStyle);

            // Only the first ten lines that readSaved reports are compared. Line breaks show as
            // \n, and the two slides' fonts differ in colour; the second slide's lines start with
            // '='.
            Assert.Equal(new[] { "slide size: 960 x 540",
                "[slide 1] background #000000",
                "text: 나의 노래 되신 주\\n나의 힘이 되신 주",
                "font: 맑은 고딕, 48, #FFFFC0",
                "margins: 30, 30, 20, 20",
                "line spacing: 1.5",
                "shadow: #202020, blur 4, offset 3/3, transparency 40",
                "[slide 2] background #000000",
                "text: =주만 바라보리라\\n=주만 의지하리라",
                "font: 맑은 고딕, 48, #FFFF00" }, new List<string>(readSaved("나의 노래 되신 주")).GetRange(0, 10));

            List<pptStyle> pptStyleData = fCtl.getPptStyleData();
            // In the file's order index 2 is praiseStyle, so after saving, the new size shows up
            // in style("praiseStyle").
            pptStyleData[2].fontSize = 50;
            fCtl.savePptStyleData(pptStyleData);
            Assert.Equal(50, style("praiseStyle").fontSize);

            // Removing index 4, versicleStyle, leaves four styles with hymnStyle last.
            pptStyleData.Remove(pptStyleData[4]);
            fCtl.savePptStyleData(pptStyleData);
            List<pptStyle> readBack = fCtl.getPptStyleData();
            Assert.Equal(4, readBack.Count);
            Assert.Equal("hymnStyle", readBack[3].name);
        }
    }
}

/*
 * Pins down the text-splitting rules of pptGenCommon and pptControl that the jobs depend on. It
 * also covers two failure paths: a style file that holds another serialized type, and saves whose
 * upload fails. Tests that change the data folder or the server setting put them back in finally
 * blocks, so later tests in the "ftp" collection start from the usual state.
 */
using pptGenerater.Controller;
using pptGenerater.Models;
using System;
using System.Collections.Generic;
using System.IO;
using System.Runtime.Serialization;
using System.Runtime.Serialization.Formatters.Binary;
using Xunit;
using static pptGenerater.Tests.ftpFixture;

namespace pptGenerater.Tests
{
    /// <summary>The rules and error paths that the jobs rest on.</summary>
    [Collection("ftp")]
    public class rulesTests
    {
        pptGenCommon common = new pptGenCommon();

        [Fact]
        public void stringToStringsKeepsBlankLinesAndTheLastLine()
        {
            // Splitting on CRLF keeps blank lines in the middle and drops one trailing empty line.
            // Empty text gives an empty list.
            Assert.Equal(new[] { "A", "", "B", "C" }, common.stringToStrings("A\r\n\r\nB\r\nC"));
            Assert.Equal(new[] { "A" }, common.stringToStrings("A\r\n"));
            Assert.Empty(common.stringToStrings(""));
        }

        [Fact]
        public void slideListEndsASlideAtBlankAndSpaceOnlyLines()
        {
            List<string> lyrics = new List<string> { "A", "B", "", "C", " ", "D", "  ", "E", " FG", "주 예수", "a long line", "" };

            // Empty lines and space-only lines end a slide and are dropped, while a line with text
            // after leading spaces is kept. Separators never make an empty slide, so these twelve
            // lines give four slides.
            Assert.Equal(new[] { "A\r\nB", "C", "D", "E\r\n FG\r\n주 예수\r\na long line" }, common.getStringListForPPTSlideByStringList(lyrics));
        }

        [Fact]
        public void songSplitsIntoSlidesAtBlankLines()
        {
            pptControl pptCtl = new pptControl();
            pptStyle songStyle = style("songStyle");

            // The first line names the deck, and a trailing CRLF adds no empty slide.
            pptCtl.generateSongPPT("가\r\n\r\n나\r\n다\r\n\r\n라", songStyle);
            Assert.Equal(new[] { "가", "나\r\n다", "라" }, readSlides("가"));
            pptCtl.generateSongPPT("마\r\n", songStyle);
            Assert.Equal(new[] { "마" }, readSlides("마"));
            pptCtl.generateSongPPT("바\r\n사\r\n", songStyle);
            Assert.Equal(new[] { "바\r\n사" }, readSlides("바"));
        }

        [Fact]
        public void styleFileOfAnotherTypeIsRefused()
        {
            fileControl fCtl = new fileControl();
            string path = Path.Combine(localDataDir, "pptStyleData.dat");
            try
            {
                // A List<string> is written where the style list belongs. getPptStyleData is
                // expected to throw SerializationException rather than return it.
                using (FileStream stream = new FileStream(path, FileMode.Create))
                {
                    new BinaryFormatter().Serialize(stream, new List<string> { "songStyle" });
                }
                Assert.Throws<SerializationException>(() => fCtl.getPptStyleData());
            }
            finally
            {
                // Restores the overwritten style file for the tests that follow.
                reset();
            }
        }

        [Fact]
        public void savesWhoseUploadFailsReturnMinusOne()
        {
            reset();
            fileControl fCtl = new fileControl();
            // Both lists are read under the normal server setting, before it is switched.
            List<praise> praiseData = fCtl.getPraiseData();
            List<hymn> hymnsData = fCtl.getHymnsData();
            string serverDir = Environment.GetEnvironmentVariable("PPTGEN_FTP_SERVER_DIR");
            Environment.SetEnvironmentVariable("PPTGEN_FTP_SERVER_DIR", "ftp://127.0.0.1:2324/VOL1/pptGenData/");
            try
            {
                // The fileControl is built again after the variable changes and before the saves.
                fCtl = new fileControl();
                // Both saves report -1 here, instead of the 1 they return when the upload
                // succeeds.
                Assert.Equal(-1, fCtl.savePraiseData(praiseData));
                Assert.Equal(-1, fCtl.saveHymnsStringData(hymnsData));
            }
            finally
            {
                Environment.SetEnvironmentVariable("PPTGEN_FTP_SERVER_DIR", serverDir);
                // Built and thrown away after the variable is restored, only for what its
                // constructor does.
                new fileControl();
            }
        }
    }
}

/*
 * Checks fileControl's fetch and upload against the folders that ftpFixture names. The "ftp"
 * collection keeps these tests from running in parallel with the other tests that share those
 * folders. The first test starts with no local folder, fetches, and compares every file byte for
 * byte with the repository copy. It then reads each kind of data back. The other two tests cover
 * an upload that must leave files unchanged and a fetch that must fail.
 */
using pptGenerater.Controller;
using pptGenerater.Models;
using System;
using System.Collections.Generic;
using System.IO;
using Xunit;

namespace pptGenerater.Tests
{
    [Collection("ftp")]
    public class dataFetchTests
    {
        [Fact]
        public void startFetchFillsEmptyFolderAndReadersReadIt()
        {
            // With no local folder, every file compared below must have come from the fetch.
            if (Directory.Exists(ftpFixture.localDataDir)) Directory.Delete(ftpFixture.localDataDir, true);
            fileControl fCtl = new fileControl();

            // 0 means the fetch succeeded; the failure test expects -1.
            Assert.Equal(0, fCtl.getDataFile_fromServer());

            string[] expected = Directory.GetFiles(Path.Combine(ftpFixture.repoDir, "src", "Data"));
            Assert.Equal(11, expected.Length);
            foreach (string f in expected)
            {
                Assert.Equal(File.ReadAllBytes(f), File.ReadAllBytes(Path.Combine(ftpFixture.localDataDir, Path.GetFileName(f))));
            }
            List<string> styleNames = new List<string>();
            foreach (pptStyle s in fCtl.getPptStyleData()) styleNames.Add(s.name);
            // The file's style order is kept. jobTests relies on index 2 being praiseStyle and
            // index 4 being versicleStyle.
            Assert.Equal(new[] { "songStyle", "bibleStyle", "praiseStyle", "hymnStyle", "versicleStyle" }, styleNames);
            List<praise> praises = fCtl.getPraiseData();
            Assert.Equal(3, praises.Count);
            Assert.Equal("감사해요 주님", praises[1].name);
            Assert.Equal("감사해요 주님", praises[1].lyrics[0]);
            List<hymn> hymns = fCtl.getHymnsData();
            Assert.Equal(2, hymns.Count);
            Assert.Equal(2, hymns[1].num);
            Assert.Equal("주의 길을 걸어가리", hymns[1].name);
            Assert.Equal("찬(2장)주의 길을 걸어가리", hymns[1].lyrics[0]);
            List<versicle> versicles = fCtl.getVersicleData();
            Assert.Equal(2, versicles.Count);
            Assert.Equal("교독문 2장 시편 23편", versicles[1].lines[0]);
            // makeBibleBookList builds its own fileControl, so it reads the files just fetched.
            List<bibleBook> books = new bibleClass().makeBibleBookList();
            Assert.Equal(8, books.Count);
            Assert.Equal("창세기", books[0].name);
            Assert.Equal("창", books[0].shortName);
            Assert.Equal(2, books[0].pageList.Count);
            Assert.Equal(5, books[0].pageList[0].lineList[4].num);
            Assert.Equal("고린도전서", books[6].name);
            Assert.Equal(13, books[6].pageList[0].num);
        }

        [Fact]
        public void uploadAllSendsFilesUnchanged()
        {
            string cwd = Environment.CurrentDirectory;
            // The upload is run from the repository's src folder. The assertion below reads the
            // relative path Data from that folder too.
            Environment.CurrentDirectory = Path.Combine(ftpFixture.repoDir, "src");
            try
            {
                // Deleting the server copy first shows that the upload writes it again.
                File.Delete(Path.Combine(ftpFixture.serverDataDir, "pptStyleData.dat"));
                // The upload reports success as 1, not 0 as the fetch does.
                Assert.Equal(1, new fileControl().testFtpUpLoadAllData());
                Assert.Equal(File.ReadAllBytes(Path.Combine("Data", "pptStyleData.dat")),
                    File.ReadAllBytes(Path.Combine(ftpFixture.serverDataDir, "pptStyleData.dat")));
            }
            finally
            {
                Environment.CurrentDirectory = cwd;
                // Runs even when an assertion fails, so the working directory and the fixture are
                // always restored.
                ftpFixture.reset();
            }
        }

        [Fact]
        public void startFetchFailsWithServerDownAndNoLocalFiles()
        {
            if (Directory.Exists(ftpFixture.localDataDir)) Directory.Delete(ftpFixture.localDataDir, true);
            string serverDir = Environment.GetEnvironmentVariable("PPTGEN_FTP_SERVER_DIR");
            // Points the server setting at another URL, where the fetch is expected to fail.
            Environment.SetEnvironmentVariable("PPTGEN_FTP_SERVER_DIR", "ftp://127.0.0.1:2324/VOL1/pptGenData/");
            try
            {
                Assert.Equal(-1, new fileControl().getDataFile_fromServer());
            }
            finally
            {
                Environment.SetEnvironmentVariable("PPTGEN_FTP_SERVER_DIR", serverDir);
                // This fileControl is built and thrown away once the variable is restored; only
                // its constructor's effect is needed.
                new fileControl();
            }
        }
    }
}

using pptGenerater.Controller;
using pptGenerater.Models;
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.IO;
using System.Net.Sockets;
using System.Threading;
using Xunit;

namespace pptGenerater.Tests
{
    /// <summary>
    /// Starts stubs/ftp-server on a fresh root, points PPTGEN_FTP_SERVER_DIR at it, and gives the
    /// program its own local data and Desktop folders under a temporary home. The tests share
    /// these folders, so they run one at a time.
    /// </summary>
    public class ftpFixture : IDisposable
    {
        public static string repoDir, serverDataDir, localDataDir, desktopDir;
        string home;
        Process server;

        public ftpFixture()
        {
            repoDir = AppDomain.CurrentDomain.BaseDirectory;
            while (!File.Exists(Path.Combine(repoDir, "stubs", "ftp-server")))
            {
                repoDir = Path.GetDirectoryName(repoDir.TrimEnd('/'));
            }
            home = Path.Combine(Path.GetTempPath(), "pptGenTests" + Process.GetCurrentProcess().Id);
            serverDataDir = Path.Combine(home, "ftp", "VOL1", "pptGenData");
            localDataDir = Path.Combine(home, "data", "pptGen");
            desktopDir = Path.Combine(home, "Desktop");
            Directory.CreateDirectory(desktopDir);
            Environment.SetEnvironmentVariable("XDG_DATA_HOME", Path.Combine(home, "data"));
            Environment.SetEnvironmentVariable("XDG_DESKTOP_DIR", desktopDir);
            Environment.SetEnvironmentVariable("PPTGEN_FTP_SERVER_DIR", "ftp://127.0.0.1:2323/VOL1/pptGenData/");

            server = Process.Start("sh", "\"" + Path.Combine(repoDir, "stubs", "ftp-server") + "\" \"" + Path.Combine(home, "ftp") + "\"");
            for (int i = 0; ; i++)
            {
                try
                {
                    new TcpClient("127.0.0.1", 2323).Close();
                    break;
                }
                catch (SocketException)
                {
                    if (i == 100) throw;
                    Thread.Sleep(100);
                }
            }
            reset();
        }

        /// <summary>
        /// Lays src/Data/ on the server again and fetches it as the program's start does; the
        /// style file is fetched anew too, as the others that the tests change are.
        /// </summary>
        public static void reset()
        {
            foreach (string f in Directory.GetFiles(serverDataDir)) File.Delete(f);
            foreach (string f in Directory.GetFiles(Path.Combine(repoDir, "src", "Data")))
            {
                File.Copy(f, Path.Combine(serverDataDir, Path.GetFileName(f)));
            }
            File.Delete(Path.Combine(localDataDir, "pptStyleData.dat"));
            Assert.Equal(0, new fileControl().getDataFile_fromServer());
        }

        /// <summary>
        /// The lines of the stand-in's saved file on the Desktop, which is removed once read.
        /// </summary>
        public static string[] readSaved(string title)
        {
            string path = Path.Combine(desktopDir, title + ".pptx");
            string[] lines = File.ReadAllLines(path);
            File.Delete(path);
            return lines;
        }

        /// <summary>The text of each slide in the saved file, "" for a slide with no text box.</summary>
        public static List<string> readSlides(string title)
        {
            List<string> texts = new List<string>();
            foreach (string line in readSaved(title))
            {
                if (line.StartsWith("[slide ")) texts.Add("");
                if (line.StartsWith("text: ")) texts[texts.Count - 1] = line.Substring(6).Replace("\\n", "\r\n");
            }
            return texts;
        }

        public static pptStyle style(string name)
        {
            foreach (pptStyle s in new fileControl().getPptStyleData())
            {
                if (s.name == name) return s;
            }
            return null;
        }

        public void Dispose()
        {
            server.Kill();
            Directory.Delete(home, true);
        }
    }

    [CollectionDefinition("ftp")]
    public class ftpCollection : ICollectionFixture<ftpFixture>
    {
    }
}

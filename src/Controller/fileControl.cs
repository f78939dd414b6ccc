/*
 * Keeps a local cache of data files in the user's local application data folder in step with an
 * FTP directory, and parses those files into the lists the rest of the program works with. The
 * constructor fills static path and credential fields that every other method reads, so an
 * instance must be created before anything else is called. getDataFile_fromServer fetches the
 * cache, and the get...Data readers parse the cached text or binary files. Each save method writes
 * the local file first and may then hand off to an upload routine. That routine archives the
 * server's current copy under a timestamped name before uploading the new one. The FTP helpers
 * return 1 on success and -1 on any exception, printing the message to the console.
 */
using pptGenerater.Models;
using System;
using System.Collections.Generic;
using System.IO;
using System.Net;

namespace pptGenerater.Controller
{
    public class fileControl
    {
        /// <summary>
        /// Cache folder path. It always ends with a backslash so that file names can be appended
        /// directly. Because it is static, every instance shares it.
        /// </summary>
        static string appLocalDir;
        /// <summary>
        /// Base FTP directory that file names are appended to. A value taken from the environment
        /// variable therefore needs its own trailing separator.
        /// </summary>
        static string ftpServerDir;
        static string ftpServerUser;
        static string ftpServerPwd;

        /// <summary>
        /// Every construction resets all four static fields. When PPTGEN_FTP_SERVER_DIR is set, its
        /// value replaces the default server directory.
        /// </summary>
        public fileControl()
        {
            appLocalDir = System.Environment.GetFolderPath(System.Environment.SpecialFolder.LocalApplicationData) + "\\pptGen\\";
            ftpServerDir = "ftp://files.example:2323/VOL1/pptGenData/";
            if (Environment.GetEnvironmentVariable("PPTGEN_FTP_SERVER_DIR") != null) ftpServerDir = Environment.GetEnvironmentVariable("PPTGEN_FTP_SERVER_DIR");
            ftpServerUser = "ftpuser";
            ftpServerPwd = "<FTP_PASSWORD>";
        }

        /// <summary>
        /// Uploads the nine data files from the Data folder, a path relative to the current working
        /// directory, to the server. The result of each upload is ignored, so the method always
        /// returns 1.
        /// </summary>
        public int testFtpUpLoadAllData()
        {
            FtpUpload(ftpServerDir + "pptStyleData.dat", ftpServerUser, ftpServerPwd, "Data/pptStyleData.dat");
            FtpUpload(ftpServerDir + "versicle.vcl", ftpServerUser, ftpServerPwd, "Data/versicle.vcl");
            FtpUpload(ftpServerDir + "kornkrv1.bb", ftpServerUser, ftpServerPwd, "Data/kornkrv1.bb");
            FtpUpload(ftpServerDir + "kornkrv2.bb", ftpServerUser, ftpServerPwd, "Data/kornkrv2.bb");
            FtpUpload(ftpServerDir + "kornkrv3.bb", ftpServerUser, ftpServerPwd, "Data/kornkrv3.bb");
            FtpUpload(ftpServerDir + "kornkrv4.bb", ftpServerUser, ftpServerPwd, "Data/kornkrv4.bb");
            FtpUpload(ftpServerDir + "kornkrv5.bb", ftpServerUser, ftpServerPwd, "Data/kornkrv5.bb");
            FtpUpload(ftpServerDir + "kornkrv6.bb", ftpServerUser, ftpServerPwd, "Data/kornkrv6.bb");
            FtpUpload(ftpServerDir + "kornkrv7.bb", ftpServerUser, ftpServerPwd, "Data/kornkrv7.bb");
            return 1;
        }

        public string getUserAppRocallString()
        {
            return Environment.GetFolderPath(Environment.SpecialFolder.LocalApplicationData);
        }
        /// <summary>
        /// Returns 1 without checking any file.
        /// </summary>
        public int isExistDataFile()
        {
            return 1;
        }
        /// <summary>
        /// Makes sure the cache folder exists, then downloads each listed file only when it is
        /// missing locally. The method returns -1 at the first failure, so later files are not
        /// attempted, and returns 0 when everything succeeds.
        /// </summary>
        public int getDataFile_fromServer()
        {
            // Drops the trailing backslash before the folder check and create, so "...\pptGen\"
            // becomes "...\pptGen".
            String appLocalDirNew = appLocalDir.Substring(0, appLocalDir.Length - 1);
            if (Directory.Exists(appLocalDirNew) == false) {
                Directory.CreateDirectory(appLocalDirNew);
            }
            if (File.Exists(appLocalDir + "pptStyleData.dat") == false) 
            {
                // The style file holds binary-serialized data, so it uses the byte-exact download
                // without retries. The files after it use the text download with retries.
                if (downLoadDataFileinBinary("pptStyleData.dat") < 0) return -1;
            }
            if (File.Exists(appLocalDir + "kornkrv1.bb") == false)  
            {
                if (downLoadDataFile("kornkrv1.bb") < 0) return -1;
            }
            if (File.Exists(appLocalDir + "kornkrv2.bb") == false)
            {
                if (downLoadDataFile("kornkrv2.bb") < 0) return -1;
            }
            if (File.Exists(appLocalDir + "kornkrv3.bb") == false)
            {
                if (downLoadDataFile("kornkrv3.bb") < 0) return -1;
            }
            if (File.Exists(appLocalDir + "kornkrv4.bb") == false)
            {
                if (downLoadDataFile("kornkrv4.bb") < 0) return -1;
            }
            if (File.Exists(appLocalDir + "kornkrv5.bb") == false)
            {
                if (downLoadDataFile("kornkrv5.bb") < 0) return -1;
            }
            if (File.Exists(appLocalDir + "kornkrv6.bb") == false)
            {
                if (downLoadDataFile("kornkrv6.bb") < 0) return -1;
            }
            if (File.Exists(appLocalDir + "kornkrv7.bb") == false)
            {
                if (downLoadDataFile("kornkrv7.bb") < 0) return -1;
            }
            if (File.Exists(appLocalDir + "versicle.vcl") == false) 
            {
                if (downLoadDataFile("versicle.vcl") < 0) return -1;
            }

            // These two files are downloaded on every call, not only when missing. The server
            // copies therefore always overwrite the local praise and hymn files.
            if (downLoadDataFile("praiseStringData.dat") < 0) return -1;
            if (downLoadDataFile("hymnsStringData.dat") < 0) return -1;
            return 0;
        }

        /// <summary>
        /// Concatenates every line of kornkrv1.bb through kornkrv7.bb, in that order, into one flat
        /// list that does not mark where each file ends. A missing file makes the StreamReader
        /// constructor throw, and nothing is returned.
        /// </summary>
        public List<string> getbibleData()
        {
            List<string> bible = new List<string>();

            StreamReader rs = new StreamReader(appLocalDir + "kornkrv1.bb");
            string text;
            while ((text = rs.ReadLine()) != null)
            {
                bible.Add(text);
            }
            rs.Close();
            rs = new StreamReader(appLocalDir + "kornkrv2.bb");
            while ((text = rs.ReadLine()) != null)
            {
                bible.Add(text);
            }
            rs.Close();
            rs = new StreamReader(appLocalDir + "kornkrv3.bb");
            while ((text = rs.ReadLine()) != null)
            {
                bible.Add(text);
            }
            rs.Close();
            rs = new StreamReader(appLocalDir + "kornkrv4.bb");
            while ((text = rs.ReadLine()) != null)
            {
                bible.Add(text);
            }
            rs.Close();
            rs = new StreamReader(appLocalDir + "kornkrv5.bb");
            while ((text = rs.ReadLine()) != null)
            {
                bible.Add(text);
            }
            rs.Close();
            rs = new StreamReader(appLocalDir + "kornkrv6.bb");
            while ((text = rs.ReadLine()) != null)
            {
                bible.Add(text);
            }
            rs.Close();
            rs = new StreamReader(appLocalDir + "kornkrv7.bb");
            while ((text = rs.ReadLine()) != null) 
            {
                bible.Add(text);
            }
            rs.Close();
            return bible;
        }

        /// <summary>
        /// Reads versicle.vcl as blocks separated by blank lines, each block starting with a header
        /// line. Each resulting entry's lines begin with a title built from the number and name,
        /// then an empty line. After that, every body line is followed by an empty line.
        /// </summary>
        public List<versicle> getVersicleData()
        {
            List<versicle> versicles = new List<versicle>();
            string text;
            StreamReader rs = new StreamReader(appLocalDir + "versicle.vcl");
            while ((text = rs.ReadLine()) != null)
            {
                if (text.Length == 0)
                {
                    continue;
                }
                versicle aversicle = new versicle();

                // The header must look like "number. name". With "12. Name", IndexOf('.') is 2, so
                // num is 12 and name starts at index 4, giving "Name". A header without a dot
                // makes Substring throw.
                int num = int.Parse(text.Substring(0, text.IndexOf('.')));
                string name = text.Substring(text.IndexOf('.') + 2, text.Length - (text.IndexOf('.') + 2));
                aversicle.num = num;
                aversicle.name = name;

                aversicle.lines.Add("교독문 " + num.ToString() + "장 " + name);
                aversicle.lines.Add("");


                // Reading stops at the next blank line or at end of file. Because the blank
                // separator is consumed here, the outer loop's next read is the following header.
                while (((text = rs.ReadLine()) != null) && (text.Length > 0))
                {
                    aversicle.lines.Add(text);
                    aversicle.lines.Add("");
                }
      
                // Count is always at least 2 at this point because of the title lines, so every
                // block is kept.
                if (aversicle.lines.Count > 0)
                {
                    versicles.Add(aversicle);
                }
            }
            rs.Close();
            return versicles;
        }


        /// <summary>
        /// Parses hymnsStringData.dat. Any line containing "장)" after index 0 starts a new hymn and
        /// flushes the lines gathered for the previous one. The header line itself stays as the
        /// first lyric line, which is why saveHymnsStringData can write lyrics alone and still keep
        /// the headers.
        /// </summary>
        public List<hymn> getHymnsData() {
            List<hymn> hymns = new List<hymn>();
            string hymnsFile = appLocalDir + "hymnsStringData.dat";
            string text;
            StreamReader rs = new StreamReader(hymnsFile);
            List<string> stanza = new List<string>();
            int num = -1;
            string name = null;
            while ((text = rs.ReadLine()) != null)
            {
                if (text.IndexOf("장)") > 0)
                {
                    if (num != -1)
                    {
                        hymn ahymn = new hymn();
                        ahymn.num = num;
                        ahymn.name = name;
                        foreach (string linetext in stanza) { 
                            ahymn.lyrics.Add(linetext);
                        }
                        hymns.Add(ahymn);
                        stanza.Clear();
                    }
                    stanza.Clear();
                    // The number is read from index 2 up to the marker, so exactly two characters
                    // must come before the digits. For example, with the marker at index 5,
                    // characters 2 to 4 are parsed. The name is everything after the two marker
                    // characters.
                    num = int.Parse(text.Substring(2, text.IndexOf("장)") - 2));
                    name = text.Substring(text.IndexOf("장)") + 2, text.Length - (text.IndexOf("장)") + 2));
                    stanza.Add(text);
                }
                else if (text.IndexOf('.') > 0)
                {
                    // Any other line with a dot after index 0 is treated as a stanza start. Its
                    // first character must be a digit, or int.Parse throws. The line is rebuilt as
                    // digit, ".", and the text from index 2 on, so "3. text" comes out unchanged.
                    int num2 = int.Parse(text.Substring(0, 1));
                    string namestr = text.Substring(2, text.Length - 2);
                    stanza.Add(num2.ToString() + "." + namestr);
                }
                else {
                    stanza.Add(text);
                }
            }
            rs.Close();
            // The last hymn is flushed after the loop, so one entry is always added. For an empty
            // file that entry has num -1 and a null name.
            hymn thishymn = new hymn();
            thishymn.num = num;
            thishymn.name = name;
            foreach (string linetext in stanza)
            {
                thishymn.lyrics.Add(linetext);
            }
            hymns.Add(thishymn);
            return hymns;
        }

        /// <summary>
        /// Reads Data/newhymns.hm relative to the working directory, not the cache folder, and
        /// skips blank lines. A line with a dot after index 0 starts a new hymn, and its header is
        /// not stored among the lyrics.
        /// </summary>
        public List<hymnOld> getHymnsOldData()
        {
            List<hymnOld> hymns = new List<hymnOld>();
            string text;
            StreamReader rs = new StreamReader("Data/newhymns.hm");
            List<string> lyrics = new List<string>();
            int num=-1;
            string name = null;
            while ((text = rs.ReadLine()) != null)
            {
                if (text.Length == 0) {
                    continue;
                }
                if (text.IndexOf('.') > 0)
                {
                    if (num != -1) {
                        hymnOld ahymn = new hymnOld();
                        ahymn.num = num;
                        ahymn.name = name;
                        foreach (string linetext in lyrics)
                        {
                            ahymn.lyrics.Add(linetext);
                        }
                        hymns.Add(ahymn);
                        lyrics.Clear();
                    }
                    num = int.Parse(text.Substring(0, text.IndexOf('.')));
                    name = text.Substring(text.IndexOf('.') +2, text.Length - (text.IndexOf('.')+2));
                }
                else if (text.IndexOf(')') > 0)
                {
                    // Stanza lines are read as a one-digit marker at index 1 with text from index
                    // 3. For example, "(2) text" becomes "2." plus " text".
                    int stanzaNum = int.Parse(text.Substring(1, 1));
                    string lyric = text.Substring(3, text.Length - 3);
                    lyrics.Add(stanzaNum.ToString() + "." + lyric);
                }
                else {
                    lyrics.Add(text);
                }
            }
            rs.Close();
            // As in getHymnsData, the final entry is always added, even when no header was seen.
            hymnOld hymn = new hymnOld();
            hymn.num = num;
            hymn.name = name;
            foreach (string linetext in lyrics)
            {
                hymn.lyrics.Add(linetext);
            }
            hymns.Add(hymn);
            return hymns;
        }

        /// <summary>
        /// Deserializes the cached style file through pptStyleBinder, so only the style types can
        /// be created. The file must exist, and a root object that is not List&lt;pptStyle&gt;
        /// fails the cast.
        /// </summary>
        public List<pptStyle> getPptStyleData()
        {
            string filepath = appLocalDir + "pptStyleData.dat";
            var serializer = new System.Runtime.Serialization.Formatters.Binary.BinaryFormatter();
            serializer.Binder = new pptStyleBinder();
            var stream = new FileStream(filepath, FileMode.Open, FileAccess.Read);
            List<pptStyle> styles = (List<pptStyle>)serializer.Deserialize(stream);
            stream.Close();
            return styles;
        }

        /// <summary>
        /// Parses praiseStringData.dat. Any line with ']' after index 0 is a header, and all lines
        /// that follow, up to the next header, are its lyrics. num only marks whether a header has
        /// been seen. Lines before the first header are discarded by the Clear that runs at that
        /// header.
        /// </summary>
        public List<praise> getPraiseData()
        {
            List<praise> praises = new List<praise>();
            string text;
            StreamReader rs = new StreamReader(appLocalDir + "praiseStringData.dat");
            List<string> lyrics = new List<string>();
            int num = -1;
            string name = null;
            while ((text = rs.ReadLine()) != null)
            {
                if (text.IndexOf(']')>0)
                {
                    if (num != -1)
                    {
                        praise apraise = new praise();
                        apraise.name = name;
                        foreach (string linetext in lyrics)
                        {
                            apraise.lyrics.Add(linetext);
                        }
                        praises.Add(apraise);
                        lyrics.Clear();
                    }
                    num++;
                    lyrics.Clear();
                    // The name is taken between the first character and the first ']'. For
                    // example, "[Song]" gives "Song".
                    name = text.Substring(1, text.IndexOf(']')-1);
                }
                else
                {
                    lyrics.Add(text);
                }
            }
            rs.Close();
            // The last entry is always added. An empty file yields a single entry with a null name
            // and no lyrics.
            praise lastpraise = new praise();
            lastpraise.name = name;
            foreach (string linetext in lyrics)
            {
                lastpraise.lyrics.Add(linetext);
            }
            praises.Add(lastpraise);
            lyrics.Clear();
            return praises;
        }


        /// <summary>
        /// Overwrites the local praise file in the "[name]" plus lyric lines layout that
        /// getPraiseData reads back, using CRLF endings. It then uploads the file and returns the
        /// upload result, 1 or -1.
        /// </summary>
        public int savePraiseData(List<praise> praiseData) {
            StreamWriter rs = new StreamWriter(appLocalDir + "praiseStringData.dat");
            
            foreach (praise apraise in praiseData)
            {
                rs.Write("[" + apraise.name +"]\r\n");
                foreach (string lyric in apraise.lyrics)
                {
                    rs.Write(lyric + "\r\n");
                }
            }
            rs.Close();
            return upLoadPraiseDataFile();
        }

        /// <summary>
        /// Writes the list without a binder. The result is read back by getPptStyleData and is not
        /// uploaded here.
        /// </summary>
        public void savePptStyleData(List<pptStyle> pptStyleData)
        {
            string filepath = appLocalDir + "pptStyleData.dat";
            var serializer = new System.Runtime.Serialization.Formatters.Binary.BinaryFormatter();
            var stream = new FileStream(filepath, FileMode.OpenOrCreate, FileAccess.ReadWrite);
            serializer.Serialize(stream, pptStyleData);
            stream.Close();
        }



        /// <summary>
        /// Writes the text produced by hymnsControl for each hymn back to back, adding no separator
        /// of its own. There is no backup and no upload.
        /// </summary>
        public void saveHymnsToStringData(List<hymnOld> hymns) 
        {
            StreamWriter writer = new StreamWriter(appLocalDir + "hymnsStringData.dat");
            hymnsControl hc = new hymnsControl();
            foreach(hymnOld ahymn in hymns)
            {

                string hymnsLyric = hc.getHymnsLyrisStringByOriginData(ahymn);
                writer.Write(hymnsLyric);
            }
            writer.Close();
        }

        /// <summary>
        /// When the local hymn file exists, it is first copied to a name with the current time in
        /// "yyyyMMddhhmmss" form inserted before ".dat". Every hymn's lyric lines are then written
        /// with CRLF endings, and the result of the upload is returned.
        /// </summary>
        public int saveHymnsStringData(List<hymn> hymnsData)
        {
            if (File.Exists(appLocalDir + "hymnsStringData.dat") == true)
            {
                String HymnsStringDataFilebeforeDatetime = appLocalDir + "hymnsStringData" + DateTime.Now.ToString("yyyyMMddhhmmss") + ".dat";
                File.Copy(appLocalDir + "hymnsStringData.dat", HymnsStringDataFilebeforeDatetime);
            }

            StreamWriter writer = new StreamWriter(appLocalDir + "hymnsStringData.dat");
            foreach (hymn ahymn in hymnsData)
            {
                foreach(string lyric in ahymn.lyrics)
                {
                    writer.Write(lyric + "\r\n");
                }
            }
            writer.Close();
            return upLoadHynmsDataFile();
        }

        public int downLoadHymnsDataFile() {
            string server1File = "hymnsStringData.dat";
            return FtpDownLoadinString(ftpServerDir + server1File, ftpServerUser, ftpServerPwd, appLocalDir + server1File);
        }

        /// <summary>
        /// First tries to download the server's current file into temp.data in the working
        /// directory. If that succeeds, the server file is deleted and the temp copy is uploaded
        /// under the original name with a "yyyyMMddhhmmss" suffix. If the server file is absent,
        /// the archive step is skipped. Finally the local file is uploaded; any failed step returns
        /// -1, otherwise 1.
        /// </summary>
        public int upLoadHynmsDataFile()
        {
            string server1File = "hymnsStringData.dat";
            string server1FileTemp = "temp.data";
            if (FtpDownLoadinString(ftpServerDir + server1File, ftpServerUser, ftpServerPwd, server1FileTemp) != -1) {
                if (FtpDelFile(ftpServerDir + server1File, ftpServerUser, ftpServerPwd) == -1)
                {
                    return -1;
                }
                else {
                    if (FtpUpload(ftpServerDir + server1File+DateTime.Now.ToString("yyyyMMddhhmmss"), ftpServerUser, ftpServerPwd, server1FileTemp) == -1) {
                        return -1;
                    }
                }
            }
            if (FtpUpload(ftpServerDir + server1File, ftpServerUser, ftpServerPwd, appLocalDir + server1File) == -1)
            {
                return -1;
            }
            return 1;
        }

        /// <summary>
        /// Makes up to three attempts, pausing one second before each retry. A final one-second
        /// pause always runs, even after a first-try success. The method returns the last attempt's
        /// result.
        /// </summary>
        public int downLoadDataFile(string filename) {
            int ret = FtpDownLoadinString(ftpServerDir + filename, ftpServerUser, ftpServerPwd, appLocalDir + filename);
            if (ret < 0){
                System.Threading.Thread.Sleep(1000);
                Console.WriteLine("== 1 == {0} download err!! retry1", filename);
                ret = FtpDownLoadinString(ftpServerDir + filename, ftpServerUser, ftpServerPwd, appLocalDir + filename);
            }
            if (ret < 0)
            {
                System.Threading.Thread.Sleep(1000);
                Console.WriteLine("== 2 == {0} download err!! retry2", filename);
                ret = FtpDownLoadinString(ftpServerDir + filename, ftpServerUser, ftpServerPwd, appLocalDir + filename);
            }
            System.Threading.Thread.Sleep(1000);
            return ret;
        }

        /// <summary>
        /// A single attempt, with none of the retries used for the text files.
        /// </summary>
        public int downLoadDataFileinBinary(string filename)
        {
            return FtpDownLoadinBinary(ftpServerDir + filename, ftpServerUser, ftpServerPwd, appLocalDir + filename);
        }

        public int downLoadPraiseDataFile()
        {
            string server1File = "praiseStringData.dat";
            return FtpDownLoadinString(ftpServerDir + server1File, ftpServerUser, ftpServerPwd, appLocalDir + server1File);
        }

        public int upLoadPraiseDataFile()
        {
            string server1File = "praiseStringData.dat";
            string server1FileTemp = "temp.data";
            if (FtpDownLoadinString(ftpServerDir + server1File, ftpServerUser, ftpServerPwd, server1FileTemp) != -1)
            {
                if (FtpDelFile(ftpServerDir + server1File, ftpServerUser, ftpServerPwd) == -1)
                {
                    return -1;
                }
                else
                {
                    if (FtpUpload(ftpServerDir + server1File + DateTime.Now.ToString("yyyyMMddhhmmss"), ftpServerUser, ftpServerPwd, server1FileTemp) == -1)
                    {
                        return -1;
                    }
                }
            }
            if (FtpUpload(ftpServerDir + server1File, ftpServerUser, ftpServerPwd, appLocalDir + server1File) == -1)
            {
                return -1;
            }
            return 1;
        }

        /// <summary>
        /// Sends an FTP DELE. It returns 1 once a response arrives, and -1 when any exception is
        /// thrown, such as an error status raised as WebException.
        /// </summary>
        public static Int32 FtpDelFile(string ftpFullPath, string user, string pwd)
        {
            try
            {
                FtpWebRequest ftpWebRequest = (FtpWebRequest)WebRequest.Create(ftpFullPath);
                ftpWebRequest.Credentials = new NetworkCredential(user, pwd);
                ftpWebRequest.Method = "DELE";

                FtpWebResponse ftpWebResponse = (FtpWebResponse)ftpWebRequest.GetResponse();
                Console.WriteLine("Delete status:{0}", ftpWebResponse.StatusDescription);
                ftpWebResponse.Close();

                return 1;
            }
            catch (Exception err)
            {
                Console.WriteLine(err.Message);
                return -1;
            }
        }

        /// <summary>
        /// Collects the whole response in memory through a 100,000,000-byte buffer that is
        /// allocated on every call. It then writes all the bytes in one step. A transfer that
        /// throws therefore leaves any existing local file untouched.
        /// </summary>
        public static Int32 FtpDownLoadinBinary(string ftpFullPath, string user, string pwd, string localFileName)
        {
            try
            {
                FtpWebRequest ftpRequest =
                    (FtpWebRequest)WebRequest.Create(ftpFullPath);
                ftpRequest.Method = WebRequestMethods.Ftp.DownloadFile;
                ftpRequest.Credentials = new NetworkCredential(user, pwd);

                using (FtpWebResponse response = (FtpWebResponse)ftpRequest.GetResponse())
                {
                    Stream responseStream = response.GetResponseStream();
                    int bufferSize = 100000000;
                    byte[] buffer = new byte[bufferSize];
                    MemoryStream stream = new MemoryStream();
                    int bytesRead = responseStream.Read(buffer, 0, bufferSize);
                    while (bytesRead > 0)
                    {
                        stream.Write(buffer, 0, bytesRead);
                        bytesRead = responseStream.Read(buffer, 0, bufferSize);
                    }
                    response.Close();
                    File.WriteAllBytes(localFileName, stream.ToArray());
                }
            }
            catch (Exception e)
            {
                
                Console.WriteLine(e.Message);
                return -1;
            }
            return 1;
        }

        /// <summary>
        /// Decodes the response as text with StreamReader's default encoding and rewrites it with
        /// File.WriteAllText. Because this goes through a text round trip, it is used for the text
        /// files, while the serialized style file goes through FtpDownLoadinBinary.
        /// </summary>
        public static Int32 FtpDownLoadinString(string ftpFullPath, string user, string pwd, string localFileName)
        {
            try
            {
                FtpWebRequest ftpRequest =
                    (FtpWebRequest)WebRequest.Create(ftpFullPath);
                ftpRequest.Method = WebRequestMethods.Ftp.DownloadFile;
                ftpRequest.Credentials = new NetworkCredential(user, pwd);

                using (FtpWebResponse response = (FtpWebResponse)ftpRequest.GetResponse())
                {
                    string text;
                    using (StreamReader reader = new StreamReader(response.GetResponseStream()))
                    {
                        text = reader.ReadToEnd();
                    }
                    File.WriteAllText(localFileName, text);
                }
            }
            catch (Exception err)
            {
                Console.WriteLine(err.Message);
                return -1;
            }
            return 1;
        }

        /// <summary>
        /// Reads the whole local file, sets ContentLength, writes the body, and then waits for the
        /// response that completes the upload. A missing local file throws before any request is
        /// sent, and the method returns -1.
        /// </summary>
        public static Int32 FtpUpload(string ftpFullPath, string user, string pwd, string localFileName)
        {
            try
            {
                FtpWebRequest ftpRequest =
                    (FtpWebRequest)WebRequest.Create(ftpFullPath);
                ftpRequest.Method = WebRequestMethods.Ftp.UploadFile;
                ftpRequest.Credentials = new NetworkCredential(user, pwd);


                byte[] buffer = File.ReadAllBytes(localFileName);
                ftpRequest.ContentLength = buffer.Length;

                using (Stream stream = ftpRequest.GetRequestStream())
                {
                    stream.Write(buffer, 0, buffer.Length);
                }

                using (FtpWebResponse ftpWebResponse = (FtpWebResponse)ftpRequest.GetResponse())
                {
                    Console.WriteLine("Upload: {0}", ftpWebResponse.StatusDescription);
                }
            }
            catch (Exception err)
            {
                Console.WriteLine(err.Message);
                return -1;
            }
            return 1;
        }
    }

    /// <summary>
    /// The style file comes from the server: only the style list and its styles may be made from it.
    /// </summary>
    public class pptStyleBinder : System.Runtime.Serialization.SerializationBinder
    {
        /// <summary>
        /// Resolves the name from the stream into a Type. Only List&lt;pptStyle&gt;, pptStyle and
        /// pptStyle[] are returned; any other name, or one that does not resolve, throws
        /// SerializationException with the type name in the message.
        /// </summary>
        public override Type BindToType(string assemblyName, string typeName)
        {
            Type type = Type.GetType(typeName + ", " + assemblyName);
            if (type == typeof(List<pptStyle>) || type == typeof(pptStyle) || type == typeof(pptStyle[])) return type;
            throw new System.Runtime.Serialization.SerializationException("허용되지 않는 스타일 데이터 형식: " + typeName);
        }
    }
}

/*
 * Converts between one CRLF-separated text and lists of lines, and groups lines into per-slide
 * strings. Blank or whitespace-only lines separate the groups.
 */
using System;
using System.Collections.Generic;

namespace pptGenerater.Controller
{
    public class pptGenCommon
    {
        /// <summary>
        /// Splits the text on CRLF only, so a lone "\n" stays inside a piece. For example, "a\r\nb"
        /// gives ["a","b"] and "a\r\n\r\nb" gives ["a","","b"]. A trailing CRLF adds no empty item
        /// because the loop stops once the remaining text is empty, and an empty input gives an
        /// empty list.
        /// </summary>
        public List<string> stringToStrings(string str)
        {
            List<string> strings = new List<string>();
            bool flg = true;
            int s = 0;
            while (flg)
            {
                if (0 < str.Length)
                {
                    if ((s = str.IndexOf("\r\n")) != -1)
                    {
                        s = s + 2;
                        string newstr = str.Substring(0, s - 2);
                        strings.Add(newstr);
                        str = str.Substring(s, str.Length - s);
                    }
                    else if (s == 0)
                    {
                        string newstr = str.Substring(0, s - 2);
                        strings.Add(newstr);
                        str = str.Substring(s, str.Length - s);
                        continue;
                    }
                    else
                    {
                        s = str.Length;
                        string newstr = str.Substring(0, s);
                        strings.Add(newstr);
                        flg = false;
                        continue;
                    }
                }
                else
                {
                    flg = false;
                }
            }
            return strings;
        }

        /// <summary>
        /// Joins the items with no separator between them. An empty list returns null.
        /// </summary>
        public string getStringByStringList(List<string> stringList)
        {
            string retstring = null;
            foreach (string str in stringList)
            {
                if (retstring == null)
                {
                    retstring = str;
                }
                else {
                    retstring = retstring.Insert(retstring.Length, str);
                }
            }
            return retstring;
        }

        /// <summary>
        /// Follows every item with CRLF, including the last, so ["a","b"] gives "a\r\nb\r\n". An
        /// empty list returns null.
        /// </summary>
        public string getStringByStringListAsOneLineOneSlide(List<string> stringList)
        {
            string retstring = null;
            foreach (string str in stringList)
            {
                if (retstring == null)
                {
                    retstring = str + "\r\n";
                }
                else
                {
                    retstring = retstring.Insert(retstring.Length, str +"\r\n");
                }
            }
            return retstring;
        }

        /// <summary>
        /// Groups lines into slides joined with CRLF, ending a slide at an empty line. For example,
        /// ["a","b","","c"] gives ["a\r\nb","c"]. Blank lines before a slide starts are skipped.
        /// </summary>
        public List<string> getStringListForPPTSlideByStringList(List<string> srcStringList)
        {
            List<string> retStringList = new List<string>();
            string aslide = null;
            foreach (string str in srcStringList)
            {
                if (aslide == null)
                {
                    if (str.Length > 0) aslide = str;
                    continue;
                }
                else {
                    if (str.Length == 0)
                    {
                        retStringList.Add(aslide);
                        aslide = null;
                        continue;
                    }


                    // Inside a slide, a line of one to four spaces, such as " " or "   ", also
                    // ends the slide. A short line with other characters, such as " x", is
                    // appended instead.
                    if (str.Length < 5)
                    {
                        int startspacepoint = str.IndexOf(" ");
                        int endspacepoint = str.LastIndexOf(" ");
                        if (startspacepoint >= 0)
                        {
                            if (endspacepoint == 0)
                            {
                                if (startspacepoint == 0 && str.Length == 1)
                                {
                                    retStringList.Add(aslide);
                                    aslide = null;
                                    continue;
                                }
                            }
                            else if (str.Trim().Length == 0)
                            {
                                retStringList.Add(aslide);
                                aslide = null;
                                continue;
                            }
                        }
                    }
                    aslide = aslide.Insert(aslide.Length, "\r\n" + str);
                }
            }
            // A slide still open at the end of the input is added, so the last group needs no
            // blank line after it.
            if (aslide != null) {
                if (aslide.Length > 0)
                {
                    retStringList.Add(aslide);
                }
                aslide = null;
            }

            return retStringList;
        }
    }
}

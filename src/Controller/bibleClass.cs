/*
 * Builds the Bible as books, chapters and verses from the lines that fileControl.getbibleData
 * returns. makeBibleBookList reads the lines once, in order, and keeps the current book and
 * chapter in local variables. It opens a new book or chapter only when the parsed prefix or
 * chapter number changes, so the input must already be grouped by book and then by chapter. The
 * two static arrays share their index: a short prefix's position in bookShortNames picks the full
 * name from bookNames.
 */
using pptGenerater.Models;
using System.Collections.Generic;

namespace pptGenerater.Controller
{
    public class bibleClass
    {
        // The 66 books of the Korean Bible, short names and full names in the same order.
        static string[] bookShortNames = {
            "창", "출", "레", "민", "신", "수", "삿", "룻", "삼상", "삼하", "왕상", "왕하", "대상", "대하",
            "스", "느", "에", "욥", "시", "잠", "전", "아", "사", "렘", "애", "겔", "단", "호", "욜", "암",
            "옵", "욘", "미", "나", "합", "습", "학", "슥", "말",
            "마", "막", "눅", "요", "행", "롬", "고전", "고후", "갈", "엡", "빌", "골", "살전", "살후",
            "딤전", "딤후", "딛", "몬", "히", "약", "벧전", "벧후", "요일", "요이", "요삼", "유", "계" };
        static string[] bookNames = {
            "창세기", "출애굽기", "레위기", "민수기", "신명기", "여호수아", "사사기", "룻기", "사무엘상", "사무엘하",
            "열왕기상", "열왕기하", "역대상", "역대하", "에스라", "느헤미야", "에스더", "욥기", "시편", "잠언",
            "전도서", "아가", "이사야", "예레미야", "예레미야애가", "에스겔", "다니엘", "호세아", "요엘", "아모스",
            "오바댜", "요나", "미가", "나훔", "하박국", "스바냐", "학개", "스가랴", "말라기",
            "마태복음", "마가복음", "누가복음", "요한복음", "사도행전", "로마서", "고린도전서", "고린도후서",
            "갈라디아서", "에베소서", "빌립보서", "골로새서", "데살로니가전서", "데살로니가후서", "디모데전서",
            "디모데후서", "디도서", "빌레몬서", "히브리서", "야고보서", "베드로전서", "베드로후서", "요한일서",
            "요한이서", "요한삼서", "유다서", "요한계시록" };

        /// <summary>
        /// Each line "창1:1 태초에..." goes, in file order, into its book, its chapter and its verse.
        /// </summary>
        public List<bibleBook> makeBibleBookList()
        {
            fileControl fCtl = new fileControl();
            List<bibleBook> books = new List<bibleBook>();
            // book and page are the groups being filled; each is replaced only when a line's book
            // or chapter differs from the line before it.
            bibleBook book = null;
            biblePage page = null;
            foreach (string text in fCtl.getbibleData())
            {
                // Empty lines are skipped. Any other line without a colon, or without a space
                // after it, makes a Substring call below throw.
                if (text.Length == 0)
                {
                    continue;
                }
                int colonPos = text.IndexOf(':');
                // Steps back from the colon over the chapter digits. For "창1:1 ..." colonPos is 2
                // and numPos stops at 1, so the prefix is "창" and the chapter is 1.
                int numPos = colonPos;
                while (numPos > 0 && char.IsDigit(text[numPos - 1]))
                {
                    numPos--;
                }
                string shortName = text.Substring(0, numPos);
                int pageNum = int.Parse(text.Substring(numPos, colonPos - numPos));
                // The verse number runs from just after the colon up to the first space, so the
                // line's first space must come after the colon.
                int lineNum = int.Parse(text.Substring(colonPos + 1, text.IndexOf(' ') - colonPos - 1));

                // An unknown prefix makes Array.IndexOf return -1, and bookNames[-1] then throws
                // IndexOutOfRangeException.
                if (book == null || book.shortName != shortName)
                {
                    book = new bibleBook();
                    book.shortName = shortName;
                    book.name = bookNames[System.Array.IndexOf(bookShortNames, shortName)];
                    books.Add(book);
                    // Clearing page makes the new book start a new chapter, even when its first
                    // chapter number matches the previous book's last one.
                    page = null;
                }
                // Each line is compared only with the previous line, so a chapter or book that
                // appears again later becomes a second entry.
                if (page == null || page.num != pageNum)
                {
                    page = new biblePage();
                    page.num = pageNum;
                    book.pageList.Add(page);
                }
                bibleLine line = new bibleLine();
                line.num = lineNum;
                // The whole line, including its reference prefix, is stored as the verse text, and
                // the slides show it exactly like that.
                line.words = text;
                page.lineList.Add(line);
            }
            return books;
        }
    }
}

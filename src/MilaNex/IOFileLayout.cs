/*
 * Reads a book's table of contents from an app asset and saves or loads string lists as text files
 * in the personal folder, with one entry per line. getContentOfBook keeps the lines it reads in a
 * field, and getCountOfPages returns the size of that list. For that reason, call getCountOfPages
 * only after getContentOfBook on the same instance. The three file methods all build paths the
 * same way, so a name that one of them writes is the same name the others check or read.
 */
using Android.App;
using Android.Widget;
using System;
using System.Collections.Generic;
using System.IO;
using Android.Content;
using Android.Views;

namespace MilaNex
{
    public class IOFileLayout
    {
        /// <summary>
        /// Static, so these values are shared across every IOFileLayout instance and persist
        /// between activities in the same process.
        /// </summary>
        public static List<TextView> textList = new List<TextView>();
        public static bool checkIfFirst = false;
        public static bool checkIfFirstScrollView = false;
        public static bool checkIfRotrated = false;
        List<string> contentList;
        
        Context context;
        public IOFileLayout(Context context)
        {
            this.context = context;
        }

        /// <summary>
        /// Each call replaces contentList, so getCountOfPages reports on the most recently read
        /// asset; a missing asset makes Assets.Open throw.
        /// </summary>
        public List<string> getContentOfBook(string dirOfFileWithContent)
        {
            contentList = new List<string>();
            var assetStream = context.Assets.Open(dirOfFileWithContent);
            using (var sr = new StreamReader(assetStream))
            {
                while (!sr.EndOfStream)
                {
                    contentList.Add(sr.ReadLine());
                }
            }
            return contentList;
        }
        public bool checkIfFileExists(string fileName)
        {
            string path = System.Environment.GetFolderPath(System.Environment.SpecialFolder.Personal);
            var filePath = Path.Combine(path, fileName);
            if (File.Exists(filePath))
            {
                return true;
            }
            return false;
        }
        /// <summary>
        /// Overwrites any existing file rather than appending; an empty list leaves an empty file,
        /// which loadToListFromFile then reads back as an empty list.
        /// </summary>
        public void writeToFileFromList(List<string> bookmarkList, string fileName, Activity act)
        {
            string path = System.Environment.GetFolderPath(System.Environment.SpecialFolder.Personal);
            var filePath = Path.Combine(path, fileName);

            using (StreamWriter outputFile = new StreamWriter(filePath))
            {
                for (int i = 0; i < bookmarkList.Count; i++)
                {
                    outputFile.WriteLine(bookmarkList[i]);
                }
            }
        }
        /// <summary>
        /// Returns null when the file is absent but an empty list when it exists with no lines, so
        /// callers must handle both cases.
        /// </summary>
        public List<string> loadToListFromFile(string fileName)
        {
            List<string> bookmarkList = new List<string>();
            string path = System.Environment.GetFolderPath(System.Environment.SpecialFolder.Personal);
            var filePath = Path.Combine(path, fileName);
            // if the file exists
            if (File.Exists(filePath))
            {
                // read it line by line into the list
                using (StreamReader inputFile = new StreamReader(filePath, true))
                {
                    while (!inputFile.EndOfStream)
                    {
                        bookmarkList.Add(inputFile.ReadLine());
                    }
                }
                return bookmarkList;
            }

            return null;
        }
        /// <summary>
        /// contentList is assigned only in getContentOfBook, so calling this first throws
        /// NullReferenceException.
        /// </summary>
        public int getCountOfPages()
        {
            return contentList.Count;
        }
    }
}

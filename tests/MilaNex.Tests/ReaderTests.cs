/*
 * Walks from the start screen into the first book's chapter list and reader, checking the exact
 * screen text. That text includes the chapter lines, the tab strip with the current page in angle
 * brackets, the font-size prefix on page text, and the shared text. One test writes a chapter file
 * that has no matching pages file beside the test assembly and deletes it in a finally block.
 */
using System.IO;
using Xunit;

namespace MilaNex.Tests
{
    public class ReaderTests : PhoneTest
    {
        [Fact]
        public void ABookShowsItsChapterLinesInFileOrder()
        {
            Assert.Equal("== Kitobning bo'limlari: ==\n[0] Salomlashish\n[1] Suhbat\n[2] Mehmon\n", Run("tap 0", "tap 0"));
        }

        [Fact]
        public void AChapterOpensTheReaderAtItsPage()
        {
            // Chapter 1 opens pager position 1, so Bet:2 is selected and the chapter title is
            // shown as a toast.
            Assert.Equal("== Odob.mun ==\ntabs: Bet:1 <Bet:2> Bet:3\n"
                + "[15sp] Gapirganda ovozni baland qilma.\nSuhbatdoshni oxirigacha tingla.\ntoast: Suhbat\n", Run("tap 0", "tap 0", "tap 1"));
        }

        [Fact]
        public void TurningAPageShowsItsTextAndBackReturns()
        {
            Run("tap 0", "tap 0", "tap 1");
            Assert.Equal("== Odob.mun ==\ntabs: Bet:1 Bet:2 <Bet:3>\n"
                + "[15sp] Mehmonni ochiq yuz bilan kut.\nDasturxonni saxiylik bilan yoz.\n", Run("page 2"));
            Assert.Contains("[0] Salomlashish\n", Run("back"));
            // The second back leaves the chapter list for the first category's book list.
            Assert.Contains("royhati: ==\n[0] (image: book36) Odob.mun\n", Run("back"));
        }

        [Fact]
        public void ABookWithoutItsPagesFileShowsTheErrorText()
        {
            // The file goes under Assets/bou, the folder listed by cell 3, and "tap 1" picks it
            // there after Bolalik.bou.
            var chapters = Path.Combine(Path.GetDirectoryName(typeof(MainActivity).Assembly.Location), "Assets", "bou", "Yoq.bou");
            File.WriteAllText(chapters, "Bob\n");
            try
            {
                Assert.Contains("[15sp] Hato:Kitob tog'ri ornatilmagan ", Run("tap 3", "tap 1", "tap 0"));
            }
            finally
            {
                // Removing the file keeps cell 3 listing only its own book for the other tests.
                File.Delete(chapters);
            }
        }

        [Fact]
        public void ShareSendsTheCurrentPageWithTheBookName()
        {
            Run("tap 0", "tap 0", "tap 0", "page 1");
            // The shared text is the page body, a blank line, a line naming the book, and a fixed
            // trailer.
            Assert.Contains("send: text/plain: Gapirganda ovozni baland qilma.\nSuhbatdoshni oxirigacha tingla.\n\n"
                + "Odob.mun kitobidan.\nMilaNex dasturidan olingan nusxa. \n", Run("menu 0"));
        }
    }
}

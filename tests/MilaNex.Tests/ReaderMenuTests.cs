/*
 * Drives the reader's options menu with scripted commands and checks two things: the screen text
 * that Run returns, and the files it finds at Personal paths. Each test opens the first book of
 * the first category at a chapter, may seed bookmark.txt first, and sends "menu N" commands whose
 * indices follow the class summary. It then checks the resulting screen, toast and saved file. As
 * seeded and asserted here, bookmark.txt holds alternating lines of book path and 1-based page
 * number.
 */
using System.IO;
using Xunit;

namespace MilaNex.Tests
{
    /// <summary>Menu items: [0] share, [1] bookmark, [2] delete bookmark, [3] add and [4] remove
    /// favourite, [5] font up, [6] font down, [7] standard font, then the bookmarked pages.</summary>
    public class ReaderMenuTests : PhoneTest
    {
        /// <summary>
        /// Taps the first category, its first book (Odob.mun) and then the chapter at index
        /// `chapter`, returning the reader screen for that chapter.
        /// </summary>
        string OpenOdob(int chapter)
        {
            return Run("tap 0", "tap 0", "tap " + chapter);
        }

        [Fact]
        public void BookmarksAreAddedOncePerPage()
        {
            // Chapter 0 opens on the first page, which is stored as page 1.
            OpenOdob(0);
            Assert.Contains("toast: Xatcho'pga qo'shildi\n", Run("menu 1"));
            // Bookmarking the same page a second time gives a different toast and must not write a
            // second line.
            Assert.Contains("toast: Bu bet xatcho'pda bor!\n", Run("menu 1"));
            // "page 2" is a zero-based pager position, shown and stored as page 3, so the
            // bookmarks follow the eight fixed items as [8] and [9].
            Run("page 2", "menu 1");
            Assert.Contains("[8] Xatcho'pdagi bet:1\n[9] Xatcho'pdagi bet:3\n", Run("menu"));
            Assert.Equal(new[] { "mun/Odob.mun", "1", "mun/Odob.mun", "3" }, File.ReadAllLines(Personal("bookmark.txt")));
        }

        [Fact]
        public void BookmarksAreReadBackForTheirOwnBook()
        {
            // The seed mixes books and includes an Odob entry with an empty page line; only Odob's
            // pages 1 and 3 are expected, so Sabr's page and the blank entry are both skipped.
            File.WriteAllText(Personal("bookmark.txt"), "mun/Odob.mun\n1\nmun/Sabr.mun\n2\nmun/Odob.mun\n\nmun/Odob.mun\n3\n");
            OpenOdob(0);
            Assert.Contains("[7] Standart shrift\n[8] Xatcho'pdagi bet:1\n[9] Xatcho'pdagi bet:3\n==", Run("menu"));
            // Two backs return to the book list, and the taps open Sabr.mun's first chapter, whose
            // menu shows only Sabr's page 2.
            Run("back", "back", "tap 1", "tap 0");
            Assert.Contains("[7] Standart shrift\n[8] Xatcho'pdagi bet:2\n==", Run("menu"));
        }

        [Fact]
        public void ABookmarkItemMovesThePagerToItsPage()
        {
            File.WriteAllText(Personal("bookmark.txt"), "mun/Odob.mun\n3\n");
            OpenOdob(0);
            // Item [8] is the only bookmark, page 3, so the pager selects Bet:3 at the default
            // 15sp, and bookmarking that page again counts as a duplicate.
            Assert.StartsWith("== Odob.mun ==\ntabs: Bet:1 Bet:2 <Bet:3>\n[15sp] Mehmonni", Run("menu 8"));
            Assert.Contains("toast: Bu bet xatcho'pda bor!\n", Run("menu 1"));
        }

        [Fact]
        public void DeletingRemovesOnlyThisBooksBookmark()
        {
            // Odob's only bookmark is page 2 while the reader opens on page 1, so the first delete
            // must miss and leave both entries in place.
            File.WriteAllText(Personal("bookmark.txt"), "mun/Sabr.mun\n1\nmun/Odob.mun\n2\n");
            OpenOdob(0);
            var screen = Run("menu 2");
            Assert.EndsWith("toast: Bu bet xatcho'pda yoq!\n", screen);
            Assert.DoesNotContain("o'chdi", screen);

            // Pager position 1 is page 2, so this delete matches; the assertion below shows the
            // entry's page line emptied while its path line stays.
            Assert.EndsWith("toast: Bu bet xatcho'pdan o'chdi!\n", Run("page 1", "menu 2"));
            Assert.DoesNotContain("Xatcho'pdagi", Run("menu"));
            Assert.Equal(new[] { "mun/Sabr.mun", "1", "mun/Odob.mun", "" }, File.ReadAllLines(Personal("bookmark.txt")));
        }

        [Fact]
        public void FavouritesAreAddedListedAndRemoved()
        {
            OpenOdob(0);
            Assert.Contains("toast: Kitobni tanlanganga qo'shildi\n", Run("menu 3"));
            Assert.Contains("toast: Bu kitobni tanlanganda bor!\n", Run("menu 3"));
            // Three backs reach the start screen, and cell 7 is the favourites list, now holding
            // the added book.
            Assert.Contains("[0] (image: book36) Odob.mun\n", Run("back", "back", "back", "tap 7"));
            Run("tap 0", "tap 0");
            Assert.Contains("toast: Kitob tanlangandan o'chirildi\n", Run("menu 4"));
            Assert.Contains("toast: Bu kitob tanlanganda yoq!\n", Run("menu 4"));
            // After removal, favoritBooks still exists but has no lines.
            Assert.Empty(File.ReadAllLines(Personal("favoritBooks")));
        }

        [Fact]
        public void FontSizeResizesTheShownPageAndIsSaved()
        {
            OpenOdob(0);
            // Menu 5 takes the size from 15 to 18sp, re-renders the current page and writes the
            // bare number to settings.
            Assert.Contains("[18sp] Salom berish", Run("menu 5"));
            Assert.Equal("18", File.ReadAllText(Personal("settings")).Trim());
            // A rise followed by a fall returns to 18sp.
            Assert.Contains("[18sp] Salom berish", Run("menu 5", "menu 6"));
            Assert.Contains("[18sp] Gapirganda", Run("page 1"));
            // Pages and chapters opened later use the saved size.
            Assert.Contains("[18sp] Mehmonni", Run("back", "tap 2"));
            // Menu 7 resets to 15sp and toasts the new size.
            var screen = Run("menu 7");
            Assert.Contains("[15sp] Mehmonni", screen);
            Assert.Contains("toast: Shrift hajmi:15sp\n", screen);
        }
    }
}

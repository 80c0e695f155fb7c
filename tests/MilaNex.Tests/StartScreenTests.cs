/*
 * Checks the start screen's eight category cells and what tapping each one lists. Each of cells 0
 * to 6 shows the books of its own asset folder, with an image per folder, and then a toast with
 * the label. Cell 7 lists the book paths saved in favoritBooks in file order, and these open like
 * any other book.
 */
using System.IO;
using Xunit;

namespace MilaNex.Tests
{
    public class StartScreenTests : PhoneTest
    {
        [Fact]
        public void StartShowsTheEightCategoriesWithTheirImages()
        {
            Assert.Equal("== MilaNex ==\n[0] (image: book32) Kitoblar\n[1] (image: book42) Juma nasihatlari\n"
                + "[2] (image: book48) Ma'qolalar\n[3] (image: book69) Bolalar uchun\n[4] (image: book72) Ayollar uchun\n"
                + "[5] (image: book47) Maxsus\n[6] (image: book63) Amal mavsumi\n[7] (image: book35) Tanlangan\n", StartScreen);
        }

        [Theory]
        [InlineData(0, "Kitoblar", "(image: book36) Odob.mun\n[1] (image: book36) Sabr.mun\n")]
        [InlineData(1, "Juma nasihatlari", "(image: book39) Juma.jma\n")]
        [InlineData(2, "Ma'qolalar", "(image: book49) Ilm.ma\n")]
        [InlineData(3, "Bolalar uchun", "(image: book29) Bolalik.bou\n")]
        [InlineData(4, "Ayollar uchun", "(image: book22) Ona.miss\n")]
        [InlineData(5, "Maxsus", "(image: book46) Tavba.max\n")]
        [InlineData(6, "Amal mavsumi", "(image: book40) Ramazon.amal\n")]
        public void EachCategoryListsTheBooksOfItsOwnFolder(int cell, string label, string books)
        {
            // Every category screen is the title, numbered book lines, and then a toast naming the
            // label.
            Assert.Equal("== " + label + " royhati: ==\n[0] " + books + "toast: " + label + " tanlandi.\n", Run("tap " + cell));
        }

        [Fact]
        public void FavouritesListTheSavedBooksAndOpenThem()
        {
            // Before favoritBooks is written here, the list shows only its title and toast.
            Assert.Equal("== Tanlangan royhati: ==\ntoast: Tanlangan tanlandi.\n", Run("tap 7"));

            File.WriteAllText(Personal("favoritBooks"), "mun/Sabr.mun\nmun/Odob.mun\n");
            // Paths are listed in file order rather than sorted, so Sabr comes before Odob.
            Assert.StartsWith("== Tanlangan royhati: ==\n[0] (image: book36) Sabr.mun\n[1] (image: book36) Odob.mun\n", Run("back", "tap 7"));
            // Tapping the first favourite opens Sabr.mun's chapter list, and its chapter 1 shows
            // that page at 15sp.
            Assert.Equal("== Kitobning bo'limlari: ==\n[0] Sabrning ma'nosi\n[1] Sabr mevasi\n", Run("tap 0"));
            Assert.Contains("[15sp] Sabr tagi sariq oltin.\nShoshgan qiz erga tegmas.\n", Run("tap 1"));
        }
    }
}

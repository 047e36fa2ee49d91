/*
 * Drives dmaafp's filing, analyzer and appliance. Records are F# lists built with L. Drawing goes
 * to a bitmap, and the tests then check its pixels and the label's text. Filing is checked by
 * reading the named file before and after the call.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using DMAAF;
using Xunit;
using ZoneGraphing;
using static App.Tests.AppTests;

namespace App.Tests
{
    public class DmaafTests
    {
        [Fact]
        public void Filing_appends_the_record_text_to_its_kind_file()
        {
            var record = L("c", "text", "a", "b", "c", ".", "user", "ref");
            string file = ZoneGraphs.filenamer("user", "ref");
            string before = Read(file);
            // The file is named from items 6 and 7, "user" and "ref", and gains item 1 followed by
            // ". ". A six-item record lacks those items, and indexing an F# list past its end
            // throws ArgumentException.
            dmaafp.gSw_FILING(null, null, record, record);
            Assert.Equal(before + "text. ", Read(file));
            Assert.Throws<ArgumentException>(() => dmaafp.gSw_FILING(null, null, L("c", "text", "a", "b", "c", "."), record));
        }

        [Theory]
        [InlineData("NOTE", "Red", 330, 240, "Red", "Hi")]
        [InlineData("CALC", "Red", 330, 440, "Red", "Hi")]
        [InlineData("NAVI", "Blue", 20, 100, "Blue", "Hi")]
        [InlineData("ANIM", "12", 520, 100, "White", "drawing (///)")]
        [InlineData("ACTION", "Red", 10, 110, "LightGray", "")]
        [InlineData("PRINT", "Red", 10, 210, "LightGray", "")]
        [InlineData("CONTEXT", "Red", 10, 310, "LightGray", "")]
        [InlineData("MENU", "Red", 10, 510, "LightGray", "")]
        [InlineData("hello", "Red", 820, 100, "Cyan", "DRAW (/)")]
        public void Analyzer_draws_the_zone_of_the_keyword(string keyword, string colour, int x, int y, string seen, string caption)
        {
            using (var bitmap = new Bitmap(1300, 700))
            using (Graphics graphics = Graphics.FromImage(bitmap))
            {
                graphics.Clear(Color.White);
                var label = new Label();
                var record = L("Hi", "b", "c", "d", "e", ".", colour);
                // Each keyword draws in its own zone, and the checked pixel lies inside it. With
                // colour "12" the ANIM pixel stays White, and an unlisted keyword such as "hello"
                // gets the Cyan DRAW zone.
                dmaafp.gSw_ANALYZER(graphics, label, record, L(keyword));
                Assert.Equal(Color.FromName(seen).ToArgb(), bitmap.GetPixel(x, y).ToArgb());
                Assert.Equal(caption, label.Text);
            }
        }

        [Fact]
        public void Analyzer_needs_seven_items_where_it_reads_the_record()
        {
            using (var bitmap = new Bitmap(10, 10))
            using (Graphics graphics = Graphics.FromImage(bitmap))
            {
                // The six-item record fails on index 6; with seven items, the DRAW case throws
                // FormatException instead.
                Assert.Throws<ArgumentException>(() => dmaafp.gSw_ANALYZER(graphics, new Label(), L("a", "b", "c", "d", "e", "f"), L("NOTE")));
                Assert.Throws<FormatException>(() => dmaafp.gSw_ANALYZER(graphics, new Label(), L("a", "b", "c", "d", "e", "f", "Red"), L("DRAW")));
            }
        }

        [Fact]
        public void Appliance_files_pages_and_draws_its_samples()
        {
            string file = ZoneGraphs.filenamer("one", "1");
            string before = Read(file);
            using (var bitmap = new Bitmap(1300, 700))
            using (Graphics graphics = Graphics.FromImage(bitmap))
            {
                dmaafp.gSw_APPLIANCE(graphics);
                // Each call appends "two. " to the file named for "one" and "1", and draws the
                // Cyan zone at 820, 100.
                dmaafp.gSw_APPLIANCE(graphics);
                Assert.Equal(Color.Cyan.ToArgb(), bitmap.GetPixel(820, 100).ToArgb());
            }
            Assert.Equal(before + "two. two. ", Read(file));
        }
    }
}

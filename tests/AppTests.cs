/*
 * Checks ZoneGraphs and StatementEvaluator through their outputs: token counts read from freshly
 * written files, operator evaluation, number parsing, fortnight labels, id filing and vector
 * readers. Tests that append to a file read it first and compare against that text plus the
 * expected addition, so they hold whatever earlier runs left there.
 */
using System;
using System.IO;
using Expressions;
using Microsoft.FSharp.Collections;
using Xunit;
using ZoneGraphing;

// The program's statics (the prepaid figures, the window) live once per process, and the tests
// share the desktop folder of the test command: they run one at a time.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace App.Tests
{
    public class AppTests
    {
        /// <summary>
        /// Builds an F# list from its arguments, the form the tested methods take.
        /// </summary>
        internal static FSharpList<string> L(params string[] items) => ListModule.OfArray(items);

        /// <summary>
        /// A missing file reads as "", so a first append is compared against empty text.
        /// </summary>
        internal static string Read(string file) => File.Exists(file) ? File.ReadAllText(file) : "";

        // PrepaidStatistics reads the getgraphs folder once per AppDomain: each case gets a fresh
        // domain on a fresh desktop folder.
        [Theory]
        [InlineData(null, null, -58)]
        [InlineData("a forty character note for the why line.", null, -61)]
        [InlineData(null, "0123456789012345678901234567890123456789" + "01F4", 448)]
        [InlineData(null, "0123456789012345678901234567890123456789" + "zzzz", -52)]
        public void Token_counter_counts_the_getgraphs_files(string note, string id, int tokens)
        {
            string desktop = Environment.GetEnvironmentVariable("XDG_DESKTOP_DIR");
            // Environment variables are process-wide, so the child domain created next sees the
            // fresh folder too; the original value is restored in finally.
            Environment.SetEnvironmentVariable("XDG_DESKTOP_DIR", Path.Combine(Path.GetTempPath(), Path.GetRandomFileName()));
            AppDomain domain = AppDomain.CreateDomain("tokens", null, AppDomain.CurrentDomain.SetupInformation);
            try
            {
                // Written before DoCallBack, because the child domain reads the files when
                // token_counter is first touched there.
                if (note != null) File.WriteAllText(ZoneGraphs.filenamer("why", "NOTE"), note);
                if (id != null) File.WriteAllText(ZoneGraphs.filenamer("id", "PREPAID"), id);
                domain.DoCallBack(ReadTokens);
                // GetData returns an object, which is cast back to the int the callback stored.
                Assert.Equal(tokens, (int)domain.GetData("tokens"));
            }
            finally
            {
                AppDomain.Unload(domain);
                Environment.SetEnvironmentVariable("XDG_DESKTOP_DIR", desktop);
            }
        }

        /// <summary>
        /// DoCallBack needs a static method; this one runs in the child domain and passes the count
        /// back through domain data.
        /// </summary>
        static void ReadTokens() => AppDomain.CurrentDomain.SetData("tokens", ZoneGraphs.token_counter);

        [Theory]
        [InlineData("Div", "7,2", 3)]
        [InlineData("-", "10,2,3", 5)]
        [InlineData("f(x)", "1,2,3", 6)]
        [InlineData("%", "17,5,3", 2)]
        [InlineData("^", "2,3,2", 64)]
        [InlineData(">", "2,10,3", -5)]
        [InlineData("<", "10,2,3", 5)]
        [InlineData("Min", "5,222222222", 5)]
        public void Statements_evaluate_by_their_operator(string op, string operands, int value)
        {
            // Item 1 is the operator and item 4 the operands, padded with the separator. The
            // expected values fit a left-to-right combination: 7 Div 2 gives 3 in integer
            // division, 10-2-3 gives 5, 17%5%3 gives 2, and (2^3)^2 gives 64.
            var result = StatementEvaluator.EvaluateDivideOrMinus(L("s", op, "", "", $" {operands} "), new[] { ' ' }, null);
            Assert.Equal(Tuple.Create(value, "statement"), result);
        }

        [Fact]
        public void An_unknown_operator_gives_minus_one_and_its_name()
        {
            // An unrecognized operator yields -1 with its own name in place of "statement".
            Assert.Equal(Tuple.Create(-1, "Foo"), StatementEvaluator.EvaluateDivideOrMinus(L("s", "Foo", "", "", "1,2"), new char[0], null));
            Assert.Throws<DivideByZeroException>(() => StatementEvaluator.EvaluateDivideOrMinus(L("s", "/", "", "", "4,222222222"), new char[0], null));
        }

        [Fact]
        public void Places_read_the_region_as_invariant_numbers()
        {
            // "1_000.5" parses with its underscore dropped, and "ten" throws FormatException.
            StatementEvaluator.xyz_rdf_pPlaces(null, null, L(""), L("", "", "", "", "", "1_000.5", "20"));
            Assert.Throws<FormatException>(() => StatementEvaluator.xyz_rdf_pPlaces(null, null, L(""), L("", "", "", "", "", "ten", "20")));
        }

        [Theory]
        [InlineData(2026, 12, 14, "b")]
        [InlineData(2026, 12, 1, "a")]
        [InlineData(2026, 12, 12, "b")]
        [InlineData(2026, 1, 1, "b")]
        public void Fortnighter_labels_the_date(int year, int month, int day, string label)
        {
            Assert.Equal(label, ZoneGraphs.fortnighter(new DateTime(year, month, day)));
        }

        [Fact]
        public void Fax_number_takes_the_fortnight_of_the_start_date()
        {
            // The expected id is "ALD", then the fortnight label of ZoneGraphs.today, then
            // "fax-now" and the number "7".
            Assert.Equal($"ALD{ZoneGraphs.fortnighter(ZoneGraphs.today)}fax-now7", ZoneGraphs.fax_number("fax", "7"));
        }

        [Theory]
        [InlineData("01F4", "defa, ")]
        [InlineData("zzzz", "")]
        public void Credibility_id_files_a_code_with_a_hex_tail(string tail, string added)
        {
            string file = ZoneGraphs.filenamer("id", "PREPAID");
            string before = Read(file);
            // The code is padded to 40 characters and the tail follows. A hex tail appends "defa,
            // " to the PREPAID id file, and a non-hex tail appends nothing.
            ZoneGraphs.credibility_id("SC06-CT01-R0AB-SHA6-R-0AB7E-JO-GD".PadRight(40, '-') + tail, "prepaid", false);
            Assert.Equal(before + added, Read(file));
        }

        [Fact]
        public void Fetch_id_records_the_sip_entry_in_super_graph()
        {
            string before = Read("super.graph");
            ZoneGraphs.fetch_id("sip-id", "prepaid");
            ZoneGraphs.fetch_id("other-id", "prepaid");
            // Only the "sip-id" call adds "133. "; "other-id" leaves super.graph as it was.
            Assert.Equal(before + "133. ", Read("super.graph"));
        }

        [Fact]
        public void Vector_readers_join_the_zone_lines_into_a_number()
        {
            Assert.Equal(1717, ZoneGraphs.vectornumber(ZoneGraphs.collate_vcl1, 0, 2));
            Assert.Equal(171717, ZoneGraphs.vectorpersonal(ZoneGraphs.dial_vcl2, 10, 3));
            Assert.Equal(17, ZoneGraphs.vectorform(ZoneGraphs.publish_vcl3, 1999, 1));
            Assert.Equal(1717, ZoneGraphs.vectordrawing(ZoneGraphs.collate_vcl4, 5, 2));
            // 1 and 2 joined with nothing between read as 12.
            Assert.Equal(12, ZoneGraphs.vectortopic(new[] { 1, 2 }, 0, 2));
        }
    }
}

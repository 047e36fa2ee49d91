/*
 * Builds a set of process-wide values once, when the type is first touched: twenty-four shared
 * buffer tables, line and block counts read through ZoneGraphing.ZoneGraphs, sums folded over
 * GI.gip.statements, and a token balance parsed from a header. The class has an explicit static
 * constructor, so C# runs it once, right before the first access to any static member, after all
 * field initializers have run in textual order. An exception thrown there leaves the type unusable
 * for the rest of the process, and every later access raises TypeInitializationException. Except
 * for StartedAt, Counter and Revision, every field is readonly and cannot be reassigned after
 * initialization, though array contents still can be changed.
 */
using System;

namespace App.Prepaid
{
    internal static class PrepaidStatistics
    {
        internal static readonly System.Text.Encoding Utf8Encoding = System.Text.Encoding.UTF8 ;
        internal static readonly System.Text.Encoding UnicodeEncoding = System.Text.Encoding.Unicode ;
        /// <summary>
        /// Tag is readonly only as a reference, so code in the assembly can still overwrite its two
        /// bytes.
        /// </summary>
        internal static readonly byte[] Tag = {  (byte)(0x31), (byte)(0x37)} ;

        /// <summary>
        /// Array.create fills all 2000 slots with the single value ZoneBytes yields when this
        /// initializer runs, so every slot refers to the same byte array and a write through one
        /// slot shows in all 2000. Each of the 24 tables evaluates ZoneBytes separately, and all of
        /// these initializers run before the vectorzoner calls in the static constructor.
        /// </summary>
        internal static readonly byte[][] ZoneBuffer01 = Microsoft.FSharp.Collections.ArrayModule.Create<byte[]>(2000, ZoneGraphing.ZoneGraphs.ZoneBytes) ;
        internal static readonly byte[][] ZoneBuffer02 = Microsoft.FSharp.Collections.ArrayModule.Create<byte[]>(2000, ZoneGraphing.ZoneGraphs.ZoneBytes) ;
        internal static readonly byte[][] ZoneBuffer03 = Microsoft.FSharp.Collections.ArrayModule.Create<byte[]>(2000, ZoneGraphing.ZoneGraphs.ZoneBytes) ;
        internal static readonly byte[][] ZoneBuffer04 = Microsoft.FSharp.Collections.ArrayModule.Create<byte[]>(2000, ZoneGraphing.ZoneGraphs.ZoneBytes) ;
        internal static readonly byte[][] ZoneBuffer05 = Microsoft.FSharp.Collections.ArrayModule.Create<byte[]>(2000, ZoneGraphing.ZoneGraphs.ZoneBytes) ;
        internal static readonly byte[][] ZoneBuffer06 = Microsoft.FSharp.Collections.ArrayModule.Create<byte[]>(2000, ZoneGraphing.ZoneGraphs.ZoneBytes) ;
        internal static readonly byte[][] ZoneBuffer07 = Microsoft.FSharp.Collections.ArrayModule.Create<byte[]>(2000, ZoneGraphing.ZoneGraphs.ZoneBytes) ;
        internal static readonly byte[][] ZoneBuffer08 = Microsoft.FSharp.Collections.ArrayModule.Create<byte[]>(2000, ZoneGraphing.ZoneGraphs.ZoneBytes) ;
        internal static readonly byte[][] ZoneBuffer09 = Microsoft.FSharp.Collections.ArrayModule.Create<byte[]>(2000, ZoneGraphing.ZoneGraphs.ZoneBytes) ;
        internal static readonly byte[][] ZoneBuffer10 = Microsoft.FSharp.Collections.ArrayModule.Create<byte[]>(2000, ZoneGraphing.ZoneGraphs.ZoneBytes) ;
        internal static readonly byte[][] ZoneBuffer11 = Microsoft.FSharp.Collections.ArrayModule.Create<byte[]>(2000, ZoneGraphing.ZoneGraphs.ZoneBytes) ;
        internal static readonly byte[][] ZoneBuffer12 = Microsoft.FSharp.Collections.ArrayModule.Create<byte[]>(2000, ZoneGraphing.ZoneGraphs.ZoneBytes) ;
        internal static readonly byte[][] ZoneBuffer13 = Microsoft.FSharp.Collections.ArrayModule.Create<byte[]>(2000, ZoneGraphing.ZoneGraphs.ZoneBytes) ;
        internal static readonly byte[][] ZoneBuffer14 = Microsoft.FSharp.Collections.ArrayModule.Create<byte[]>(2000, ZoneGraphing.ZoneGraphs.ZoneBytes) ;
        internal static readonly byte[][] ZoneBuffer15 = Microsoft.FSharp.Collections.ArrayModule.Create<byte[]>(2000, ZoneGraphing.ZoneGraphs.ZoneBytes) ;
        internal static readonly byte[][] ZoneBuffer16 = Microsoft.FSharp.Collections.ArrayModule.Create<byte[]>(2000, ZoneGraphing.ZoneGraphs.ZoneBytes) ;
        internal static readonly byte[][] ZoneBuffer17 = Microsoft.FSharp.Collections.ArrayModule.Create<byte[]>(2000, ZoneGraphing.ZoneGraphs.ZoneBytes) ;
        internal static readonly byte[][] ZoneBuffer18 = Microsoft.FSharp.Collections.ArrayModule.Create<byte[]>(2000, ZoneGraphing.ZoneGraphs.ZoneBytes) ;
        internal static readonly byte[][] ZoneBuffer19 = Microsoft.FSharp.Collections.ArrayModule.Create<byte[]>(2000, ZoneGraphing.ZoneGraphs.ZoneBytes) ;
        internal static readonly byte[][] ZoneBuffer20 = Microsoft.FSharp.Collections.ArrayModule.Create<byte[]>(2000, ZoneGraphing.ZoneGraphs.ZoneBytes) ;
        internal static readonly byte[][] ZoneBuffer21 = Microsoft.FSharp.Collections.ArrayModule.Create<byte[]>(2000, ZoneGraphing.ZoneGraphs.ZoneBytes) ;
        internal static readonly byte[][] ZoneBuffer22 = Microsoft.FSharp.Collections.ArrayModule.Create<byte[]>(2000, ZoneGraphing.ZoneGraphs.ZoneBytes) ;
        internal static readonly byte[][] ZoneBuffer23 = Microsoft.FSharp.Collections.ArrayModule.Create<byte[]>(2000, ZoneGraphing.ZoneGraphs.ZoneBytes) ;
        internal static readonly byte[][] ZoneBuffer24 = Microsoft.FSharp.Collections.ArrayModule.Create<byte[]>(2000, ZoneGraphing.ZoneGraphs.ZoneBytes) ;

        /// <summary>
        /// Fields without initializers hold zero or null until the static constructor assigns them;
        /// Revision is never assigned here and stays 0 until other code sets it.
        /// </summary>
        internal static readonly System.Globalization.TextInfo CurrentTextInfo ;
        internal static System.DateTime StartedAt ; //自立起動時に格納される？ってことよね
        internal static int Counter ;
        internal static readonly int TotalBlocks ;
        internal static readonly int IdLineCount ;
        internal static readonly int MasterLineBlocks ;
        internal static readonly int StatementSumOne ;
        internal static readonly int StatementSumTwo ;
        internal static readonly int StatementSumThree ;
        internal static readonly int StatementSumFour ;
        internal static readonly string LayoutSpec ;
        internal static readonly int RemainingTokens ;
        internal static readonly int IdLineTotal ;
        internal static int Revision ;

        static PrepaidStatistics()
        {
            // These four calls, each passing 1500 and a fresh two-byte array, run before every
            // other assignment in the constructor, so the counts, slots and header read below are
            // read only after them.
            ZoneGraphing.ZoneGraphs.vectorzoner(ZoneGraphing.ZoneGraphs.publish_vcl1, 1500, new byte[] { (byte)(0x30), (byte)(0x30) } ) ;
            ZoneGraphing.ZoneGraphs.vectorzoner(ZoneGraphing.ZoneGraphs.publish_vcl8, 1500, new byte[] { (byte)(0x30), (byte)(0x30) } ) ;
            ZoneGraphing.ZoneGraphs.vectorzoner(ZoneGraphing.ZoneGraphs.dial_vcl8, 1500, new byte[] { (byte)(0x30), (byte)(0x30) } ) ;
            ZoneGraphing.ZoneGraphs.vectorzoner(ZoneGraphing.ZoneGraphs.collate_vcl8, 1500, new byte[] { (byte)(0x30), (byte)(0x30) } ) ;

            // Captured once from the culture of whichever thread triggers initialization; later
            // changes to CurrentCulture do not update it.
            CurrentTextInfo = System.Globalization.CultureInfo.CurrentCulture.TextInfo ;
            StartedAt = System.DateTime.Now ;
            Counter = 0 ;
            // IdLineTotal repeats this same call with the same arguments, but the two calls are
            // separate and each field keeps whatever its own call returned.
            IdLineCount = ZoneGraphing.ZoneGraphs.linesinfax("id","PREPAID") ;
            // Integer division truncates, so 200000 lines give 2 blocks and any count under 96000
            // gives 0.
            MasterLineBlocks = ZoneGraphing.ZoneGraphs.linesinfax("master","PREPAID") / 96000 ;
            // Map turns each statement string into a count, then Reduce folds the counts pairwise
            // with AddFunc or SumFunc. Reduce has no seed, so an empty GI.gip.statements throws
            // ArgumentException and fails type initialization, while a single statement yields its
            // own count unchanged.
            StatementSumOne = Microsoft.FSharp.Collections.ListModule.Reduce<int>(Expressions.StatementEvaluator.AddFunc.Instance, Microsoft.FSharp.Collections.ListModule.Map<string, int>(ZoneGraphing.ZoneGraphs.NoteLineCounter.Instance, GI.gip.statements)) ;
            StatementSumTwo = Microsoft.FSharp.Collections.ListModule.Reduce<int>(Expressions.StatementEvaluator.SumFunc.Instance, Microsoft.FSharp.Collections.ListModule.Map<string, int>(ZoneGraphing.ZoneGraphs.FormLineCounter.Instance, GI.gip.statements)) ;
            StatementSumThree = Microsoft.FSharp.Collections.ListModule.Reduce<int>(Expressions.StatementEvaluator.AddFunc.Instance, Microsoft.FSharp.Collections.ListModule.Map<string, int>(ZoneGraphing.ZoneGraphs.DrawLineCounter.Instance, GI.gip.statements)) ;
            StatementSumFour = Microsoft.FSharp.Collections.ListModule.Reduce<int>(Expressions.StatementEvaluator.SumFunc.Instance, Microsoft.FSharp.Collections.ListModule.Map<string, int>(ZoneGraphing.ZoneGraphs.WikiLineCounter.Instance, GI.gip.statements)) ;
            // Each slot is divided by 8 before summing, so remainders are dropped per term: five
            // slots of 7 give 0, not 35 / 8 = 4.
            TotalBlocks = ZoneGraphing.ZoneGraphs.ZoneSlot2 / 8 + ZoneGraphing.ZoneGraphs.ZoneSlot3 / 8 + ZoneGraphing.ZoneGraphs.ZoneSlot4 / 8 + ZoneGraphing.ZoneGraphs.ZoneSlot5 / 8 + ZoneGraphing.ZoneGraphs.ZoneSlot6 / 8 ;
            LayoutSpec = "NAME.URNA.EEMA.LADD.RRDR.NAME.URNA.EEMA.LADD" ;
            IdLineTotal = ZoneGraphing.ZoneGraphs.linesinfax("id","PREPAID") ;

            int available ;
            // Below 30 the header is never read and the balance starts at -6, so RemainingTokens
            // is -6 minus usedtokens.
            if (ZoneGraphing.ZoneGraphs.GraphCounter < 30)
            {
                available = -6 ;
            }
            else
            {
                // Takes four characters starting at index 40 of the printed id/PREPAID file; a
                // result shorter than 44 characters throws ArgumentOutOfRangeException and fails
                // type initialization.
                string header = ZoneGraphing.ZoneGraphs.print_file("none","none",ZoneGraphing.ZoneGraphs.filenamer("id","PREPAID")).Substring(40, 4) ;
                // The header is parsed only when membernumberstr accepts it; otherwise the balance
                // falls back to 0 instead of parsing.
                if (GI.gip.membernumberstr(header))
                {
                    // Read as hexadecimal, so four digits give 0 to 65535, and "01F4" becomes 500.
                    // HexNumber allows no sign or 0x prefix, so text with either makes Parse
                    // throw.
                    available = int.Parse(header, System.Globalization.NumberStyles.HexNumber) ;
                }
                else
                {
                    available = 0 ;
                }
            }
            // Subtracts the tokens already used from the balance: 500 available and 120 used give
            // 380.
            RemainingTokens = available - ZoneGraphing.ZoneGraphs.usedtokens ;
        }
    }
}

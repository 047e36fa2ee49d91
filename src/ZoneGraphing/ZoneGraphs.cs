/*
 * Collects static helpers that forward values from PrepaidStatistics, rewrite arithmetic symbols
 * as word tokens and back, cut delimited text into F# lists, wrap text into pieces of at most 36
 * characters, and read or append small text files in a folder on the desktop. filenamer turns a
 * short name and a category into a path and creates its folder. scribble_file and print_file then
 * append to or read that path, and credibility_id and linesinfax both go through this pair.
 * fortnighter labels a date "a" or "b" by recursing over nearby days, and fax_number builds a key
 * from that label for the shared today value. master_zones walks slot ranges across the
 * twenty-four byte buffers, vcl_graphs calls it once per name, and today and tiktokens write
 * straight through to PrepaidStatistics.
 */
using App.Prepaid;
using System;
namespace ZoneGraphing
{
    public static partial class ZoneGraphs
    {
        public static void hello(string name)
        {
            Console.WriteLine($"Hello {name}");
        }

        /// <summary>
        /// Both encodings are fetched from PrepaidStatistics on every read, and these getters keep
        /// no value of their own.
        /// </summary>
        public static System.Text.Encoding DefaultEncoding => PrepaidStatistics.Utf8Encoding;

        public static System.Text.Encoding AlternateEncoding => PrepaidStatistics.UnicodeEncoding;

        /// <summary>
        /// Forwards to PrepaidStatistics.Tag on every access, with no caching in this class.
        /// </summary>
        public static byte[] ZoneBytes => PrepaidStatistics.Tag;

        /// <summary>
        /// Uses int.Parse with the current culture: "42" gives 42, null throws
        /// ArgumentNullException, non-numeric text throws FormatException and values outside the
        /// int range throw OverflowException.
        /// </summary>
        public static int zonenumber(string localzone)

        {
            return int.Parse(localzone);
        }

        /// <summary>
        /// In an unchecked context the cast keeps only the low 8 bits, so 300 becomes 44 and -1
        /// becomes 255. With checked arithmetic enabled, out-of-range values throw instead.
        /// </summary>
        public static byte stringzone(int localstring)
        {
            return (byte)localstring;
        }

        public static int adoptionsslider => 64000000;

        /// <summary>
        /// The twenty-four buffer properties come in collate, publish and dial triples for each
        /// index from 1 to 8, mapped in order onto ZoneBuffer01 to ZoneBuffer24, so collate_vcl3 is
        /// ZoneBuffer07. master_zones gathers each kind into its own eight-entry table in this same
        /// index order.
        /// </summary>
        public static byte[][] collate_vcl1 => PrepaidStatistics.ZoneBuffer01;
        public static byte[][] publish_vcl1 => PrepaidStatistics.ZoneBuffer02;
        public static byte[][] dial_vcl1 => PrepaidStatistics.ZoneBuffer03;
        public static byte[][] collate_vcl2 => PrepaidStatistics.ZoneBuffer04;
        public static byte[][] publish_vcl2 => PrepaidStatistics.ZoneBuffer05;
        public static byte[][] dial_vcl2 => PrepaidStatistics.ZoneBuffer06;
        public static byte[][] collate_vcl3 => PrepaidStatistics.ZoneBuffer07;
        public static byte[][] publish_vcl3 => PrepaidStatistics.ZoneBuffer08;
        public static byte[][] dial_vcl3 => PrepaidStatistics.ZoneBuffer09;
        public static byte[][] collate_vcl4 => PrepaidStatistics.ZoneBuffer10;
        public static byte[][] publish_vcl4 => PrepaidStatistics.ZoneBuffer11;
        public static byte[][] dial_vcl4 => PrepaidStatistics.ZoneBuffer12;
        public static byte[][] collate_vcl5 => PrepaidStatistics.ZoneBuffer13;
        public static byte[][] publish_vcl5 => PrepaidStatistics.ZoneBuffer14;
        public static byte[][] dial_vcl5 => PrepaidStatistics.ZoneBuffer15;
        public static byte[][] collate_vcl6 => PrepaidStatistics.ZoneBuffer16;
        public static byte[][] publish_vcl6 => PrepaidStatistics.ZoneBuffer17;
        public static byte[][] dial_vcl6 => PrepaidStatistics.ZoneBuffer18;
        public static byte[][] collate_vcl7 => PrepaidStatistics.ZoneBuffer19;
        public static byte[][] publish_vcl7 => PrepaidStatistics.ZoneBuffer20;
        public static byte[][] dial_vcl7 => PrepaidStatistics.ZoneBuffer21;
        public static byte[][] collate_vcl8 => PrepaidStatistics.ZoneBuffer22;
        public static byte[][] publish_vcl8 => PrepaidStatistics.ZoneBuffer23;
        public static byte[][] dial_vcl8 => PrepaidStatistics.ZoneBuffer24;
        /// <summary>
        /// A plain indexer: a position outside 0..Length-1 throws IndexOutOfRangeException and a
        /// null array throws NullReferenceException.
        /// </summary>
        public static a vectorzone<a>(a[] myvec, int pos)
        {
            return myvec[pos];
        }

        /// <summary>
        /// Stores myval at slot pos after checking pos against 0..1999, so myvec needs at least
        /// 2000 slots for every accepted pos. Each pass decodes myval as Latin-1 and compares it
        /// ordinally with "string". Any other text, or a null myval, is stored at pos. An exact
        /// match drops the first two bytes and retries one slot further on: the bytes of "string"
        /// at pos 5 become the bytes of "ring" stored at slot 6.
        /// </summary>
        public static void vectorzoner(byte[][] myvec, int pos, byte[] myval)
        {
            while (true)
            {
                // An out-of-range pos prints a message and returns without touching myvec,
                // including after the retry step: "string" at 1999 moves to 2000 and is dropped
                // with the message.
                if (pos < 0 || pos > 1999)
                {
                    Console.WriteLine("invalid position");
                    return;
                }
                var zonename = myval == null ? null : System.Text.Encoding.Latin1.GetString(myval);
                if (!string.Equals(zonename, "string"))
                {
                    myvec[pos] = myval;
                    return;
                }
                else
                {
                    // Range slicing copies the bytes from index 2 onward. Latin-1 uses one byte
                    // per character, so a value that matched "string" always has six bytes here.
                    var zoneresult = myval[2..];
                    pos = pos + 1;
                    myval = zoneresult;
                }
            }
        }

        /// <summary>
        /// Rewrites symbols as word tokens using ordinal Replace calls applied left to right, so
        /// each step sees the output of the steps before it. "(a+b)" becomes "|&lt;|atokb|&gt;|".
        /// "a/b" first becomes "a#/b" and then, at the later "/" step, "a#divb". The bracket
        /// markers are produced first and contain none of the characters rewritten afterwards, so
        /// they pass through unchanged.
        /// </summary>
        public static string nonzoner(string mathstring)
        {
            return mathstring.Replace("(", "|<|").Replace(")", "|>|").Replace("+", "tok").Replace(".|.", "neu").Replace(".|.", "=").Replace("-", "tik").Replace("/", "#/").Replace("*", "mul").Replace("/", "div").Replace("^", "pow").Replace("~.", "nal").Replace("~,", "nrl");
        }

        /// <summary>
        /// Maps tokens back to symbols, again strictly in call order. Many tokens share a target:
        /// "add ", "tok ", "mov ", "act " and "max " all become "+ ". Most tokens match only when
        /// followed by a space, so "|&lt;|atok b|&gt;|" becomes "(a+ b)" while the unspaced "atokb"
        /// stays as it is.
        /// </summary>
        public static string rezoner(string userstring)
        {
            return userstring.Replace("|<|", "(").Replace("|>|", ")").Replace("add ", "+ ").Replace("tok ", "+ ").Replace("mov ", "+ ").Replace("act ", "+ ").Replace("max ", "+ ").Replace("eql", ".|.").Replace("rng", ".|.").Replace("neu ", ".|. ").Replace("stp", ".|.").Replace("cur ", ".|. ").Replace("---", ".|.").Replace("+++", ".|.").Replace("<.>", ".|.").Replace("fin ", ".|. ").Replace("= ", ".|. ").Replace("rmv", "- ").Replace("min ", "- ").Replace("tik ", "- ").Replace("bck", "-").Replace("def ", "- ").Replace("#/", "/").Replace("mul ", "* ").Replace("div ", "/ ").Replace("pow ", "^ ").Replace("bow ", "~ ").Replace("anl ", ". ").Replace("orl ", ", ").Replace("nol ", "~ ").Replace("nal ", "~. ").Replace("nrl", "~,").Replace("uni", "\\./").Replace("itx", "/.\\");
        }

        /// <summary>
        /// Runs the same chain as nonzoner with two more pairs appended last. Because both "/"
        /// rewrites run before them, these final patterns see text in which every "/" has already
        /// been replaced.
        /// </summary>
        public static string dezoner(string mathstring)
        {
            return mathstring.Replace("(", "|<|").Replace(")", "|>|").Replace("+", "tok").Replace(".|.", "neu").Replace(".|.", "=").Replace("-", "tik").Replace("/", "#/").Replace("*", "mul").Replace("/", "div").Replace("^", "pow").Replace("~.", "nal").Replace("~,", "nrl").Replace("\\./", "uni").Replace("/.\\", "itx");
        }

        /// <summary>
        /// Parses the text vectorstring returns for this array, start and length with int.Parse, so
        /// a result that is not an integer throws FormatException. vectorpersonal, vectorform,
        /// vectordrawing and vectortopic below have exactly this body.
        /// </summary>
        public static int vectornumber<a>(a[] myvec, int slider, int veclength)
        {
            return int.Parse(vectorstring(myvec, slider, veclength));
        }

        public static int vectorpersonal<a>(a[] myvec, int slider, int veclength)
        {
            return int.Parse(vectorstring(myvec, slider, veclength));
        }

        public static int vectorform<a>(a[] myvec, int slider, int veclength)
        {
            return int.Parse(vectorstring(myvec, slider, veclength));
        }
        public static int vectordrawing<a>(a[] myvec, int slider, int veclength)
        {
            return int.Parse(vectorstring(myvec, slider, veclength));
        }

        public static int vectortopic<a>(a[] myvec, int slider, int veclength)
        {
            return int.Parse(vectorstring(myvec, slider, veclength));
        }
        /// <summary>
        /// Read from PrepaidStatistics on every access.
        /// </summary>
        public static System.Globalization.TextInfo TextInfo => PrepaidStatistics.CurrentTextInfo;

        /// <summary>
        /// Reads and writes go straight to PrepaidStatistics.StartedAt. fax_number reads this
        /// value, so setting it changes the keys fax_number builds.
        /// </summary>
        public static DateTime today { get => PrepaidStatistics.StartedAt; set => PrepaidStatistics.StartedAt = value; }

        /// <summary>
        /// Each split helper turns one String.Split result into an F# list with no split options,
        /// so empty entries are kept. "a||b" gives ["a"; ""; "b"], an empty line gives [""] and a
        /// null line throws NullReferenceException.
        /// </summary>
        public static Microsoft.FSharp.Collections.FSharpList<string> splitnoteLine(string line)
        {
            return Microsoft.FSharp.Collections.SeqModule.ToList(line.Split('|'));
        }

        public static Microsoft.FSharp.Collections.FSharpList<string> splitspaceLine(string line)
        {
            return Microsoft.FSharp.Collections.SeqModule.ToList(line.Split(' '));
        }

        public static Microsoft.FSharp.Collections.FSharpList<string> splitdashLine(string line)
        {
            return Microsoft.FSharp.Collections.SeqModule.ToList(line.Split('-'));
        }

        public static Microsoft.FSharp.Collections.FSharpList<string> splitcommaLine(string line)
        {
            return Microsoft.FSharp.Collections.SeqModule.ToList(line.Split(','));
        }

        public static Microsoft.FSharp.Collections.FSharpList<string> splitstatementLine(string line)
        {
            return Microsoft.FSharp.Collections.SeqModule.ToList(line.Split(':'));
        }

        public static Microsoft.FSharp.Collections.FSharpList<string> splitqueryLine(string line)
        {
            return Microsoft.FSharp.Collections.SeqModule.ToList(line.Split('#'));
        }

        public static Microsoft.FSharp.Collections.FSharpList<string> splitquestionLine(string line)
        {
            return Microsoft.FSharp.Collections.SeqModule.ToList(line.Split('?'));
        }

        public static Microsoft.FSharp.Collections.FSharpList<string> splitpublicationLine(string line)
        {
            return Microsoft.FSharp.Collections.SeqModule.ToList(line.Split('.'));
        }

        public static Microsoft.FSharp.Collections.FSharpList<string> splitdialLine(string line)
        {
            return Microsoft.FSharp.Collections.SeqModule.ToList(line.Split('\\'));
        }

        public static Microsoft.FSharp.Collections.FSharpList<string> splitcollateLine(string line)
        {
            return Microsoft.FSharp.Collections.SeqModule.ToList(line.Split('/'));
        }

        public static Microsoft.FSharp.Collections.FSharpList<string> splitgraphB1(string line)
        {
            return Microsoft.FSharp.Collections.SeqModule.ToList(line.Split('('));
        }

        public static Microsoft.FSharp.Collections.FSharpList<string> splitgraphB2(string line)
        {
            return Microsoft.FSharp.Collections.SeqModule.ToList(line.Split(')'));
        }
        /// <summary>
        /// The bracket splitters cut on one side only, so "f(x)" split on '(' yields ["f"; "x)"]
        /// with the closing bracket left in place.
        /// </summary>
        public static Microsoft.FSharp.Collections.FSharpList<string> splitgraphS1(string line) => Microsoft.FSharp.Collections.SeqModule.ToList(line.Split('['));
        public static Microsoft.FSharp.Collections.FSharpList<string> splitgraphS2(string line) => Microsoft.FSharp.Collections.SeqModule.ToList(line.Split(']'));

        public static Microsoft.FSharp.Collections.FSharpList<string> splitgraphBr1(string line) => Microsoft.FSharp.Collections.SeqModule.ToList(line.Split('{'));
        public static Microsoft.FSharp.Collections.FSharpList<string> splitgraphBr2(string line) => Microsoft.FSharp.Collections.SeqModule.ToList(line.Split('}'));

        /// <summary>
        /// String separators are matched as whole strings scanned left to right. Splitting "a|||b"
        /// on "||" gives ["a"; "|b"], while splitting it on "|||" gives ["a"; "b"].
        /// </summary>
        public static Microsoft.FSharp.Collections.FSharpList<string> splitgraphStart(string line)
        {
            return Microsoft.FSharp.Collections.SeqModule.ToList(line.Split("||"));
        }

        public static Microsoft.FSharp.Collections.FSharpList<string> splitvclStart(string line)
        {
            return Microsoft.FSharp.Collections.SeqModule.ToList(line.Split("|||"));
        }

        public static Microsoft.FSharp.Collections.FSharpList<string> splitpageStart(string line)
        {
            return Microsoft.FSharp.Collections.SeqModule.ToList(line.Split("||||"));
        }

        public static Microsoft.FSharp.Collections.FSharpList<string> splitjournalStart(string line)
        {
            return Microsoft.FSharp.Collections.SeqModule.ToList(line.Split("|||||"));
        }

        /// <summary>
        /// The dotted markers "|.|", "|..|", "|...|" and "|....|" do not occur inside one another,
        /// so "a|..|b" split on "|.|" stays a single piece.
        /// </summary>
        public static Microsoft.FSharp.Collections.FSharpList<string> splitgraphLine(string line)
        {
            return Microsoft.FSharp.Collections.SeqModule.ToList(line.Split("|.|"));
        }

        public static Microsoft.FSharp.Collections.FSharpList<string> splitvclLine(string line)
        {
            return Microsoft.FSharp.Collections.SeqModule.ToList(line.Split("|..|"));
        }

        public static Microsoft.FSharp.Collections.FSharpList<string> splitpageLine(string line)
        {
            return Microsoft.FSharp.Collections.SeqModule.ToList(line.Split("|...|"));
        }
        public static Microsoft.FSharp.Collections.FSharpList<string> splitjournalLine(string line) => Microsoft.FSharp.Collections.SeqModule.ToList(line.Split("|....|"));
        /// <summary>
        /// These splitters use two-character markers, so a marker that also appears inside ordinary
        /// text, such as "v1" in "nav1", splits there too.
        /// </summary>
        public static Microsoft.FSharp.Collections.FSharpList<string> splitvHorline(string line) => Microsoft.FSharp.Collections.SeqModule.ToList(line.Split("|?"));
        public static Microsoft.FSharp.Collections.FSharpList<string> splitcHorline(string line) => Microsoft.FSharp.Collections.SeqModule.ToList(line.Split("|#"));
        public static Microsoft.FSharp.Collections.FSharpList<string> splitlHorline(string line) => Microsoft.FSharp.Collections.SeqModule.ToList(line.Split("|:"));
        /// <summary>
        /// intersectionLine splits on a slash followed by a backslash, and unionLine splits on the
        /// reverse pair.
        /// </summary>
        public static Microsoft.FSharp.Collections.FSharpList<string> intersectionLine(string line) => Microsoft.FSharp.Collections.SeqModule.ToList(line.Split("/\\"));
        public static Microsoft.FSharp.Collections.FSharpList<string> unionLine(string line) => Microsoft.FSharp.Collections.SeqModule.ToList(line.Split("\\/"));
        public static Microsoft.FSharp.Collections.FSharpList<string> spliti1HorLine(string line) => Microsoft.FSharp.Collections.SeqModule.ToList(line.Split("i1"));
        public static Microsoft.FSharp.Collections.FSharpList<string> spliti2HorLine(string line) => Microsoft.FSharp.Collections.SeqModule.ToList(line.Split("i2"));
        public static Microsoft.FSharp.Collections.FSharpList<string> spliti3HorLine(string line) => Microsoft.FSharp.Collections.SeqModule.ToList(line.Split("i3"));
        public static Microsoft.FSharp.Collections.FSharpList<string> spliti4HorLine(string line) => Microsoft.FSharp.Collections.SeqModule.ToList(line.Split("i4"));
        public static Microsoft.FSharp.Collections.FSharpList<string> splitv0HorLine(string line) => Microsoft.FSharp.Collections.SeqModule.ToList(line.Split("v0"));
        public static Microsoft.FSharp.Collections.FSharpList<string> splitv1HorLine(string line) => Microsoft.FSharp.Collections.SeqModule.ToList(line.Split("v1"));
        public static Microsoft.FSharp.Collections.FSharpList<string> splitv2HorLine(string line) => Microsoft.FSharp.Collections.SeqModule.ToList(line.Split("v2"));
        public static Microsoft.FSharp.Collections.FSharpList<string> splitv3HorLine(string line) => Microsoft.FSharp.Collections.SeqModule.ToList(line.Split("v3"));
        /// <summary>
        /// Cuts elem into consecutive 36-character pieces after a leading empty string, with a
        /// shorter final piece for any remainder. Text of 36 characters or fewer returns just [""],
        /// and a null elem throws. With 80 characters, modulelen is 8 and division_result is 3,
        /// producing ["", chars 0-35, chars 36-71, chars 72-79]. With 72 characters the result is
        /// exactly two full pieces.
        /// </summary>
        public static Microsoft.FSharp.Collections.FSharpList<string> createlist(string elem)
        {
            var zones = Microsoft.FSharp.Collections.FSharpList<string>.Cons("", Microsoft.FSharp.Collections.FSharpList<string>.Empty);
            var elemlen = elem.Length;
            var modulelen = elemlen % 36;
            var division_result = modulelen > 0 ? (elemlen / 36) + 1 : elemlen / 36;
            if (elemlen > 36)
            {
                for (var counter = 0; counter < division_result; counter++)
                {
                    // A piece is full while at least 36 characters remain from counter*36.
                    // Otherwise it takes only the remainder, which can happen only on the last
                    // pass.
                    if (elemlen - ((counter + 1) * 36) >= 0)
                    {
                        zones = Microsoft.FSharp.Core.Operators.op_Append(zones, Microsoft.FSharp.Collections.FSharpList<string>.Cons(elem.Substring(counter * 36, 36), Microsoft.FSharp.Collections.FSharpList<string>.Empty));
                    }
                    else
                    {
                        zones = Microsoft.FSharp.Core.Operators.op_Append(zones, Microsoft.FSharp.Collections.FSharpList<string>.Cons(elem.Substring(counter * 36, modulelen), Microsoft.FSharp.Collections.FSharpList<string>.Empty));
                    }
                }
            }
            return zones;
        }

        /// <summary>
        /// Word-wraps elements into pieces of at most 36 characters. Text of up to 36 characters
        /// becomes one piece, and a single word longer than that is cut by createlist. Otherwise
        /// the words are split into a left and a right group: a group that fits is kept whole and a
        /// longer group is wrapped again by recursion. Every branch starts from a leading "" that
        /// the final Except removes.
        /// </summary>
        public static Microsoft.FSharp.Collections.FSharpList<string> worder(string elements)
        {
            var zones = Microsoft.FSharp.Collections.FSharpList<string>.Cons("", Microsoft.FSharp.Collections.FSharpList<string>.Empty);
            if (elements.Length <= 36)
            {
                zones = Microsoft.FSharp.Core.Operators.op_Append(zones, Microsoft.FSharp.Collections.FSharpList<string>.Cons(elements, Microsoft.FSharp.Collections.FSharpList<string>.Empty));
            }
            else
            {
                var zonelist = Microsoft.FSharp.Collections.SeqModule.ToList(elements.Split(' '));
                var inchain = string.Join(" ", Microsoft.FSharp.Collections.ListModule.ToArray(zonelist));
                // Text with no space is one word, which can only be cut at fixed 36-character
                // positions.
                if (zonelist.Length == 1)
                {
                    zones = createlist(elements);
                }
                else if (inchain.Length > 36)
                {
                    // F# slices include their end index, so with n words the left group is words
                    // 0..n-2 and the right group starts at word n-1, the last word.
                    var leftmostmember = string.Join(" ", Microsoft.FSharp.Collections.ListModule.ToArray(zonelist.GetSlice(Microsoft.FSharp.Core.FSharpOption<int>.Some(0), Microsoft.FSharp.Core.FSharpOption<int>.Some(zonelist.Length - 2))));
                    var rightmostmember = string.Join(" ", Microsoft.FSharp.Collections.ListModule.ToArray(zonelist.GetSlice(Microsoft.FSharp.Core.FSharpOption<int>.Some(zonelist.Length - 1), Microsoft.FSharp.Core.FSharpOption<int>.Some(zonelist.Length))));
                    // With four or more words the cut moves so that the right group holds the last
                    // three words. For six words the left group is words 0..2 and the right is
                    // words 3..5, and no word is lost between them.
                    if (zonelist.Length >= 4)
                    {
                        leftmostmember = string.Join(" ", Microsoft.FSharp.Collections.ListModule.ToArray(zonelist.GetSlice(Microsoft.FSharp.Core.FSharpOption<int>.Some(0), Microsoft.FSharp.Core.FSharpOption<int>.Some(zonelist.Length - 4))));
                        rightmostmember = string.Join(" ", Microsoft.FSharp.Collections.ListModule.ToArray(zonelist.GetSlice(Microsoft.FSharp.Core.FSharpOption<int>.Some(zonelist.Length - 3), Microsoft.FSharp.Core.FSharpOption<int>.Some(zonelist.Length))));
                    }

                    // The right group is tried first: if it fits, only the left group is wrapped
                    // further. Otherwise a left group that fits is kept whole and the right group
                    // is wrapped. If neither fits, both are wrapped.
                    if (rightmostmember.Length <= 36)
                    {
                        zones = Microsoft.FSharp.Core.Operators.op_Append(zones, worder(leftmostmember));
                        zones = Microsoft.FSharp.Core.Operators.op_Append(zones, Microsoft.FSharp.Collections.FSharpList<string>.Cons(rightmostmember, Microsoft.FSharp.Collections.FSharpList<string>.Empty));
                    }
                    else if (leftmostmember.Length <= 36)
                    {
                        zones = Microsoft.FSharp.Core.Operators.op_Append(zones, Microsoft.FSharp.Collections.FSharpList<string>.Cons(leftmostmember, Microsoft.FSharp.Collections.FSharpList<string>.Empty));
                        zones = Microsoft.FSharp.Core.Operators.op_Append(zones, worder(rightmostmember));
                    }
                    else if (leftmostmember.Length > 36 && rightmostmember.Length > 36)
                    {
                        zones = Microsoft.FSharp.Core.Operators.op_Append(zones, worder(leftmostmember));
                        zones = Microsoft.FSharp.Core.Operators.op_Append(zones, worder(rightmostmember));
                    }
                    else
                    {
                        zones = Microsoft.FSharp.Core.Operators.op_Append(zones, createlist(elements));
                    }

                }
                else
                {
                    zones = Microsoft.FSharp.Core.Operators.op_Append(zones, createlist(elements));
                }
            }
            // List.except drops "", "," and " " entries and also removes repeated pieces, keeping
            // the first occurrence of each in order. Two identical 36-character chunks therefore
            // collapse into one.
            return Microsoft.FSharp.Collections.ListModule.Except(Microsoft.FSharp.Collections.FSharpList<string>.Cons("", Microsoft.FSharp.Collections.FSharpList<string>.Cons(",", Microsoft.FSharp.Collections.FSharpList<string>.Cons(" ", Microsoft.FSharp.Collections.FSharpList<string>.Empty))), zones);
        }
        /// <summary>
        /// Builds a path under a getgraphs folder on the current user's desktop. The subfolder is
        /// chosen by an exact, case-sensitive match on flname, and the file name by an exact match
        /// on fname. An unmatched flname such as "PREPAID" uses the default subfolder, and an
        /// unmatched fname gives master.graph. The target folder is created when missing, so every
        /// call can touch the file system even if the file is never written.
        /// </summary>
        public static string filenamer(string fname, string flname)
        {
            var dirpath = Environment.GetFolderPath(
                        Environment.SpecialFolder.Desktop)
                        + @"\getgraphs\";
            var directorypath = flname is "NOTE" ? $@"{dirpath}\Notes\" :
                                flname is "FORM" ? $@"{dirpath}\Forms\" :
                                flname is "DRAW" ? $@"{dirpath}\Drawings\" :
                                flname is "WIKI" ? $@"{dirpath}\Topics\" :
                                $@"{dirpath}\Prepaid DO NOT DELETE OR MOVE\";
            // The eight question words map to .line files, and "id", "user" and "text" map to
            // .graph files. For example, fname "how" with flname "FORM" gives how.line in the
            // Forms folder.
            var filename = fname is "why" ? $@"why.line" :
                       fname is "where" ? $@"where.line" :
                       fname is "price" ? $@"price.line" :
                       fname is "how" ? $@"how.line" :
                       fname is "who" ? $@"who.line" :
                       fname is "when" ? $@"when.line" :
                       fname is "which" ? $@"which.line" :
                       fname is "what" ? $@"what.line" :
                       fname is "id" ? $@"id.graph" :
                       fname is "user" ? $@"user.graph" :
                       fname is "text" ? $@"text.graph" :
                       $@"master.graph";
            var directoryInfo = new System.IO.DirectoryInfo(directorypath);
            if (!directoryInfo.Exists)
            {
                // DirectoryInfo.Create also creates any missing parent folders, including
                // getgraphs itself.
                directoryInfo.Create();
            }
            return System.IO.Path.Combine(directorypath, filename);
        }

        /// <summary>
        /// Appends only vcl[1], the second list element, followed by a closing mark chosen by
        /// separator and a space. "." gives "x. ", "&lt;" gives "x&gt; ", "(" gives "x) ", "["
        /// gives "x] ", "{" gives "x} ", and anything else, such as "none", gives "x, ". A list
        /// with fewer than two elements throws when vcl[1] walks past its end. A relative filename
        /// resolves against the current working directory, and a missing file is created.
        /// </summary>
        public static void scribble_file(string separator, Microsoft.FSharp.Collections.FSharpList<string> vcl, string filename)
        {
            var ifnexists = System.IO.File.Exists(filename);
            var vclresulttoappend = separator is "." ? $@"{vcl[1]}. " :
               separator is "<" ? $@"{vcl[1]}> " :
               separator is "(" ? $@"{vcl[1]}) " :
               separator is "[" ? $@"{vcl[1]}] " :
               separator is "{" ? $@"{vcl[1]}}} " :
               $@"{vcl[1]}, ";
            // An existing file is appended to with an explicit UTF-8 encoding. A new file goes
            // through the overload without an encoding argument, which also writes UTF-8.
            if (ifnexists)
            {
                System.IO.File.AppendAllText(filename, vclresulttoappend,
                    System.Text.Encoding.UTF8);
            }
            else
            {
                System.IO.File.AppendAllText(filename, vclresulttoappend);
            }
        }

        /// <summary>
        /// Returns the whole file as UTF-8 text, or the literal "no zone found" when the file does
        /// not exist. The returned text is the same for every separator value.
        /// </summary>
        public static string print_file(string separator, string vcl, string filename)
        {
            var ifnexists = System.IO.File.Exists(filename);
            var text = ifnexists ? System.IO.File.ReadAllText(filename,
                    System.Text.Encoding.UTF8) : "no zone found";

            var aggregator = separator is "." ? text.Split('.', '.') :
                                       separator is "<" ? text.Split('<', '>') :
                                       separator is "(" ? text.Split('(', ')') :
                                       separator is "[" ? text.Split('[', ']') :
                                       separator is "{" ? text.Split('{', '}') :
                                       text.Split(',', ',');
            return text;
        }
        /// <summary>
        /// Concatenates fKeys with fTouches twice, so ("k", _, "t") gives "ktt". The generic middle
        /// argument does not change the result.
        /// </summary>
        public static string channeling<a>(string fKeys, a fKeyTouches, string fTouches)
        {
            return fKeys + fTouches + fTouches;
        }

        /// <summary>
        /// Labels a date "a" or "b" from its day of month and weekday, recursing to the day before
        /// or to three days after. Up to the 11th, a day whose weekday value is no later than
        /// Wednesday's is "a". From the 14th, a day after Wednesday is "b", and an earlier weekday
        /// takes the label of the date three days later. Weekday values come from
        /// GI.gip.memberdays, and every recursive call prints its own "Printing" line.
        /// </summary>
        public static string fortnighter(DateTime date)
        {
            Console.WriteLine($"Printing : {date.ToString("D")} ");
            // Day arithmetic and day of month come from the invariant Gregorian calendar, so month
            // and year rollover follow normal dates. A date on the 31st plus 3 days lands early in
            // the next month, where the under-12 rules apply.
            var calendar = System.Globalization.CultureInfo.InvariantCulture.Calendar;
            var next_date = calendar.AddDays(date, 3);
            var previous_date = calendar.AddDays(date, -1);
            var previous_arrangement = Microsoft.FSharp.Collections.SeqModule.ToList(
                                previous_date.ToString("D").Split(','))[0];
            // The weekday name is the text before the first comma of the current culture's long
            // date pattern. In en-US that pattern begins with the full weekday name, so the lookup
            // receives a name such as "Wednesday".
            var current_arrangement = Microsoft.FSharp.Collections.SeqModule.ToList(
                                date.ToString("D").Split(','))[0];
            if (GI.gip.memberdays(current_arrangement) <= GI.gip.memberdays("Wednesday")
                                                    && calendar.GetDayOfMonth(date) < 12)
            {
                return "a";
            }
            else if (calendar.GetDayOfMonth(date) >= 14)
            {
                if (GI.gip.memberdays(current_arrangement) > GI.gip.memberdays("Wednesday"))
                {
                    return "b";
                }
                else
                {
                    return !string.Equals(fortnighter(next_date), "a") ? "b" : "a";
                }
            }
            else if (calendar.GetDayOfMonth(date) < 12)
            {
                // Before the 12th, the label is taken from the day before. This recursion moves
                // backward until it reaches a day up to Wednesday; the 1st keeps the old month's
                // "b" and does not step back into it.
                return calendar.GetDayOfMonth(date) == 1 || string.Equals(fortnighter(previous_date), "b") ? "b" : "a";
            }
            else if (calendar.GetDayOfMonth(date) >= 12)
            {
                // For the 12th and 13th the previous day is evaluated first. The three-day
                // lookahead runs only when that label is not "b", because || stops at the first
                // true operand.
                return string.Equals(fortnighter(previous_date), "b")
                                        || !string.Equals(fortnighter(next_date), "a") ? "b" : "a";
            }
            else
            {
                return "b";
            }
        }

        /// <summary>
        /// Builds "ALD" + today's fortnight label + "fax-" + the first three characters of the
        /// literal "now.MonthOfYear", which are "now", + counter. With label "a" and counter "7"
        /// the result is "ALDafax-now7". The first argument does not change the result.
        /// </summary>
        public static string fax_number<a>(a faxidentity, string counter)
        {
            var previous_key = $@"ALD{fortnighter(today)}fax-";
            var formal_key = $@"{previous_key}{"now.MonthOfYear"[0..3]}";
            var formalzones = $@"{formal_key}{counter}";
            return formalzones;
        }

        /// <summary>
        /// Reads and writes go straight to PrepaidStatistics.Counter, so the value is shared with
        /// every other user of that property.
        /// </summary>
        public static int tiktokens { get => PrepaidStatistics.Counter; set => PrepaidStatistics.Counter = value; }

        /// <summary>
        /// For four recognised ids, appends a fixed entry to super.graph in the current working
        /// directory using ".", so each write ends in ". ". "sip-id" adds "133. ". Matching is
        /// ordinal and case-sensitive, and any other id writes nothing.
        /// </summary>
        public static void fetch_id<a>(string fetched_id, a prepaid_id)
        {
            if (string.Equals(fetched_id, "sip-id"))
            {
                scribble_file(".", Microsoft.FSharp.Collections.FSharpList<string>.Cons("NAMES.URNAM.EEMAI.LADDR", Microsoft.FSharp.Collections.FSharpList<string>.Cons("133", Microsoft.FSharp.Collections.FSharpList<string>.Empty)), "super.graph");
            }
            else if (string.Equals(fetched_id, "fax-id"))
            {
                scribble_file(".", Microsoft.FSharp.Collections.FSharpList<string>.Cons("4", Microsoft.FSharp.Collections.FSharpList<string>.Cons("dgdg", Microsoft.FSharp.Collections.FSharpList<string>.Empty)), "super.graph");
            }
            else if (string.Equals(fetched_id, "crypto-id"))
            {
                scribble_file(".", Microsoft.FSharp.Collections.FSharpList<string>.Cons("4", Microsoft.FSharp.Collections.FSharpList<string>.Cons("sggd", Microsoft.FSharp.Collections.FSharpList<string>.Empty)), "super.graph");
            }
            else if (string.Equals(fetched_id, "token-id"))
            {
                scribble_file(".", Microsoft.FSharp.Collections.FSharpList<string>.Cons("4", Microsoft.FSharp.Collections.FSharpList<string>.Cons("sfdg", Microsoft.FSharp.Collections.FSharpList<string>.Empty)), "super.graph");
            }
        }
        /// <summary>
        /// Scores fetched_id against fixed characters at fixed offsets, starting from -6 and moving
        /// the score by +1, 0 or -1 per check. Each check runs only when the id is longer than a
        /// length threshold, and ToUpper comparisons use the current culture. The score stays
        /// local. The visible effect is the final check, which writes to the id file when the four
        /// characters from offset 40 pass GI.gip.membernumberstr.
        /// </summary>
        public static void credibility_id(string fetched_id, string prepaid_id, bool serverconnected)
        {
            var credits = -6;
            var you_you = $@"do{"now"}{"now"}";

            // "SC06" (length 4) matches both the prefix and the digits, moving credits from -6 to
            // -5. "sc06" scores the same because only the prefix is upper-cased before comparing.
            if (fetched_id.Length > 3)
            {
                if (string.Equals(fetched_id[0..2].ToUpper(), "SC"))
                {
                    if (string.Equals(fetched_id.Substring(2, 2), "06"))
                    {
                        credits = credits + 1;
                    }

                    else
                    {
                        credits = credits + 0;
                    }
                }
                else
                {
                    credits = credits - 1;
                }
            }

            // Offsets 5-6 must read "CT" in any case and offsets 7-8 must read "01". A mismatch on
            // the first pair costs one point, while a mismatch on the second costs nothing.
            if (fetched_id.Length > 8)
            {
                if (string.Equals(fetched_id.Substring(5, 2).ToUpper(), "CT"))
                {
                    if (string.Equals(fetched_id.Substring(7, 2).ToUpper(), "01"))
                    {
                        credits = credits + 1;
                    }
                    else
                    {
                        credits = credits + 0;
                    }
                }
                else
                {
                    credits = credits - 1;
                }
            }

            if (fetched_id.Length > 13)
            {
                // Offset 10 must be "R". The next three characters are then passed to
                // GI.gip.membernumberstr, and a true result adds a point.
                if (string.Equals(fetched_id.Substring(10, 1).ToUpper(), "R"))
                {
                    if (GI.gip.membernumberstr(fetched_id.Substring(11, 3))
                       )
                    {
                        credits = credits + 1;
                    }
                    else
                    {
                        credits = credits + 0;
                    }
                }
                else
                {
                    credits = credits - 1;
                }
            }

            if (fetched_id.Length > 18)
            {
                if (string.Equals(fetched_id.Substring(15, 3).ToUpper(), "SHA"))
                {
                    if (string.Equals(fetched_id.Substring(18, 1).ToUpper(), "6"))
                    {
                        credits = credits + 1;
                    }
                    else
                    {
                        credits = credits + 0;
                    }
                }
                else
                {
                    credits = credits - 1;
                }
            }

            if (fetched_id.Length > 23)
            {
                if (string.Equals(fetched_id.Substring(20, 1).ToUpper(), "R"))
                {
                    if (GI.gip.membernumberstr(fetched_id.Substring(23, 3))
                        )
                    {
                        credits = credits + 1;
                    }
                    else
                    {
                        credits = credits + 0;
                    }
                }
                else
                {
                    credits = credits - 1;
                }
            }

            // The checks at offsets 25, 30 and 35 compare two-character pairs. Only the "7E" pair
            // subtracts a point on a mismatch; the other two only add.
            if (fetched_id.Length > 28)
            {
                if (string.Equals(fetched_id.Substring(25, 2).ToUpper(), "7E"))
                {
                    credits = credits + 1;
                }
                else
                {
                    credits = credits - 1;
                }
            }

            if (fetched_id.Length > 33)
            {
                if (string.Equals(fetched_id.Substring(30, 2).ToUpper(), "JO"))
                {
                    credits = credits + 1;
                }
                else
                {
                    credits = credits + 0;
                }
            }

            if (fetched_id.Length > 38)
            {
                if (string.Equals(fetched_id.Substring(35, 2).ToUpper(), "GD"))
                {
                    credits = credits + 1;
                }
                else
                {
                    credits = credits + 0;
                }
            }

            if (fetched_id.Length > 43)
            {
                if (GI.gip.membernumberstr(fetched_id.Substring(40, 4))
                    )
                {
                    // The list's second element is written, so the file gains "defa, " rather than
                    // the id itself; the "none" separator ends the entry with a comma. The path
                    // resolves to id.graph in the default subfolder.
                    scribble_file("none", Microsoft.FSharp.Collections.FSharpList<string>.Cons(fetched_id, Microsoft.FSharp.Collections.FSharpList<string>.Cons("defa", Microsoft.FSharp.Collections.FSharpList<string>.Empty)), filenamer("id", "PREPAID"));
                }
                else
                {
                    credits = credits + 0;
                }
            }
        }
        /// <summary>
        /// Returns the character count of the named file's text in the default subfolder, not a
        /// count of lines. A missing file yields 13, the length of "no zone found". A name
        /// filenamer does not recognise reads master.graph.
        /// </summary>
        public static int linesinfax(string faxname, string folder)
        {
            var zoneresult = string.Equals(faxname, "id") || string.Equals(faxname, "master") || string.Equals(faxname, "user") || string.Equals(faxname, "text") ? print_file("none", "none", filenamer(faxname, "PREPAID")) :
                print_file("none", "none", filenamer(faxname, "PREPAID"));
            return zoneresult.Length;
        }
        /// <summary>
        /// Returns the same fixed text for any argument.
        /// </summary>
        public static string returnsip_id<a>(a pipeline) => $@"NAME.URNA.EEMA.LADD.RRDR.NAME.URNA.EEMA.LADD";
        /// <summary>
        /// These counters read PrepaidStatistics on every access and cannot be set through these
        /// properties.
        /// </summary>
        public static int usedtokens => PrepaidStatistics.TotalBlocks;
        internal static int ZoneSlot1 => PrepaidStatistics.IdLineCount;
        internal static int ZoneSlot2 => PrepaidStatistics.MasterLineBlocks;
        internal static int ZoneSlot3 => PrepaidStatistics.StatementSumOne;
        internal static int ZoneSlot4 => PrepaidStatistics.StatementSumTwo;
        internal static int ZoneSlot5 => PrepaidStatistics.StatementSumThree;
        internal static int ZoneSlot6 => PrepaidStatistics.StatementSumFour;
        public static string sip_identity => PrepaidStatistics.LayoutSpec;
        /// <summary>
        /// Returns an F# function that, each time it is invoked, runs fetch_id with "crypto-id" and
        /// so appends to super.graph; returning null is how F# represents unit. Creating the
        /// function writes nothing, and pipeline does not change it.
        /// </summary>
        public static Microsoft.FSharp.Core.FSharpFunc<b, Microsoft.FSharp.Core.Unit> returncrypto_id<a, b>(a pipeline) => Microsoft.FSharp.Core.FSharpFunc<b, Microsoft.FSharp.Core.Unit>.FromConverter(prepaid_id => { fetch_id<b>("crypto-id", prepaid_id); return null; });
        /// <summary>
        /// Same shape as returncrypto_id, but each invocation runs fetch_id with "token-id".
        /// </summary>
        public static Microsoft.FSharp.Core.FSharpFunc<b, Microsoft.FSharp.Core.Unit> returntoken_id<a, b>(a pipeline) => Microsoft.FSharp.Core.FSharpFunc<b, Microsoft.FSharp.Core.Unit>.FromConverter(prepaid_id => { fetch_id<b>("token-id", prepaid_id); return null; });
        public static int token_counter => PrepaidStatistics.RemainingTokens;
        internal static int GraphCounter => PrepaidStatistics.IdLineTotal;
        /// <summary>
        /// Checks slot positions in the buffer tables for a name read from vcl as Latin-1 text. A
        /// name followed by ":" reads its publish slot, one followed by "#" reads its dial slot,
        /// and one followed by its collate mark reads its collate slot, each at slider_fst. A bare
        /// name matches none of these and returns at the collate lookup. Values are discarded, so
        /// the reads act as bounds checks that throw IndexOutOfRangeException past a buffer's end.
        /// </summary>
        public static void master_zones(int slider_fst, int slider_lst, byte[] vcl)
        {
            // The arrays are parallel by index: entry i of zonenames, nextnames, collatemarks and
            // the three buffer tables belong together. nextnames differs from zonenames only at
            // index 5, where "vclwhen" continues as "vclwhere".
            var zonenames = new[] { "why", "vclwhere", "price", "how", "who", "vclwhen", "which", "what" };
            var nextnames = new[] { "why", "vclwhere", "price", "how", "who", "vclwhere", "which", "what" };
            // "price" alone uses ":" as its collate mark, so "price:" matches both the publish
            // loop and the collate lookup in the same pass.
            var collatemarks = new[] { "?", "?", ":", "?", "?", "?", "?", "?" };
            var publishzones = new[] { publish_vcl1, publish_vcl2, publish_vcl3, publish_vcl4, publish_vcl5, publish_vcl6, publish_vcl7, publish_vcl8 };
            var dialzones = new[] { dial_vcl1, dial_vcl2, dial_vcl3, dial_vcl4, dial_vcl5, dial_vcl6, dial_vcl7, dial_vcl8 };
            var collatezones = new[] { collate_vcl1, collate_vcl2, collate_vcl3, collate_vcl4, collate_vcl5, collate_vcl6, collate_vcl7, collate_vcl8 };
            while (true)
            {
                // Both sliders must lie in 0..1999. Otherwise element 1499 of the first publish
                // buffer is read and the method returns.
                if (!((slider_fst >= 0 && slider_lst >= 0) && !(slider_fst > 1999 || slider_lst > 1999)))
                {
                    _ = publish_vcl1[1499];
                    return;
                }
                var zonename = vcl == null ? null : System.Text.Encoding.Latin1.GetString(vcl);
                for (var index = 0; index < zonenames.Length; index++)
                {
                    if (string.Equals(zonename, zonenames[index] + ":"))
                    {
                        _ = publishzones[index][slider_fst];
                        // Recursion continues at the next slot with the bare follow-on name. That
                        // call finds no marked match and returns at its collate lookup, after
                        // which this pass carries on with the remaining loops.
                        if (slider_fst < slider_lst)
                        {
                            master_zones(slider_fst + 1, slider_lst, System.Text.Encoding.Latin1.GetBytes(nextnames[index]));
                        }
                        break;
                    }
                }
                for (var index = 0; index < zonenames.Length; index++)
                {
                    if (string.Equals(zonename, zonenames[index] + "#"))
                    {
                        _ = dialzones[index][slider_fst];
                        if (slider_fst < slider_lst)
                        {
                            master_zones(slider_fst + 1, slider_lst, System.Text.Encoding.Latin1.GetBytes(nextnames[index]));
                        }
                        break;
                    }
                }
                var collateindex = -1;
                for (var index = 0; index < zonenames.Length; index++)
                {
                    if (string.Equals(zonename, zonenames[index] + collatemarks[index]))
                    {
                        collateindex = index;
                        break;
                    }
                }
                if (collateindex < 0)
                {
                    return;
                }
                _ = collatezones[collateindex][slider_fst];
                // The loop ends at slider_lst. Otherwise it repeats at the next slot with the bare
                // follow-on name, which ends it on the next pass. For example, "who?" with sliders
                // 3 and 5 reads slot 3 of collate_vcl5, then returns on the pass for "who" at slot
                // 4.
                if (slider_fst >= slider_lst)
                {
                    return;
                }
                slider_fst = slider_fst + 1;
                vcl = System.Text.Encoding.Latin1.GetBytes(nextnames[collateindex]);
            }
        }

        /// <summary>
        /// Checks both sliders against 0..1999 and, when slider_fst is at most slider_lst, calls
        /// master_zones once per name in zonenames order. The names carry no ":", "#" or collate
        /// mark, and master_zones reads a slot only for a marked name. A reversed range does
        /// nothing.
        /// </summary>
        public static void vcl_graphs(int slider_fst, int slider_lst)
        {
            if (!((slider_fst >= 0 && slider_lst >= 0) && !(slider_fst > 1999 || slider_lst > 1999)))
            {
                return;
            }
            else
            {
                if (slider_fst <= slider_lst)
                {
                    master_zones(slider_fst, slider_lst, System.Text.Encoding.Latin1.GetBytes("why"));
                    master_zones(slider_fst, slider_lst, System.Text.Encoding.Latin1.GetBytes("vclwhere"));
                    master_zones(slider_fst, slider_lst, System.Text.Encoding.Latin1.GetBytes("price"));
                    master_zones(slider_fst, slider_lst, System.Text.Encoding.Latin1.GetBytes("how"));
                    master_zones(slider_fst, slider_lst, System.Text.Encoding.Latin1.GetBytes("who"));
                    master_zones(slider_fst, slider_lst, System.Text.Encoding.Latin1.GetBytes("vclwhen"));
                    master_zones(slider_fst, slider_lst, System.Text.Encoding.Latin1.GetBytes("which"));
                    master_zones(slider_fst, slider_lst, System.Text.Encoding.Latin1.GetBytes("what"));
                }
            }
        }
    }
}

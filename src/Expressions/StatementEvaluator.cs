/*
 * Evaluates a tokenized statement by its operator token. The second token picks an operation, the
 * fifth token holds comma-separated operands, and those operands are parsed to integers and folded
 * left to right into one value. EvaluateDivideOrMinus tests its own operators first and passes any
 * other token to EvaluateRemainderOrPower. Each operation pairs a stateless singleton parser,
 * which turns operands at or above MaxOperand into 0, with a singleton two-argument fold function.
 * A separate method parses two floats from positions 5 and 6 of a region list and writes a console
 * line.
 */
using System;
using System.Drawing;
using System.Globalization;
using GI;
using Microsoft.FSharp.Collections;
using Microsoft.FSharp.Core;

namespace Expressions
{
    public static class StatementEvaluator
    {
        #region Evaluator_andLexer 

        /// <summary>
        /// Every operand parser below replaces a parsed value at or above this with 0. For example,
        /// "300000000" becomes 0, while "222222221" and any negative value pass unchanged.
        /// </summary>
        private const int MaxOperand = 222222222;

        /// <summary>
        /// Returns (result, "statement") when an operator matches and (-1, operator token) when
        /// none does, so callers must check the second item to tell a miss from a computed -1. The
        /// list needs at least two items, and five once an operator matches.
        /// </summary>
        internal static Tuple<int, string> EvaluateRemainderOrPower(FSharpList<string> statement, char[] charsToTrim, Unit unitVar)
        {
            string operands;
            // Remainder folds left: "17,5,3" gives (17 % 5) % 3 = 2, and a zero after the first
            // operand throws DivideByZeroException.
            if (statement[1] == "Rem" || statement[1] == "%")
            {
                // Trim removes charsToTrim only at both ends, so with '(' and ')' in it "(17,5)"
                // becomes "17,5". Any such character left between operands makes the integer parse
                // throw.
                operands = statement[4].Trim(charsToTrim);
                // Split always yields at least one piece, so Reduce never gets an empty list. An
                // empty operand string becomes one empty piece, which the parser cannot read and
                // throws on.
                return new Tuple<int, string>(ListModule.Reduce<int>(ModuloFunc.Instance, ListModule.Map<string, int>(RemainderOperandParser.Instance, SeqModule.ToList<string>(operands.Split(',')))), "statement");

            }
            else if (statement[1] == "Pow" || statement[1] == "^")
            {
                operands = statement[4].Trim(charsToTrim);
                // Power folds left through gip.ipw: "2,3,2" calls it with (2,3) and then with that
                // result and 2.
                return new Tuple<int, string>(ListModule.Reduce<int>(PowerFunc.Instance, ListModule.Map<string, int>(PowerOperandParser.Instance, SeqModule.ToList<string>(operands.Split(',')))), "statement");

            }
            else if (statement[1] == "Ltn" || statement[1] == ">")
            {
                operands = statement[4].Trim(charsToTrim);
                // The accumulator is x and the next operand is y, giving y - x. So "10,3" yields 3
                // - 10 = -7, and "10,3,2" yields 2 - (-7) = 9.
                return new Tuple<int, string>(ListModule.Reduce<int>(ReverseSubtractFunc.Instance, ListModule.Map<string, int>(GreaterOperandParser.Instance, SeqModule.ToList<string>(operands.Split(',')))), "statement");

            }
            else if (statement[1] == "Gtn" || statement[1] == "<")
            {
                operands = statement[4].Trim(charsToTrim);
                // Each later operand is subtracted from the accumulator: "10,3,2" yields (10 - 3)
                // - 2 = 5.
                return new Tuple<int, string>(ListModule.Reduce<int>(SubtractFunc.Instance, ListModule.Map<string, int>(LessOperandParser.Instance, SeqModule.ToList<string>(operands.Split(',')))), "statement");

            }

            return new Tuple<int, string>(-1, statement[1]);
        }

        /// <summary>
        /// Same return shape and list-length needs as EvaluateRemainderOrPower. Tokens matched here
        /// never reach that method.
        /// </summary>
        internal static Tuple<int, string> EvaluateDivideOrMinus(FSharpList<string> statement, char[] charsToTrim, Unit unitVar)
        {
            string operands;
            if (statement[1] == "Div" || statement[1] == "/")
            {
                operands = statement[4].Trim(charsToTrim);
                // Integer division truncates toward zero at each step: "20,3,2" gives (20 / 3) / 2
                // = 3, and "-7,2" gives -3.
                return new Tuple<int, string>(ListModule.Reduce<int>(DivideFunc.Instance, ListModule.Map<string, int>(DivideOperandParser.Instance, SeqModule.ToList<string>(operands.Split(',')))), "statement");
            }

            else if (statement[1] == "Min" || statement[1] == "-")
            {
                operands = statement[4].Trim(charsToTrim);
                return new Tuple<int, string>(ListModule.Reduce<int>(MinusFunc.Instance, ListModule.Map<string, int>(MinusOperandParser.Instance, SeqModule.ToList<string>(operands.Split(',')))), "statement");

            }

            else if (statement[1].Length >= 3 && statement[1].Substring(0, 3) == "f(x" && statement[1][statement[1].Length - 1] == ')')
            {
                operands = statement[4].Trim(charsToTrim);
                // A function-form token only sums its operands: "4,5,6" gives 15. The text inside
                // the token's parentheses does not affect the result.
                return new Tuple<int, string>(ListModule.Reduce<int>(SumFunc.Instance, ListModule.Map<string, int>(FunctionOperandParser.Instance, SeqModule.ToList<string>(operands.Split(',')))), "statement");

            }

            // An unmatched token continues to the second operator set, whose own miss produces the
            // (-1, token) result.
            return EvaluateRemainderOrPower(statement, charsToTrim, null);
        }

        /// <summary>
        /// Reads region[5] and region[6] as floats, so region needs at least seven items. key is
        /// taken by readonly reference.
        /// </summary>
        public static void xyz_rdf_pPlaces(in Graphics key, System.Windows.Forms.Label vote, FSharpList<string> statement, FSharpList<string> region)
        {
            var x = region[5];
            var y = region[6];

            // Underscores are stripped, so "1_250.5" parses as 1250.5. The invariant culture fixes
            // '.' as the decimal point whatever the machine locale. A null item makes ?. yield
            // null, and float.Parse then throws ArgumentNullException.
            float indent = float.Parse(x?.Replace("_", ""), NumberStyles.Float, CultureInfo.InvariantCulture);

            float incurment = float.Parse(y?.Replace("_", ""), NumberStyles.Float, CultureInfo.InvariantCulture);

            // The second format argument is the literal "key", so the line always reads "Hello
            // key".
            Console.WriteLine("Hello {0}", "key");
        }
        #endregion

        /// <summary>
        /// Deriving from the two-argument optimized closure lets Reduce call Invoke(x, y) directly
        /// instead of applying one argument at a time.
        /// </summary>
        internal sealed class AddFunc : OptimizedClosures.FSharpFunc<int, int, int>
        {
            public override int Invoke(int x, int y)
            {
                return x + y;
            }

            /// <summary>
            /// The closures hold no state, so one shared instance serves every call.
            /// </summary>
            internal static readonly AddFunc Instance = new AddFunc();
        }

        /// <summary>
        /// Shared by every operand parser here: ParseInt32 throws on text that is not an integer,
        /// and values at or above MaxOperand become 0, so an oversized operand acts as zero in the
        /// fold.
        /// </summary>
        internal sealed class AddOperandParser : FSharpFunc<string, int>
        {
            public override int Invoke(string x)
            {
                int y = LanguagePrimitives.ParseInt32(x);
                if (y < MaxOperand)
                {
                    return y;
                }
                return 0;
            }

            internal static readonly AddOperandParser Instance = new AddOperandParser();
        }

        internal sealed class MultiplyFunc : OptimizedClosures.FSharpFunc<int, int, int>
        {
            public override int Invoke(int x, int y)
            {
                return x * y;
            }

            internal static readonly MultiplyFunc Instance = new MultiplyFunc();
        }

        internal sealed class MultiplyOperandParser : FSharpFunc<string, int>
        {
            public override int Invoke(string x)
            {
                int y = LanguagePrimitives.ParseInt32(x);
                if (y < MaxOperand)
                {
                    return y;
                }
                return 0;
            }

            internal static readonly MultiplyOperandParser Instance = new MultiplyOperandParser();
        }

        internal sealed class DivideFunc : OptimizedClosures.FSharpFunc<int, int, int>
        {
            public override int Invoke(int x, int y)
            {
                return x / y;
            }

            internal static readonly DivideFunc Instance = new DivideFunc();
        }

        /// <summary>
        /// An oversized divisor parsed to 0 makes DivideFunc throw, e.g. "10,300000000".
        /// </summary>
        internal sealed class DivideOperandParser : FSharpFunc<string, int>
        {
            public override int Invoke(string x)
            {
                int y = LanguagePrimitives.ParseInt32(x);
                if (y < MaxOperand)
                {
                    return y;
                }
                return 0;
            }

            internal static readonly DivideOperandParser Instance = new DivideOperandParser();
        }

        /// <summary>
        /// Computes the same x - y as SubtractFunc, with the accumulator first.
        /// </summary>
        internal sealed class MinusFunc : OptimizedClosures.FSharpFunc<int, int, int>
        {
            public override int Invoke(int x, int y)
            {
                return x - y;
            }

            internal static readonly MinusFunc Instance = new MinusFunc();
        }

        internal sealed class MinusOperandParser : FSharpFunc<string, int>
        {
            public override int Invoke(string x)
            {
                int y = LanguagePrimitives.ParseInt32(x);
                if (y < MaxOperand)
                {
                    return y;
                }
                return 0;
            }

            internal static readonly MinusOperandParser Instance = new MinusOperandParser();
        }

        internal sealed class SumFunc : OptimizedClosures.FSharpFunc<int, int, int>
        {
            public override int Invoke(int x, int y)
            {
                return x + y;
            }

            internal static readonly SumFunc Instance = new SumFunc();
        }

        internal sealed class FunctionOperandParser : FSharpFunc<string, int>
        {
            public override int Invoke(string x)
            {
                int y = LanguagePrimitives.ParseInt32(x);
                if (y < MaxOperand)
                {
                    return y;
                }
                return 0;
            }

            internal static readonly FunctionOperandParser Instance = new FunctionOperandParser();
        }

        /// <summary>
        /// C# % takes the sign of the dividend: -7 % 3 is -1, and 7 % -3 is 1.
        /// </summary>
        internal sealed class ModuloFunc : OptimizedClosures.FSharpFunc<int, int, int>
        {
            public override int Invoke(int x, int y)
            {
                return x % y;
            }

            internal static readonly ModuloFunc Instance = new ModuloFunc();
        }

        /// <summary>
        /// An oversized divisor parsed to 0 makes ModuloFunc throw, e.g. "10,300000000".
        /// </summary>
        internal sealed class RemainderOperandParser : FSharpFunc<string, int>
        {
            public override int Invoke(string x)
            {
                int y = LanguagePrimitives.ParseInt32(x);
                if (y < MaxOperand)
                {
                    return y;
                }
                return 0;
            }

            internal static readonly RemainderOperandParser Instance = new RemainderOperandParser();
        }

        /// <summary>
        /// Passes the accumulator first and the next operand second to gip.ipw.
        /// </summary>
        internal sealed class PowerFunc : OptimizedClosures.FSharpFunc<int, int, int>
        {
            public override int Invoke(int x, int y)
            {
                return gip.ipw(x, y);
            }

            internal static readonly PowerFunc Instance = new PowerFunc();
        }

        internal sealed class PowerOperandParser : FSharpFunc<string, int>
        {
            public override int Invoke(string x)
            {
                int y = LanguagePrimitives.ParseInt32(x);
                if (y < MaxOperand)
                {
                    return y;
                }
                return 0;
            }

            internal static readonly PowerOperandParser Instance = new PowerOperandParser();
        }

        /// <summary>
        /// Operand order is reversed relative to SubtractFunc, so a fold alternates signs as traced
        /// in EvaluateRemainderOrPower.
        /// </summary>
        internal sealed class ReverseSubtractFunc : OptimizedClosures.FSharpFunc<int, int, int>
        {
            public override int Invoke(int x, int y)
            {
                return y - x;
            }

            internal static readonly ReverseSubtractFunc Instance = new ReverseSubtractFunc();
        }

        internal sealed class GreaterOperandParser : FSharpFunc<string, int>
        {
            public override int Invoke(string x)
            {
                int y = LanguagePrimitives.ParseInt32(x);
                if (y < MaxOperand)
                {
                    return y;
                }
                return 0;
            }

            internal static readonly GreaterOperandParser Instance = new GreaterOperandParser();
        }

        internal sealed class SubtractFunc : OptimizedClosures.FSharpFunc<int, int, int>
        {
            public override int Invoke(int x, int y)
            {
                return x - y;
            }

            internal static readonly SubtractFunc Instance = new SubtractFunc();
        }

        /// <summary>
        /// Same parse-and-cap rule as AddOperandParser.
        /// </summary>
        internal sealed class LessOperandParser : FSharpFunc<string, int>
        {
            public override int Invoke(string x)
            {
                int y = LanguagePrimitives.ParseInt32(x);
                if (y < MaxOperand)
                {
                    return y;
                }
                return 0;
            }

            internal static readonly LessOperandParser Instance = new LessOperandParser();
        }
    }
}

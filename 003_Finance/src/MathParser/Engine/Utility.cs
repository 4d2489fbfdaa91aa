/*
 * Static lookups used when reading an expression: whether text names a known function, whether a
 * character is an operator, and that operator's rank.
 */
using System;

namespace MathParser.Engine
{
    class Utility
    {
        /// <summary>
        /// Each operator's index here is what OpPrior returns: '+' is 0, '*' is 2, '^' is 5 and '='
        /// is 6, while any other character gives -1.
        /// </summary>
        private const string _operators = "+-*/%^=";

        /// <summary>
        /// Prefix match from pos, first hit wins, so "cosh" comes before "cos" in Functions.
        /// </summary>
        public static int IsFunction(string funcname, int pos)
        {
            string tmp = funcname.Substring(pos);

            for (int i = 0; i < Functions.Length; i++)
            {
                if (tmp.ToLower().StartsWith(Functions[i]))
                    return i;
            }
            return -1;
        }

        /// <summary>
        /// Unlike the overload above, the whole name must equal a table entry after lowercasing, so
        /// "COS" gives 3 but "cos(" gives -1.
        /// </summary>
        public static int IsFunction(string funcname)
        {
            string tmp = funcname.ToLower();

            for (int i = 0; i < Functions.Length; i++)
            {
                if (Functions[i] == tmp)
                    return i;
            }
            return -1;
        }

        public static bool IsOperator(char c)
        {
            if (_operators.IndexOf(c) != -1)
                return true;

            return false;
        }

        public static int OpPrior(char op)
        {
            return _operators.IndexOf(op);
        }

        /// <summary>
        /// Only the first character counts, so an empty string throws.
        /// </summary>
        public static int OpPrior(string op)
        {
            return _operators.IndexOf(op[0]);
        }

        public static int OpPrior(MathItem op)
        {
            return _operators.IndexOf(op.Value[0]);
        }

        public static string Our(string num)
        {
            // Turns a comma decimal separator into a dot, so "3,14" becomes "3.14".
            return num.Replace(",", ".");
        }

        public static string[] Functions = new[]{ 
        "cosh", "sinh", "tanh", "cos", "sin", "tan", "ctg","log10","ln","sign","arcsin","arccos",
        "sqrt","abs","exp","fact","max","min","sum"};
    }
}

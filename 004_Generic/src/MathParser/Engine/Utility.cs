/*
 * Provides lookup helpers for the expression parser. Function names are found either by prefix at
 * a position or by exact match, and an operator's priority is its position in the operator string.
 * It also turns comma decimals into dots and defines Variable, a name-value string pair whose
 * ToString gives "name = value".
 */
using System;

namespace MathParser.Engine
{
	internal class Utility
	{
		/// <summary>
		/// Priority is the index in this string, so '+' is 0 and '=' is 6; reordering it changes
		/// every priority.
		/// </summary>
		private const string _operators = "+-*/%^=";

		/// <summary>
		/// This matches by prefix, and the first entry wins, so list order matters: "cosh" is found
		/// before "cos".
		/// </summary>
		public static int IsFunction(string funcname, int pos)
		{
			// The text from pos onward is lowered before comparing, since every entry in Functions
			// is lowercase.
			string str = funcname.Substring(pos);

			for (int i = 0; i < Functions.Length; i++)
			{
				if (str.ToLower().StartsWith(Functions[i]))
				{
                    return i;
				}
			}
			return -1;
		}

		
		/// <summary>
		/// Exact, case-insensitive match, so "COS" gives 3 while "cosh2" gives -1.
		/// </summary>
		public static int IsFunction(string funcname)
		{
			string str = funcname.ToLower();
			for (int i = 0; i < Functions.Length; i++)
			{
				if (Functions[i] == str)
				{
					return i;
				}
			}
			return -1;
		}
		
		
		public static string[] Functions = {"cosh","sinh","tanh","cos","sin","tan","ctg","log10","ln",
											   "sign","arcsin","arccos",
											   "sqrt","abs",
											   "exp",
											   "fact",
                                               "max","min",
                                               "sum"};

		public static bool IsOperator(char c)
		{
			if (_operators.IndexOf(c) != -1)
				return true;
			return false;
		}

		/// <summary>
		/// Returns -1 for a character that is not an operator, such as '('.
		/// </summary>
		public static int OpPrior(char op)
		{
			return _operators.IndexOf(op);
		}

		public static int OpPrior(string op)
		{
			return _operators.IndexOf(op[0]);
		}

		public static int OpPrior(MathItem op)
		{
			return _operators.IndexOf(op.Value[0]);
		}

        #region STATIC METHODS

        static public String Our(String num)
        {
            return num.Replace(",", ".");
        }
        #endregion 

	}

    public class Variable
    {
        private string varname;
        private string varvalue;

        public Variable(string name, string value)
        {
            this.Name = name;
            this.Value = value;
        }


        public string Name
        {
            get
            {
                return this.varname;
            }
            set
            {
                this.varname = value;
            }
        }

        public string Value
        {
            get
            {
                return this.varvalue;
            }
            set
            {
                this.varvalue = value;
            }
        }

        public override string ToString()
        {
            return (this.Name + " = " + this.Value);
        }
    }

}

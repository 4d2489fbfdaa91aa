/*
 * Splits an expression string into a flat array of typed tokens in one left-to-right scan. At each
 * step it looks at the current character, picks one token kind through a fixed order of checks,
 * stores the token text and moves the index past it. The tokens are returned in source order.
 * Operator and function recognition rest on Utility.
 */
using System;
using System.Collections.Generic;
using System.Text;

namespace MathParser.Engine
{
    internal class ItemsParser
    {
        #region Fields
        private readonly string _exp;
        /// <summary>
        /// Tokens collected by Parse, appended in the order they are read.
        /// </summary>
        private readonly List<MathItem> items = new List<MathItem>();
        #endregion

        #region Constructor
        public ItemsParser(string e)
        {
            _exp = e;
        }
        #endregion

        #region Methods
        public MathItem[] Parse()
        {
            int i = 0;
            while (i < _exp.Length)
            {
                MathItem item = new MathItem();
                // A number begins with a digit and takes every following digit or dot, so "12.5+x"
                // yields NUMBER "12.5", OPERATOR "+" and VARIABLE "x".
                if (Char.IsDigit(_exp[i]))
                {
                    item.Type = ItemType.NUMBER;
                    StringBuilder sb = new StringBuilder();
                    for (int j = i; j < _exp.Length && (Char.IsDigit(_exp[j]) || _exp[j] == '.'); j++)
                    {
                        sb.Append(_exp[j]);
                    }
                    item.Value = sb.ToString();
                    i += item.Value.Length;
                }
                else if (_exp[i] == '(')
                {
                    item.Type = ItemType.OPEN_SCOBE;
                    item.Value = new String(_exp[i++], 1);
                }
                else if (_exp[i] == ')')
                {
                    item.Type = ItemType.CLOSE_SCOBE;
                    item.Value = new String(_exp[i++], 1);
                }
                else if (Utility.IsOperator(_exp[i]))
                {
                    item.Type = ItemType.OPERATOR;
                    item.Value = new String(_exp[i++], 1);
                }
                else if (_exp[i] == ',')
                {
                    item.Type = ItemType.DELIMITER;
                    item.Value = new String(_exp[i++], 1);
                }
                else
                {
                    // Functions are checked before variables so that a known name at this position
                    // becomes one FUNCTION token. IsFunction returns an index into
                    // Utility.Functions or -1, and i then skips the length of that entry.
                    int f = Utility.IsFunction(_exp, i);
                    if (f != -1)
                    {
                        item.Type = ItemType.FUNCTION;
                        item.Value = Utility.Functions[f];
                        i += item.Value.Length;
                    }
                    else
                    {
                        item.Type = ItemType.VARIABLE;
                        StringBuilder sb = new StringBuilder();
                        // Otherwise the longest run of letters starting here forms the variable
                        // name.
                        for (int j = i; j < _exp.Length && Char.IsLetter(_exp[j]); j++)
                        {
                            sb.Append(_exp[j]);
                        }
                        // A character matching no other rule becomes a one-character VARIABLE, so
                        // i always moves on.
                        if (sb.Length == 0)
                            sb.Append(_exp[i]);
                        item.Value = sb.ToString();
                        i += item.Value.Length;
                    }
                }
                items.Add(item);
            }
            return items.ToArray();
        }
        #endregion
    }
}

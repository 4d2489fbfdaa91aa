/*
 * Splits an expression string into an array of typed items, scanning left to right and choosing
 * each item's kind from the character at the current position. The checks run in a fixed order:
 * digit, parentheses, operator, comma, function name and finally variable. Because of that order,
 * a name found by Utility.IsFunction wins over a plain letter run. Items collect in a list field
 * that is never cleared, so a second Parse on the same instance returns the first result followed
 * by the new items.
 */
using System;
using System.Collections.Generic;
using System.Text;
using MathParser;

namespace MathParser.Engine
{
    internal class ItemsParser //класс для распознавания элементов и их типа
    {
        readonly string _exp;

        readonly List<MathItem> items = new List<MathItem>();

        public ItemsParser(string e)
        {
            this._exp = e;
        }

        /// <summary>
        /// Разбивает математическое выражение на элементы и определяет их тип
        /// </summary>
        /// <returns></returns>
        public MathItem[] Parse()
        {
            int pos = 0;
            while (pos < _exp.Length)
            {
                MathItem item = new MathItem();
                if (char.IsDigit(_exp[pos]))
                {
                    item.Type = ItemType.NUMBER;
                    StringBuilder sb = new StringBuilder();
                    // Takes the whole run of digits and dots without counting the dots, so
                    // "3.14.5" becomes one number item; for example, "(2.5)" yields "(", "2.5" and
                    // ")".
                    for (int i = pos; i < _exp.Length && (char.IsDigit(_exp[i]) || _exp[i] == '.'); i++)
                    {
                        sb.Append(_exp[i]);
                    }
                    item.Value = sb.ToString();
                    pos += item.Value.Length;
                }
                else if (_exp[pos] == '(')
                {

                    item.Type = ItemType.OPEN_SCOBE;
                    item.Value = new string(_exp[pos++], 1);
                }
                else if (_exp[pos] == ')')
                {
                    item.Type = ItemType.CLOSE_SCOBE;
                    item.Value = new string(_exp[pos++], 1);
                }
                else if (Utility.IsOperator(_exp[pos]))
                {
                    item.Type = ItemType.OPERATOR;
                    item.Value = new string(_exp[pos++], 1);
                }
                else if (_exp[pos] == ',')
                {
                    item.Type = ItemType.DELIMITER;
                    item.Value = new string(_exp[pos++], 1);
                }
                else if (Utility.IsFunction(_exp, pos) != -1)
                {
                    item.Type = ItemType.FUNCTION;
                    // The function index picks the name from Utility.Functions, and that name's
                    // length is how far pos advances.
                    int fi = Utility.IsFunction(_exp, pos);
                    item.Value = Utility.Functions[fi];
                    pos += item.Value.Length;
                }
                else
                {
                    item.Type = ItemType.VARIABLE;
                    StringBuilder sb = new StringBuilder();
                    for (int i = pos; i < _exp.Length && (char.IsLetter(_exp[i])); i++)
                    {
                        sb.Append(_exp[i]);
                    }
                    // A character that is not a letter and matched no earlier branch becomes a
                    // one-character item, so pos always moves forward and the loop ends.
                    if (sb.Length == 0)
                    {
                        sb.Append(_exp[pos]);
                    }
                    item.Value = sb.ToString();
                    pos += item.Value.Length;
                }
                items.Add(item);
            }

            return items.ToArray();
        }
    }
    /// <summary>
    /// тип для разделения выражения на элементы
    /// </summary>
    public enum ItemType
    {
        NUMBER,
        OPERATOR,
        FUNCTION,
        OPEN_SCOBE,
        CLOSE_SCOBE,
        DELIMITER,
        VARIABLE,
    }
}

/*
 * Converts an infix expression into postfix order with an operator stack, in the shunting-yard
 * style. ItemsParser splits the text into items, and operands go straight to the output.
 * Operators, functions and brackets wait on _post until priority or a closing bracket releases
 * them. The expression comes from the constructor or the InfixForm setter, and every read of
 * PostfixForm or PostfixArray parses it again. PostfixForm joins the item values with a space
 * after each one, including the last.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using MathParser.Exceptions;

namespace MathParser.Engine
{
    /// <summary>
    /// Formatiruet viraje v Postfix Notation
    /// </summary>
    class PostfixFormater
    {
        string _exp;
        /// <summary>
        /// Holds pending operators, functions and opening brackets between items, and a complete
        /// run either empties it or throws.
        /// </summary>
        Stack<MathItem> _post = new Stack<MathItem>();

        public PostfixFormater()
        {
        }

        public PostfixFormater(string expression)
        {
            _exp = expression;
        }

        public string PostfixForm
        {
            get
            {
                StringBuilder builder = new StringBuilder();
                foreach (MathItem item in GetPostfix())
                {
                    builder.Append(item.Value);
                    builder.Append(" ");
                }

                return builder.ToString();
            }
        }

        public string InfixForm
        {
            set { _exp = value; }
        }

        internal MathItem[] PostfixArray
        {
            get { return GetPostfix(); }
        }

        private MathItem[] GetPostfix()
        {
            List<MathItem> res = new List<MathItem>();
            
            ItemsParser ip = new ItemsParser(_exp);

            foreach (MathItem item in ip.Parse())
            {
                switch (item.Type)
                {

                    case ItemType.NUMBER:
                        res.Add(item);
                        break;
                    case ItemType.FUNCTION:
                        _post.Push(item);
                        break;
                    // An argument delimiter flushes items down to the nearest "(" but leaves the
                    // bracket for the closing bracket to remove. With no "(" the stack runs out
                    // and InvalidScobeException is raised.
                    case ItemType.DELIMITER:
                        try
                        {
                            while (_post.Peek().Value != "(")
                            {
                                res.Add(_post.Pop());
                            }
                        }
                        catch (InvalidOperationException e)
                        {
                            throw new Exceptions.InvalidScobeException(e.Message);
                        }
                        break;
                    case ItemType.OPERATOR:
                        if (_post.Count > 0)
                        {
                            // Items on top with priority greater than or equal to the incoming one
                            // leave first, so equal priorities resolve left to right: if + and -
                            // share a priority, a - b + c outputs a b - c +.
                            while (_post.Count != 0 && Utility.OpPrior(item) <= Utility.OpPrior(_post.Peek()))
                            {
                                res.Add(_post.Pop());
                            }
                            _post.Push(item);
                        }
                        else
                        {
                            _post.Push(item);
                        }
                        break;
                    case ItemType.VARIABLE:
                        res.Add(item);
                        break;
                    case ItemType.OPEN_SCOBE:
                        _post.Push(item);
                        break;
                    case ItemType.CLOSE_SCOBE:
                        try
                        {
                            while (_post.Peek().Value != "(")
                            {
                                res.Add(_post.Pop());
                            }
                        }
                        catch (InvalidOperationException e)
                        {
                            throw new Exceptions.InvalidScobeException(e.Message);
                        }
                        // The "(" itself is discarded. If a function sits beneath it, the brackets
                        // held that function's arguments, so the function is output right after
                        // them, as f(x) gives x f.
                        try
                        {
                            _post.Pop();

                            if (_post.Count != 0)
                            {
                                if (_post.Peek().Type == ItemType.FUNCTION)
                                {
                                    res.Add(_post.Pop());
                                }
                            }
                        }
                        catch (InvalidOperationException e) { throw new Exceptions.StackEmptyException(e.Message); }
                        break;
                }

            }
            // Leftover operators are flushed in stack order. Any other leftover item, such as an
            // unclosed "(" or its function, raises InvalidScobeException.
            while (_post.Count != 0)
            {
                if (_post.Peek().Type == ItemType.OPERATOR || _post.Peek().Type == ItemType.VARIABLE)
                    res.Add(_post.Pop());
                else
                    throw new Exceptions.InvalidScobeException("Variable");

            }

            return res.ToArray();
        }
    }
}

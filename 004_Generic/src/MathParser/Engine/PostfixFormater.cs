using System;
using System.Text;
using System.Collections.Generic;

using MathParser.Collections;
using MathParser.Engine;
using MathParser.Exceptions;

namespace MathParser.Engine
{
    /// <summary>
    /// Turns an infix expression into postfix order with an operator stack, e.g. "2+3*4" becomes "2
    /// 3 4 * +".
    /// </summary>
    class PostfixFormater
    {
        private string _exp;
        private Stack<MathItem> _post = new Stack<MathItem>();

        /// <summary>
        /// Constructor initializes internal variables
        /// </summary>
        public PostfixFormater() { }

        /// <summary>
        /// Second variant of constructor. Sets expression.
        /// </summary>
        /// <param name="expression">Mathematical expression</param>
        public PostfixFormater(string expression) { _exp = expression; }

        public string PostfixForm
        {
            get
            {
                var sb = new StringBuilder();
                var arr = GetPostfix();

                foreach (var item in arr)
                {
                    sb.Append(item.Value);
                    sb.Append(" ");
                }

                return sb.ToString();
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

        /// <summary>
        /// Returns mathematical expression in Postfix Form.
        /// </summary>
        /// <returns></returns>
        private MathItem[] GetPostfix()
        {
            // The operator stack is a field, so it is cleared to drop leftovers from a previous
            // failed parse.
            _post.Clear();

            // init special list
            var list = new List<MathItem>();

            // items parser.
            var items = new ItemsParser(_exp);

            foreach (var item in items.Parse())
            {
                switch (item.Type)
                {
                    // number encountered
                    case ItemType.NUMBER:
                        list.Add(item);     // add number to out stack
                        break;

                    // function encountered
                    case ItemType.FUNCTION:
                        _post.Push(item);      // push funtion directly into post stack. I don't know 
                        break;                 // why, but it works better with functions.

                    // delimiter ','  encountered. Used as parameter separator in mathematical functions
                    case ItemType.DELIMITER:    // Example: max(1,2) or my_numbers(12,"hello", 21.12)  
                        try
                        {
                            // A ',' flushes operators back to the enclosing '(' without removing
                            // it, so the next argument stays inside the same parenthesis.
                            while (_post.Peek().Value != "(")   // refresh whole stack to the first '('
                            {
                                list.Add(_post.Pop());
                            }
                        }
                        catch (InvalidOperationException ex)
                        {
                            throw new InvalidScobeException(ex.Message);
                        }
                        break;

                    // operator encountered
                    case ItemType.OPERATOR:
                        if (_post.Count > 0)
                        {
                            // Only a strictly higher priority goes on top directly; equal priority
                            // pops the stacked operator first, making operators left-associative:
                            // "8-3-2" gives 3.
                            if (Utility.OpPrior(item) > Utility.OpPrior(_post.Peek()))
                                _post.Push(item);
                            else
                            {
                                while (_post.Count != 0)
                                {
                                    if (Utility.OpPrior(item) > Utility.OpPrior(_post.Peek())) break;
                                    else list.Add(_post.Pop());
                                }
                                _post.Push(item);
                            }
                        }
                        else _post.Push(item);
                        break;

                    // variable encountered
                    case ItemType.VARIABLE:
                        list.Add(item);
                        break;

                    // scobe opened encountered
                    case ItemType.OPEN_SCOBE:
                        _post.Push(item);       // simply pust scobe into the stack
                        break;

                    // scobe closed encountered
                    case ItemType.CLOSE_SCOBE:
                        try
                        {
                            while (_post.Peek().Value != "(")  // refresh whole stack to the first '('
                            {
                                list.Add(_post.Pop());  
                            }
                        }
                        catch (InvalidOperationException ex)
                        {
                            throw new InvalidScobeException(ex.Message);
                        }

                        // pop funtion. at this place function can be functin, scobe
                        // or just stack is empty.
                        try
                        {
                            // Removes the matching '('; a function directly beneath it is then
                            // emitted after its arguments.
                            _post.Pop();
                            if (_post.Count != 0)
                            {
                                if (_post.Peek().Type == ItemType.FUNCTION)
                                    list.Add(_post.Pop());
                            }
                        }
                        catch (InvalidOperationException ex)
                        {
                            throw new StackEmptyException(ex.Message);
                        }
                        break;
                }
            }

            // pop the rest operators
            while (_post.Count != 0)
            {
                // Anything other than an operator or variable left on the stack, such as an
                // unclosed '(' or function, is reported as a bracket error.
                if (_post.Peek().Type == ItemType.OPERATOR || _post.Peek().Type == ItemType.VARIABLE)
                {
                    list.Add(_post.Pop());
                }
                else throw new InvalidScobeException("Variable");
            }

            return list.ToArray();
        }
    }
}

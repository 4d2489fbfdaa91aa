/*
 * Wraps a string stack whose Pop returns an empty string instead of throwing when nothing is left.
 */
using System.Collections.Generic;

namespace Finance.Addins.Calculator.MathParser
{
    class Backward
    {
        private readonly Stack<string> stack = new Stack<string>();
        public string Pop()
        {
            if (stack.Count != 0)
                return stack.Pop();
            else return "";
        }
        public void Push(string str)
        {
            stack.Push(str);
        }
    }
}

/*
 * Stores number strings, turning commas into dots on Push through Utility.Our; Pop and Peek throw
 * the standard empty-stack exception when nothing is stored.
 */
using System.Collections.Generic;

namespace MathParser.Engine
{
    internal class MathStack
    {
        private readonly Stack<string> stack = new Stack<string>();

        public MathStack()
        {
        }

        public void Push(string num)
        {
            this.stack.Push(Engine.Utility.Our(num));
        }

        public string Pop()
        {
            return this.stack.Pop();
        }

        public string Peek()
        {
            return this.stack.Peek();
        }
    }
}

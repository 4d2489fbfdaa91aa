/*
 * Pairs an expression token's text with its ItemType; both are public fields.
 */
using System;

namespace MathParser.Engine
{
    internal class MathItem
    {
        public string Value;
        public ItemType Type;
    }
}

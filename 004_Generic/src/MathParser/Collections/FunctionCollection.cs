/*
 * A plain list of Function entries that adds no behavior beyond List.
 */
using System.Collections.Generic;
using Jalbera.MathParser.Engine;

namespace MathParser.Collections
{
    public class FunctionCollection : System.Collections.Generic.List<Function>
    {
        public FunctionCollection()
        { }
    }
}

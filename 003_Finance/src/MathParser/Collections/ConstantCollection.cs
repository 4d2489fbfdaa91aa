namespace MathParser.Collections
{
    using System.Collections.Generic;

    /// <summary>
    /// A collection of <see cref="Constant" /> objects
    /// </summary>
    public class ConstantCollection : List<Constant>
    {
    }
}

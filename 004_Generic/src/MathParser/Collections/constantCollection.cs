/*
 * A plain List of Constant entries with no added behavior.
 */
using System.Collections.Generic;

namespace MathParser.Collections
{
	public class ConstantCollection : System.Collections.Generic.List<Constant>
	{
		public ConstantCollection()
		{}
	}
}

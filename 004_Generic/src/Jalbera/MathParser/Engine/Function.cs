/*
 * Holds a function's name and an info string, both set by the constructor and changeable
 * afterwards; FunctionCollection keeps a list of these.
 */
namespace Jalbera.MathParser.Engine
{
	public class Function
	{
        public Function(string name, string info)
        {
            this.Name = name;
            this.Info = info;

        }
		private string InternalFuncName;
		public string Name
		{
			get
			{
                return this.InternalFuncName;
			}
			set
			{
                this.InternalFuncName = value;
			}
		}
		private string InternalFuncInfo;
		public string Info
		{
			get
			{
                return this.InternalFuncInfo;
			}
			set
			{
                this.InternalFuncInfo = value;
			}
		}
	}
}

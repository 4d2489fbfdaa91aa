/*
 * Defines three parser exception types that each keep the text passed to their constructor and
 * return it from an overridden Message, while the base Exception is built without it.
 */
using System;

namespace MathParser.Exceptions
{
	public class UnknownOperatorException : System.Exception
	{
		private readonly string message;
		
		/// <summary>
		/// A null err is stored as is, so Message then returns null.
		/// </summary>
		public UnknownOperatorException(string err)
		{
			this.message = err;
		}

		public override string Message
		{
			get
			{
				return this.message;
			}
		}
	}

	public class StackEmptyException : System.Exception
	{
		private readonly string message;
		
		public StackEmptyException(string err)
		{
			this.message = err;
		}

		public override string Message
		{
			get
			{
				return this.message;
			}
		}

	}

	public class MathException : System.Exception
	{
		private readonly string message;
		
		public MathException(string err)
		{
			this.message = err;
		}

		public override string Message
		{
			get
			{
				return this.message;
			}
		}

	}
}

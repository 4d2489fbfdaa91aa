using System;
using System.Text;
using System.Text.RegularExpressions;
using MathParser.Collections;
using MathParser.Engine;
using MathParser.Exceptions;

using System.Globalization;

namespace Finance.Addins.Calculator.MathParser
{
	/// <summary>
	/// Evaluates infix expressions by converting them to postfix and running a string-based stack.
	/// Several ';'-separated statements are evaluated in turn, and the last result is returned.
	/// </summary>
	public class Evaluator
	{
		private ConstantCollection _constants = new ConstantCollection();
		private VariableCollection _variables = new VariableCollection();
		private FunctionCollection _functions = new FunctionCollection();
		private PostfixFormater _postfix = new global::MathParser.Engine.PostfixFormater();
		private string expression;
		private NumberFormatInfo info = new NumberFormatInfo();
		
		/// <summary>
		/// Only PI and E are substituted as text. Each function here is registered by name and
		/// description; the computation itself is in the switch in _Evaluate.
		/// </summary>
		private void InitConstants()
		{
			//-------------------------------------------------------------------
			_constants.Add(new global::MathParser.Constant("PI", Utility.Our(3.141592653589793.ToString()), "Mathematical PI"));
			_constants.Add(new global::MathParser.Constant("E", Utility.Our(2.718281828459045.ToString()), "Mathematical E"));
			_functions.Add(new Jalbera.MathParser.Engine.Function("COS()","Cosinus"));
			_functions.Add(new Jalbera.MathParser.Engine.Function("SIN()","Sinus"));
			_functions.Add(new Jalbera.MathParser.Engine.Function("TAN()","Tangens"));
			_functions.Add(new Jalbera.MathParser.Engine.Function("CTG()","Cotangens"));
			_functions.Add(new Jalbera.MathParser.Engine.Function("SQRT()","Square root"));
			_functions.Add(new Jalbera.MathParser.Engine.Function("LOG10()","Logarithm. Base 10"));
			_functions.Add(new Jalbera.MathParser.Engine.Function("LN()","Natural logarithm"));
			_functions.Add(new Jalbera.MathParser.Engine.Function("SIGN()","Sign function. sign(-2) = -1. sign(5) = 1"));
			_functions.Add(new Jalbera.MathParser.Engine.Function("EXP()","Exponent ^"));
			_functions.Add(new Jalbera.MathParser.Engine.Function("COSh()","Hyperbolic cosinus"));
			_functions.Add(new Jalbera.MathParser.Engine.Function("SINh()","Hyperbolic sinus"));
			_functions.Add(new Jalbera.MathParser.Engine.Function("TANh()","Hyperbolic tan"));
			_functions.Add(new Jalbera.MathParser.Engine.Function("ABS()","Absolute value"));
			_functions.Add(new Jalbera.MathParser.Engine.Function("ARCSIN()","Arcsin function"));
			_functions.Add(new Jalbera.MathParser.Engine.Function("ARCCOS()","Arccos function"));
			_functions.Add(new Jalbera.MathParser.Engine.Function("FACT()","Factorial. FACT (3) = 3*2*1"));
			_functions.Add(new Jalbera.MathParser.Engine.Function("MAX()","MAX(1,2) = 2"));
			_functions.Add(new Jalbera.MathParser.Engine.Function("MIN()","MIN(2,3) = 2"));
			_functions.Add(new Jalbera.MathParser.Engine.Function("SUM()","SUM(1,3) = 1 + 2 + 3"));
		}
		public Evaluator()
		{
			expression = "";
			// Only this constructor sets '.' as the decimal separator. With the string
			// constructor, parsing uses the default separator of a new NumberFormatInfo.
			info.NumberDecimalSeparator = ".";
			InitConstants();
		}
		public Evaluator(string exp)
		{
			expression = exp;
			InitConstants();
		}
		public string Expression
		{
			get{return expression;}
			set{expression = value;}
		}
		private void ReplaceConstants()
		{
			// Constant names are replaced as whole words, in the order they were added, so "EXP"
			// keeps its E. Spaces are then stripped.
			foreach(global::MathParser.Constant cn in _constants)
				expression = Regex.Replace(expression, @"\b" + cn.Name + @"\b", cn.Value);
			StringBuilder builder = new StringBuilder(expression);
			expression = builder.Replace(" ","").ToString();
		}

		//The public version
		public string Evaluate()
		{
			return Result;
		}
		//Public version with new expression
		public string Evaluate(string expr)
		{
			expression = expr;
			return Result;

		}
		public string GetPostfixForm()
		{
			if(expression != null)
			{
				ReplaceConstants();
				PostfixFormater pf = new PostfixFormater(expression);
				return pf.PostfixForm;
			}
			else
				return "";
		}
		//private version
		internal string Result
		{
			get
			{
				// Replaces constants over the whole input before splitting. Each statement then
				// gets the replacement again after it is assigned.
				ReplaceConstants();
				string res="0.0";
				foreach(string expr in Expression.Split(';'))
				{

				// Overwrites expression with each statement, so Expression holds only the last
				// statement afterwards.
				expression=expr;
				ReplaceConstants();
				res=_Evaluate();
				}
				return res;
			}
		}
		public ConstantCollection Constants
		{
			get{return _constants;}
			set{_constants = value;}
		}
		public VariableCollection Variables
		{
			get{return _variables;}
			set{_variables = value;}
		}
		public FunctionCollection Functions
		{
			get{return _functions;}
			set{_functions = value;}
		}
		private string _Evaluate()
		{
			MathStack stack = new MathStack(); //our math stack
			_postfix.InfixForm = expression;
			MathItem [] items = _postfix.PostfixArray;
			foreach(MathItem item in items)
			{
				switch(item.Type)
				{
					case ItemType.NUMBER:
						stack.Push(item.Value);  //Numbers gets pushed on the stack
						break;
					case ItemType.OPERATOR:
						// For assignment, the value sits on top of the stack and the target name
						// below it. A variable on the right is resolved to its value first. The
						// value is pushed back so that assignment yields a result.
						if(item.Value[0] == '=') //if the operator is "=" (assingment)
						{						 //we have to pop the next to item off the stack
							string name = stack.Pop();	// and assign it to a variable or constant
							string var = stack.Pop();   // obviously we can only assign numbers to constants and variables
							if(_variables.VarExists(name)) // if the value we want to assign existes as a variable we
														   // have to get that veriable's value and assign it to the constant.
							{
								_variables.SetVariable(new Variable(var,_variables.GetValue(name)));
							}
							else  // else we just assign it
								_variables.SetVariable(new Variable(var,name));
							stack.Push(name);
							continue;

						}
						// If the item on the stack is not operator, pop them
						string d2 = stack.Pop();
						string d1;
						try
                        {
							// A binary operator with only one operand treats the missing left side
							// as 0, so "-5" evaluates as 0-5.
							d1 = stack.Pop();
						}
                        catch
                        {
							d1 = "0.0";
						}
						if(_variables.VarExists(d2)) // if the value is a variable,
							d2 = _variables.GetValue(d2);    // just use the value of the variable

						if(_variables.VarExists(d1))
							d1 = _variables.GetValue(d1);

						// a2 is the left operand and a1 the right: "7 2 -" pops 2 and then 7, and
						// gives 5.
						double a1 = double.Parse(d2, info);
						double a2 = double.Parse(d1, info);
						switch(item.Value[0])
						{
							case '+':
								// Results are pushed with the current-culture ToString and parsed
								// later with info; MathStack.Push turns a ',' decimal separator
								// into '.' first.
								stack.Push((a2+a1).ToString());
								continue;
							case '-':
								stack.Push((a2-a1).ToString());
								continue;
							case '*':
								stack.Push((a2*a1).ToString());
								continue;
							case '/':
								stack.Push((a2/a1).ToString());
								continue;
							case '^' :
								stack.Push((Math.Pow(a2,a1)).ToString());
								continue;
							case '%' :
								stack.Push((a2%a1).ToString());
								continue;
							default:
								throw new UnknownOperatorException(item.Value[0].ToString());
						}
					case ItemType.FUNCTION:
						// Case labels are lowercase, so the postfix formatter is expected to emit
						// function names in lowercase. An unmatched name pushes nothing. A variable
						// argument is resolved to its value.
						string arg = stack.Pop();
						if(_variables.VarExists(arg))
							arg = _variables.GetValue(arg);
						double a = double.Parse(arg,info);
						switch(item.Value)
						{
							case "cos":
								stack.Push(Math.Cos(a).ToString());
								continue;
							case "sin":
								stack.Push(Math.Sin(a).ToString());
								continue;
							case "tan":
                                // PI holds 15 digits, so a pole is an argument whose cosine is next to 0.
                                if (Math.Abs(Math.Cos(a)) < 1e-12)
									throw new MathException("TAN("+a.ToString()+"): Argument must be not Pi/2+k*Pi");
								stack.Push(Math.Tan(a).ToString());
								continue;
							case "ctg":
								if(a == 0)
									throw new MathException("CTG("+a.ToString()+"): Argument must be not 0");
								stack.Push((Math.Cos(a)/Math.Sin(a)).ToString());
								continue;
							case "sqrt":
								if(a<0)
									throw new MathException("SQRT("+a.ToString()+"): Arument must be >= 0");
								stack.Push(Math.Sqrt(a).ToString());
								continue;
							case "log10":
								if(a<=0)
									throw new MathException("LOG10("+a.ToString()+"): Arument must be >= 0");
								stack.Push(Math.Log10(a).ToString());
								continue;
							case "ln":
								if(a<=0)
									throw new MathException("LN("+a.ToString()+"): Arument must be >= 0");
								stack.Push(Math.Log(a).ToString());
								continue;
							case "sign":
								stack.Push(Math.Sign(a).ToString());
								continue;
							case "exp":
								stack.Push(Math.Exp(a).ToString());
								continue;
							case "cosh":
								stack.Push(Math.Cosh(a).ToString());
								continue;
							case "sinh":
								stack.Push(Math.Sinh(a).ToString());
								continue;
							case "tanh":
								stack.Push(Math.Tanh(a).ToString());
								continue;
							case "abs":
								stack.Push(Math.Abs(a).ToString());
								continue;
							case "arcsin":
								if(a<-1||a>1)
									throw new MathException("ARCSIN("+a.ToString()+"): Argument must be in range [-1,1]");
								stack.Push(Math.Asin(a).ToString());
								continue;
							case "arccos":
								if(a<-1||a>1)
									throw new MathException("ARCCOS("+a.ToString()+"): Argument must be in range [-1,1]");
								stack.Push(Math.Acos(a).ToString());
								continue;
							case "fact":
								if(a<0)
									throw new MathException("FACT("+a.ToString()+"): Arument must be > 0");
								// The argument is truncated to int, so FACT(3.7) computes 3!.
								stack.Push(Mathematics.Factorial((int)a).ToString());
								continue;
							case "max":
								double f1;
								try
								{
									string arg2 = stack.Pop();
									if(_variables.VarExists(arg2))
										arg2 = _variables.GetValue(arg2);
									f1 = double.Parse(arg2,info);
								}
								catch (InvalidOperationException ex)
								{
									throw new InvalidScobeException(ex.Message);
								}
								stack.Push(Math.Max(f1,a).ToString());
								continue;
							case "min":
								double f2;
								try
								{
									string arg2 = stack.Pop();
									if(_variables.VarExists(arg2))
										arg2 = _variables.GetValue(arg2);
									f2 = double.Parse(arg2,info);
								}
								catch (InvalidOperationException ex)
								{
									throw new InvalidScobeException(ex.Message);
								}
								stack.Push(Math.Min(f2,a).ToString());
								continue;
							case "sum":
								double f3;
								try
								{
									string arg2 = stack.Pop();
									if(_variables.VarExists(arg2))
										arg2 = _variables.GetValue(arg2);
									f3 = double.Parse(arg2,info);
								}
								catch (InvalidOperationException ex)
								{
									throw new InvalidScobeException(ex.Message);
								}
								// Both bounds are truncated to int before Mathematics.Sum is
								// called.
								stack.Push(Mathematics.Sum((int)f3,(int)a).ToString()); //no point sum is only used for natural numbers
								continue;
						}
						break;
					case ItemType.VARIABLE:
						// An unknown name is created with value 0.0, so a name used before it is
						// assigned evaluates as 0.
						if(!_variables.VarExists(item.Value))  // if it's not yet a variable, create it
						{
							_variables.SetVariable(new Variable(item.Value, "0.0"));
							stack.Push(item.Value);
						}
						else
							stack.Push(item.Value);
						break;
				}
			}
			// The final value is whatever is left on top of the stack. A variable name left there
			// is returned as its value.
			string last = stack.Pop();
			return _variables.VarExists(last) ? _variables.GetValue(last) : last;
		}
	}
}

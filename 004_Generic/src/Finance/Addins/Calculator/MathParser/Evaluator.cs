/*
 * Evaluates infix arithmetic text and returns the result as a string. Result rewrites constant
 * names into their values, strips spaces and splits the text on ';'. Each segment then goes
 * through _Evaluate, which uses the shared PostfixFormater and a fresh MathStack, and only the
 * last segment's value is kept. Variables live in _variables across segments and across calls, so
 * "x=3;x*2" assigns x in the first segment and reads it in the second. Each step writes back into
 * the expression field, so afterwards Expression holds the last rewritten segment, not the text
 * that was set.
 */
using System;
using System.Text;
using System.Globalization;
using System.Text.RegularExpressions;

using MathParser.Collections;
using MathParser.Engine;
using MathParser.Exceptions;

namespace Finance.Addins.Calculator.MathParser
{
    public class Evaluator
    {
        /// <summary>
        /// Working text, set by the constructors, Expression or Evaluate(string). ReplaceConstants
        /// and Result then overwrite it, so a second Evaluate() call without new text evaluates
        /// only the last segment of the first call.
        /// </summary>
        string expression = null;
        /// <summary>
        /// Shared by every _Evaluate call; its InfixForm is reset to the current segment before
        /// PostfixArray is read.
        /// </summary>
        private readonly PostfixFormater _postfix = new PostfixFormater();
        /// <summary>
        /// Format used to parse every operand, so Double.Parse reads "2.5" with '.' as the decimal
        /// separator whatever the current culture is.
        /// </summary>
        private readonly NumberFormatInfo info = new NumberFormatInfo();

        // -----------------------------------------------------------------
        public Evaluator()
        {
            expression = "";
            info.NumberDecimalSeparator = ".";

            InitConstants();
        }

        // -----------------------------------------------------------------
        public Evaluator(string exp)
        {
            expression = exp;
            InitConstants();
        }

        // -----------------------------------------------------------------
        public string Expression
        {
            get
            {
                return expression;
            }

            set
            {
                expression = value;
            }
        }

        // -----------------------------------------------------------------
        private void ReplaceConstants()
        {
            // Constant names are replaced as whole words in declaration order, so "PI" is handled
            // before "E" and a name containing them, such as "EXP", is left as it is.
            foreach (var constant in _constants)
                expression = Regex.Replace(expression, @"\b" + constant.Name + @"\b", constant.Value);

            // Spaces are removed only after substitution, because \b must still see names as whole
            // words. Collapsing "x PI" first would give "xPI", with no word boundary before P, and
            // PI would not be replaced.
            var sb = new StringBuilder(expression);

            expression = sb.Replace(" ", "").ToString();
        }

        // -----------------------------------------------------------------
        public string Evaluate()
        {
            return Result;
        }

        // -----------------------------------------------------------------
        public string Evaluate(string expr)
        {
            // Replaces the working text and evaluates it; variables stored by earlier calls stay
            // in effect.
            expression = expr;
            return Result;
        }

        // -----------------------------------------------------------------
        public string GetPostfixForm()
        {
            // A null expression yields an empty string here. Result has no such guard and would
            // pass null to Regex.Replace, which throws ArgumentNullException. This path does not
            // split on ';' and uses a new PostfixFormater rather than _postfix.
            if (expression != null)
            {
                ReplaceConstants();
                var post = new PostfixFormater(expression);
                return post.PostfixForm;
            }
            return "";
        }

        // -----------------------------------------------------------------
        internal string Result
        {
            get
            {
                // The whole text is rewritten before splitting, so the ';' segments already have
                // constants replaced and spaces removed.
                ReplaceConstants();
                
                // Split always returns at least one element, so the loop always replaces this
                // initial value.
                string result = "0.0";

                var exp_coll = Expression.Split(';');

                // Segments run in order and share _variables, so an assignment is visible to later
                // segments. Only the last value is returned: "1+1;2*3" gives the value of 2*3.
                foreach (string expr in exp_coll)
                {
                    expression = expr;
                    ReplaceConstants();
                    result = _Evaluate();
                }
                
                return result;
            }
        }

        #region collections

        /// <summary>
        /// Constant names substituted by ReplaceConstants, in list order. Assigning a new
        /// collection through the setter drops the PI and E that InitConstants added.
        /// </summary>
        private ConstantCollection _constants = new ConstantCollection();
        public ConstantCollection Constants
        {
            get { return _constants; }
            set { _constants = value; }
        }

        /// <summary>
        /// Shared by every evaluation; assignments and auto-created names persist until overwritten
        /// through SetVariable.
        /// </summary>
        private VariableCollection _variables = new VariableCollection();
        public VariableCollection Variables
        {
            get { return _variables; }
            set { _variables = value; }
        }

        /// <summary>
        /// Function names with descriptions. _Evaluate dispatches on the lowercased item text in
        /// its own switch and does not read this collection.
        /// </summary>
        private FunctionCollection _functions = new FunctionCollection();
        public FunctionCollection Functions
        {
            get { return _functions;}
            set { _functions = value;}
        }

        #endregion

        // -----------------------------------------------------------------
        private void InitConstants()
        {
            // Both constructors call this once, so each new Evaluator starts with PI, E and the
            // function list below.
            _constants.Add(new global::MathParser.Constant("PI", Utility.Our(3.141592653589793.ToString()), "Mathematical PI"));
            _constants.Add(new global::MathParser.Constant("E", Utility.Our(2.718281828459045.ToString()), "Mathematical E"));

            // add trygonometric functions
            _functions.Add(new Jalbera.MathParser.Engine.Function("COS()", "Cosinus"));
            // Names are stored with "()" and some in mixed case, such as COSh(). _Evaluate
            // lowercases function items before its switch, so its matching does not depend on this
            // casing.
            _functions.Add(new Jalbera.MathParser.Engine.Function("SIN()", "Sinus"));
            _functions.Add(new Jalbera.MathParser.Engine.Function("TAN()", "Tangens"));
            _functions.Add(new Jalbera.MathParser.Engine.Function("CTG()", "Cotangens"));
            _functions.Add(new Jalbera.MathParser.Engine.Function("SQRT()", "Square root"));
            _functions.Add(new Jalbera.MathParser.Engine.Function("LOG10()", "Logarithm. Base 10"));
            _functions.Add(new Jalbera.MathParser.Engine.Function("LN()", "Natural logarithm"));
            _functions.Add(new Jalbera.MathParser.Engine.Function("SIGN()", "Sign function. sign(-2) = -1. sign(5) = 1"));
            _functions.Add(new Jalbera.MathParser.Engine.Function("EXP()", "Exponent ^"));
            _functions.Add(new Jalbera.MathParser.Engine.Function("COSh()", "Hyperbolic cosinus"));
            _functions.Add(new Jalbera.MathParser.Engine.Function("SINh()", "Hyperbolic sinus"));
            _functions.Add(new Jalbera.MathParser.Engine.Function("TANh()", "Hyperbolic tan"));
            _functions.Add(new Jalbera.MathParser.Engine.Function("ABS()", "Absolute value"));
            _functions.Add(new Jalbera.MathParser.Engine.Function("ARCSIN()", "Arcsin function"));
            _functions.Add(new Jalbera.MathParser.Engine.Function("ARCCOS()", "Arccos function"));
            _functions.Add(new Jalbera.MathParser.Engine.Function("FACT()", "Factorial. FACT (3) = 3*2*1"));
            _functions.Add(new Jalbera.MathParser.Engine.Function("MAX()", "MAX(1,2) = 2"));
            _functions.Add(new Jalbera.MathParser.Engine.Function("MIN()", "MIN(2,3) = 2"));
            _functions.Add(new Jalbera.MathParser.Engine.Function("SUM()", "SUM(1,3) = 1 + 2 + 3"));
        }

        /// <summary>
        /// Runs one segment as a stack machine over its postfix items. Numbers and variable names
        /// are pushed as text. Operators and functions pop their operands, resolve variable names
        /// to values and push the result back as text. A new MathStack per call means only
        /// _variables carries over between segments.
        /// </summary>
        private string _Evaluate()
        {
            var math_stack = new MathStack();
            
            _postfix.InfixForm = expression;
            var items = _postfix.PostfixArray;

            foreach (var item in items)
            {
                // number encountered
                if (item.Type == ItemType.NUMBER) math_stack.Push(item.Value);

                // operator encountered
                else if (item.Type == ItemType.OPERATOR)
                {
                    // Assignment: the target name sits below the value, so the first pop is the
                    // value and the second the name. With items x, 3, = this stores x = 3; if the
                    // value is itself a known variable, its current value is copied instead.
                    if (item.Value[0] == '=')
                    {
                        var expr = math_stack.Pop();
                        var id_name = math_stack.Pop();

                        // if expression is varaiable
                        if (_variables.VarExists(expr))
                            _variables.SetVariable(new Variable(id_name, _variables.GetValue(expr)));
                        
                        // else entered expression
                        else
                            _variables.SetVariable(new Variable(id_name, expr));

                        // The assigned value stays on the stack as the segment's result, so "x=3"
                        // returns 3. A variable name pushed here is resolved by the final lookup.
                        math_stack.Push(expr);
                    }

                    else
                    {
                        // get operand
                        var a = math_stack.Pop();
                        string b;
                        
                        // If the second pop fails because only one operand is left, the left
                        // operand becomes 0.0. A lone 5 under '-' therefore yields 0.0 - 5 = -5.
                        try { b = math_stack.Pop(); }
                        catch { b = "0.0"; }

                        // variable
                        if (_variables.VarExists(a)) a = _variables.GetValue(a);
                        // Names are resolved only after popping; a name never assigned was stored
                        // as 0.0 when its item was pushed.
                        if (_variables.VarExists(b)) b = _variables.GetValue(b);

                        // An operand that is neither a '.'-formatted number nor a known variable
                        // name makes Double.Parse throw a FormatException.
                        var d_a = Double.Parse(a, info);
                        var d_b = Double.Parse(b, info);

                        // a is the right operand and b the left, so items 7, 2, - compute 7 - 2 =
                        // 5 and 2, 3, ^ compute Math.Pow(2, 3) = 8.
                        switch (item.Value[0])
                        {
                            case '+':
                                math_stack.Push((d_b + d_a).ToString());
                                break;
                            case '-':
                                math_stack.Push((d_b - d_a).ToString());
                                break;
                            case '*':
                                math_stack.Push((d_b * d_a).ToString());
                                break;
                            case '/':
                                // Division follows double rules: dividing by 0 pushes infinity or
                                // NaN rather than throwing.
                                math_stack.Push((d_b / d_a).ToString());
                                break;
                            case '^':
                                math_stack.Push(Math.Pow(d_b, d_a).ToString());
                                break;
                            case '%':
                                math_stack.Push((d_b % d_a).ToString());
                                break;
                            default:
                                throw new UnknownOperatorException(item.Value[0].ToString());
                        }
                    }
                }

                // function encountered
                else if (item.Type == ItemType.FUNCTION)
                {
                    // get operand; a variable is resolved to its value
                    var arg = math_stack.Pop();
                    if (_variables.VarExists(arg)) arg = _variables.GetValue(arg);
                    double operand = Double.Parse(arg, info);

                    // Matching on the lowercased text means COS, cos and Cos select the same case.
                    switch (item.Value.ToLower())
                    {
                        case "cos":
                            math_stack.Push(Math.Cos(operand).ToString());
                            break;

                        case "sin":
                            math_stack.Push(Math.Sin(operand).ToString());
                            break;

                        case "tan":
                            // PI holds 15 digits, so a pole is an argument whose cosine is next to 0.
                            if (Math.Abs(Math.Cos(operand)) < 1e-12)
                                throw new MathException("TAN(" + operand + "): Argument must be not Pi/2+k*Pi");
                            math_stack.Push(Math.Tan(operand).ToString());
                            break;

                        case "ctg":
                            if (operand == 0)
                                throw new MathException("CTG(" + operand + "): Argument must be not 0");
                            math_stack.Push((Math.Cos(operand) / Math.Sin(operand)).ToString());
                            break;

                        case "sqrt":
                            if (operand < 0)
                                throw new MathException("SQRT(" + operand + "): Arument must be >= 0");
                            math_stack.Push(Math.Sqrt(operand).ToString());
                            break;

                        case "log10":
                            // Zero and negative arguments are rejected here; otherwise Math.Log10
                            // would return negative infinity or NaN.
                            if (operand <= 0)
                                throw new MathException("LOG10(" + operand + "): Arument must be >= 0");
                            math_stack.Push(Math.Log10(operand).ToString());
                            break;

                        case "ln":
                            if (operand <= 0)
                                throw new MathException("LN(" + operand + "): Arument must be >= 0");
                            math_stack.Push(Math.Log(operand).ToString());
                            break;

                        case "sign":
                            math_stack.Push(Math.Sign(operand).ToString());
                            break;
                        case "exp":
                            math_stack.Push(Math.Exp(operand).ToString());
                            break;
                        case "cosh":
                            math_stack.Push(Math.Cosh(operand).ToString());
                            break;
                        case "sinh":
                            math_stack.Push(Math.Sinh(operand).ToString());
                            break;
                        case "tanh":
                            math_stack.Push(Math.Tanh(operand).ToString());
                            break;
                        case "abs":
                            math_stack.Push(Math.Abs(operand).ToString());
                            break;
                        case "arcsin":
                            if (operand < -1 || operand > 1)
                                throw new MathException("ARCSIN(" + operand + "): Argument must be in range [-1,1]");
                            math_stack.Push(Math.Asin(operand).ToString());
                            break;
                        case "arccos":
                            if (operand < -1 || operand > 1)
                                throw new MathException("ARCCOS(" + operand + "): Argument must be in range [-1,1]");
                            math_stack.Push(Math.Acos(operand).ToString());
                            break;

                        case "fact":
                            if (operand < 0)
                                throw new MathException("FACT(" + operand + "): Arument must be > 0");
                            // The cast truncates toward zero, so FACT(3.9) computes Factorial(3).
                            math_stack.Push(Mathematics.Factorial((int)operand).ToString());
                            break;
                        case "max":
                            try
                            {
                                // Two-argument functions pop twice: operand is the second argument
                                // and operand2, beneath it, the first. MAX(1,2) gives operand2 =
                                // 1, operand = 2 and pushes 2.
                                var arg2 = math_stack.Pop();
                                if (_variables.VarExists(arg2)) arg2 = _variables.GetValue(arg2);
                                double operand2 = Double.Parse(arg2, info);
                                math_stack.Push(Math.Max(operand2, operand).ToString());
                            }
                            catch (InvalidOperationException ex)
                            {

                                // An InvalidOperationException raised inside the block above is
                                // rethrown as InvalidScobeException; other exceptions pass through
                                // unchanged.
                                throw new InvalidScobeException(ex.Message);
                            }
                           
                            break;
                        case "min":
                            try
                            {
                                var arg2 = math_stack.Pop();
                                if (_variables.VarExists(arg2)) arg2 = _variables.GetValue(arg2);
                                double operand2 = Double.Parse(arg2, info);
                                math_stack.Push(Math.Min(operand2, operand).ToString());
                            }
                            catch (InvalidOperationException ex)
                            {
                                
                               throw new InvalidScobeException(ex.Message);
                            }
                          
                            break;
                        case "sum":
                            try
                            {
                                var arg2 = math_stack.Pop();
                                if (_variables.VarExists(arg2)) arg2 = _variables.GetValue(arg2);
                                var operand2 = Double.Parse(arg2, info);
                                // Both arguments are truncated to int before Mathematics.Sum, so
                                // SUM(1.7,3.2) receives 1 and 3.
                                math_stack.Push(Mathematics.Sum((int)operand2, (int)operand).ToString());
                            }
                            catch (InvalidOperationException ex)
                            {
                                throw new InvalidScobeException(ex.Message);
                            }
                            break;
                    }
                }

                // variable encountered
                else if (item.Type == ItemType.VARIABLE)
                {
                    // An unknown name is created with value 0.0, so a variable used before any
                    // assignment counts as 0. The target of an assignment is also created here and
                    // then overwritten when '=' runs.
                    if (!_variables.VarExists(item.Value))
                    {
                        _variables.SetVariable(new Variable(item.Value, "0.0"));
                        math_stack.Push(item.Value);
                    }
                    else math_stack.Push(item.Value);
                }
            }

            // returns last calculated value, or the value of a variable left there
            var last = math_stack.Pop();
            // If the top of the stack is a variable name, as after "x" or "y=x", its stored value
            // is returned instead of the name.
            return _variables.VarExists(last) ? _variables.GetValue(last) : last;
        }
    }
}

/*
 * Runs expressions through the calculator add-in's Evaluator and compares its text output. The
 * cases cover precedence, brackets, unary minus, variables set with = and separated by ;, and
 * functions. They also cover the exceptions for an unclosed bracket and a tangent pole.
 */
using Finance.Addins.Calculator.MathParser;
using MathParser.Exceptions;
using Xunit;

namespace Tests
{
    public class CalculatorTests
    {
        /// <summary>
        /// 8/2*4 giving 16 and 8*2/4 giving 4 show that * and / of equal rank are applied left to
        /// right.
        /// </summary>
        [Theory]
        [InlineData("2+3*4", "14")]
        [InlineData("(2+3)*4", "20")]
        [InlineData("8/2*4", "16")]
        [InlineData("8*2/4", "4")]
        [InlineData("2^3-SQRT(16)", "4")]
        [InlineData("-3+1", "-2")]
        [InlineData("a=5;a*2", "10")]
        [InlineData("a=5;a", "5")]
        [InlineData("a=16;SQRT(a)", "4")]
        [InlineData("a=5;MAX(a,3)", "5")]
        [InlineData("EXP(0)+COSH(0)", "2")]
        [InlineData("TAN(1)", "1.5574077246549")]
        public void EvaluatesAsTheCalculatorDoes(string expression, string expected)
        {
            Assert.Equal(expected, new Evaluator().Evaluate(expression));
        }

        [Fact]
        public void UnclosedBracketIsRefused()
        {
            Assert.Throws<InvalidScobeException>(() => new Evaluator().Evaluate("(2+3"));
        }

        [Fact]
        public void TangentPoleIsRefused()
        {
            Assert.Throws<MathException>(() => new Evaluator().Evaluate("TAN(PI/2)"));
        }
    }
}

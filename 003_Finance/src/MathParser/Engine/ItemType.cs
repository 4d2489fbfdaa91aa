/*
 * Kinds of token that the expression parser splits an input string into.
 */
namespace MathParser.Engine
{
    public enum ItemType
    {
        NUMBER,
        OPERATOR,
        FUNCTION,
        OPEN_SCOBE,
        CLOSE_SCOBE,
        DELIMITER,
        VARIABLE
    }
}

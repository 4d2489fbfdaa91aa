/*
 * Integer helpers: Factorial(5) multiplies 2 through 5 to get 120 and gives 1 for n ≤ 0, and
 * Sum(2, 4) adds 2+3+4 to get 9, or 0 when a exceeds b.
 */
namespace MathParser.Engine
{
    class Mathematics
    {
        public static ulong Factorial(int n)
        {
            if (n <= 0)
                return 1;
            ulong result = 1;
            for (ulong i = 2; i <= (ulong)n; i++)
                result *= i;
            return result;
        }

        public static int Sum(int a, int b)
        {
            int c = 0;
            for (int i = a; i <= b; i++)
                c += i;
            return c;
        }
    }
}

namespace MathParser.Engine
{
    internal class Mathematics
    {
        #region STATIC METHODS

        /// <summary>
        /// ulong overflows silently past 20! because the code is unchecked by default; a negative n
        /// returns 1.
        /// </summary>
        public static ulong Factorial(int n)
        {
            if (n <= 0) return 1;

            ulong f = 1;
            for (ulong i = 2; i <= (ulong)n;i++)
                f *= i;

            return f;
        }

        /// <summary>
        /// Adds every integer from a to b inclusive, for example Sum(2,4) = 9; it returns 0 when a
        /// &gt; b.
        /// </summary>
        public static int Sum(int a, int b)
        {
            int s = 0;
            for (int i = a; i <= b; i++)
                s += i;

            return s;
        }
        #endregion
    }
}

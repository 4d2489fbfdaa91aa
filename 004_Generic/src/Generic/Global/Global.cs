/*
 * Holds the program's version. Ver is a plain set of four numbers. FINANCEMANAGER fills a shared
 * instance with 0, 1, 0, 0 in its static constructor, and VERSION_STR turns it into text.
 */
using System;

namespace Generic.Global
{
    public class Ver
    {
        private int v1;

        private int v2;

        private int v3;

        private int build;

        public int V1
        {
            get
            {
                return this.v1;
            }
            set
            {
                this.v1 = value;
            }
        }

        public int V2
        {
            get
            {
                return this.v2;
            }
            set
            {
                this.v2 = value;
            }
        }

        public int V3
        {
            get
            {
                return this.v3;
            }
            set
            {
                this.v3 = value;
            }
        }

        public int BUILD
        {
            get
            {
                return this.build;
            }
            set
            {
                this.build = value;
            }
        }
    }

    /// <summary>
    /// The static constructor runs before the first use of VERSION or VERSION_STR, so both always
    /// see a filled Ver unless VERSION is later set to null.
    /// </summary>
    public static class FINANCEMANAGER
    {
        static FINANCEMANAGER()
        {
            VERSION = new Ver();
            VERSION.V1 = 0;
            VERSION.V2 = 1;
            VERSION.V3 = 0;
            VERSION.BUILD = 0;
        }

        private static Ver version;//Версия

        public static Ver VERSION
        {
            get { return version; }
            set { version = value; }
        }

        public static string VERSION_STR
        {
            get
            {
                // Only the first two placeholders appear in the format string, so the default
                // version prints as "0.1".
                return String.Format("{0}.{1}",
                                     VERSION.V1, VERSION.V2, VERSION.V3, VERSION.BUILD);
            }
        }
    }
}

/*
 * Finds page types in DLLs under a Pages folder beside the running assembly and creates one
 * instance of each, handing them out as IPage. The folder is created if it is absent, so a fresh
 * install yields no pages instead of failing.
 */
using System.Collections.Generic;
using System;
using Finance.Windows;
using Generic;
using System.IO;
using System.Reflection;

namespace Finance.Loader
{
    class PageLoader
    {
        /// <summary>
        /// The scan appends its matches here, and they are instantiated in a second pass once the
        /// whole folder has been read.
        /// </summary>
        private readonly List<LoaderArgs> Assemblies = new List<LoaderArgs>();

        public IEnumerable<IPage> Pages
        {
            get
            {
                string path = Path.GetDirectoryName(Assembly.GetExecutingAssembly().Location);

                string pagePath = Path.Combine(path, "Pages");

                if (!Directory.Exists(pagePath))
                {
                    Directory.CreateDirectory(pagePath);
                }

                DirectoryInfo inf = new DirectoryInfo(Path.Combine(path, "Pages"));
                foreach (FileInfo info in inf.GetFiles("*.dll"))
                {
                    if (info.Exists)
                    {
                        var m_assembly = Assembly.LoadFrom(info.FullName);
                        foreach (var type in m_assembly.GetTypes())
                        {
                            // Matching is a substring test on the full type name, so both A.PageX
                            // and A.Pages.B qualify.
                            if (type.FullName.Contains(".Page"))
                                Assemblies.Add(new LoaderArgs() { Assembly = m_assembly, Type = type.FullName });
                        }
                    }
                }

                foreach (LoaderArgs asm in Assemblies)
                {
                    // CreateInstance uses the parameterless constructor of the named type, and the
                    // result is cast to IPage.
                    var instance = (IPage)asm.Assembly.CreateInstance(asm.Type);

                    yield return instance;
                }
            }
        }
    }

    class LoaderArgs
    {
        public Assembly Assembly { get; set; }

        public string Type { get; set; }

    }
}

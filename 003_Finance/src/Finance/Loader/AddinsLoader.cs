/*
 * Discovers add-ins at run time. Enumerating Addins makes sure an "Addins" folder exists beside
 * the executing assembly and loads every DLL in it. It records each concrete type assignable to
 * IAddin, with its assembly, in the Assemblies list, then yields one new instance per recorded
 * entry. The getter is an iterator, so nothing is loaded until a caller enumerates it.
 */
using System.Collections.Generic;
using Generic;
using System.IO;
using System.Reflection;

namespace Finance.Loader
{
    /// <summary>
    /// Finds add-ins in the "Addins" folder beside the executing assembly and instantiates them;
    /// the twin of PageLoader.
    /// </summary>
    class AddinsLoader
    {
        private readonly List<LoaderArgs> Assemblies = new List<LoaderArgs>();

        public IEnumerable<IAddin> Addins
        {
            get
            {
                string path = Path.GetDirectoryName(Assembly.GetExecutingAssembly().Location);

                string addinPath = Path.Combine(path, "Addins");

                if (!Directory.Exists(addinPath))
                {
                    Directory.CreateDirectory(addinPath);
                }

                DirectoryInfo inf = new DirectoryInfo(addinPath);
                foreach (FileInfo info in inf.GetFiles("*.dll"))
                {
                    var m_assembly = Assembly.LoadFrom(info.FullName);
                    // The !IsAbstract test drops IAddin itself and abstract bases, which
                    // CreateInstance could not build.
                    foreach (var type in m_assembly.GetTypes())
                    {
                        // Unlike pages, add-ins are picked by the interface they implement.
                        if (typeof(IAddin).IsAssignableFrom(type) && !type.IsAbstract)
                            Assemblies.Add(new LoaderArgs() { Assembly = m_assembly, Type = type.FullName });
                    }
                }

                foreach (LoaderArgs asm in Assemblies)
                {
                    // CreateInstance by full name calls the type's public parameterless
                    // constructor. The cast cannot fail, since the filter above only recorded
                    // IAddin types.
                    yield return (IAddin)asm.Assembly.CreateInstance(asm.Type);
                }
            }
        }
    }
}

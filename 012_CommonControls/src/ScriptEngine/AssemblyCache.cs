/*
 * Keeps one process-wide table, shared through static methods only, that maps string keys to
 * loaded assemblies.
 */
using System.Collections;
using System.Reflection;
using System.Runtime.CompilerServices;

namespace CommonControls.ScriptEngine
{
    public class AssemblyCache
    {
        private static Hashtable _keyToAssembly;

        [MethodImpl(MethodImplOptions.NoInlining)]
        public static bool ContainsKey(string key)
        {
            return _keyToAssembly.ContainsKey(key);
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void Add(Assembly ass, string key)
        {
            // A key already present makes Hashtable.Add throw an ArgumentException, and
            // ContainsKey tells whether the key is still free.
            _keyToAssembly.Add(key, ass);
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public static Assembly GetAssembly(string key)
        {
            // A missing key returns null here rather than throwing.
            return _keyToAssembly[key] as Assembly;
        }

        static AssemblyCache()
        {
            // The static constructor runs before any member is used, so the methods never see a
            // null table.
            _keyToAssembly = new Hashtable();
        }

        //don't allow direct instances
        private AssemblyCache()
        {
        }
    }
}

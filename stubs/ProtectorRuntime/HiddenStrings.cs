// Stand-in for the runtime of the protector that processed the program's assemblies. The real
// runtime decrypts the program's hidden strings; this one decodes nothing: each decryptor gives for
// an id an opaque token, the same for the same id, never the hidden text. Two places that must
// meet on one hidden name (a region registered in one module and named in the shell) meet because
// both ask the same decryptor for the same id.
namespace ProtectorRuntime
{
    internal static class HiddenStrings
    {
        internal static string Token(string table, int id)
        {
            return table + "_" + id;
        }
    }
}

namespace OCJMNCOPBLKPCMPFDOHJFJFPLCDKOMNBKDGK
{
    public static partial class BEEIBCCMONLOHDHGOJDAKHLPFIJHGBBNCIOG
    {
        /// <summary>Hidden string of the given id, as an opaque token.</summary>
        public static string FFOHOPFCEFIGBDCBAJLKKNMGIHLKBOFMLEFI(int id)
        {
            return ProtectorRuntime.HiddenStrings.Token("FFOH", id);
        }
    }
}

namespace Calvero.BIM
{
    public static class Executor
    {
        public static string FFOHOPFCEFIGBDCBAJLKKNMGIHLKBOFMLEFI(int id)
        {
            return ProtectorRuntime.HiddenStrings.Token("EXEC", id);
        }
    }
}

namespace RuntimeSupport
{
    public static class HostUtilities
    {
        public static string FFOHOPFCEFIGBDCBAJLKKNMGIHLKBOFMLEFI(int id)
        {
            return ProtectorRuntime.HiddenStrings.Token("HOST", id);
        }
    }
}

public static class StringTable
{
    public static string Get(int id)
    {
        return ProtectorRuntime.HiddenStrings.Token("STRT", id);
    }
}

public static class ProtectedStrings
{
    public static string Get(int id)
    {
        return ProtectorRuntime.HiddenStrings.Token("PROT", id);
    }
}

public static class BaseAccessor
{
    public static string StrGetValue(int id)
    {
        return ProtectorRuntime.HiddenStrings.Token("BASE", id);
    }
}

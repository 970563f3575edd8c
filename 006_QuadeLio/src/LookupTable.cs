/// <summary>
/// Holds one shared static string-to-integer dictionary, which is null until assigned.
/// </summary>
class LookupTable {
    internal static System.Collections.Generic.Dictionary<string, int> entries;
}

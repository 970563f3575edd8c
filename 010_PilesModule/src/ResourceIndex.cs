/*
 * Static map from string key to integer; it stays null unless assigned.
 */
using System.Collections.Generic;
using System.CodeDom.Compiler;
using System.Windows;

class ResourceIndex
{
    internal static Dictionary<string, int> Entries;
}

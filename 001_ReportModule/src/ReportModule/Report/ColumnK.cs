/*
 * Eight column identifiers: the same four names, each once with an upper-case and once with a
 * lower-case first letter.
 */
namespace ReportModule.Report
{
    public enum ColumnK
    {
        Kxx, Kxy, Kts, Ktw,
        kxx, kxy, kts, ktw
    }
}

/*
 * The two languages script code can be written in: CSharp and VBNet.
 */
namespace CommonControls.ScriptEngine
{
    public enum CodeLanguage
    {
        CSharp,
        VBNet
    }
}

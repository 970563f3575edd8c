namespace QuadeLio.Desktop
{
    /// <summary>
    /// Region names of the shell. The tab region takes the side menu, which TabModule registers
    /// under the same name.
    /// </summary>
    public static class RegionNames
    {
        public const string Tab = "TabRegion";
        public const string CompiledTab = "CompiledTabRegion";
    }
}

namespace TabModule
{
    /// <summary>
    /// The shell region the side menu is put in; the shell's tab region carries this name.
    /// </summary>
    public static class RegionNames
    {
        public const string SideMenuRegion = "TabRegion";
    }
}

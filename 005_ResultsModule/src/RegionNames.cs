namespace ResultsModule
{
    /// <summary>
    /// The shell region the results screen is put in; the host that shows it carries this name.
    /// </summary>
    public static class RegionNames
    {
        public const string ResultTabRegion = "ResultTabRegion";
    }
}

namespace GeoSoilDatabase
{
    /// <summary>
    /// Language of the soil database, by country calling code. No value is 0: the code reads
    /// default(LocalizationNameEnum) as "none given".
    /// </summary>
    public enum LocalizationNameEnum
    {
        US_001 = 1,
        FR_033 = 33,
        GB_044 = 44,
        PL_048 = 48
    }
}

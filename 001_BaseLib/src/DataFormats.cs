namespace Base_Lib
{
    /// <summary>
    /// Order of month, day and year in dates that are shown, typed or written to a database.
    /// </summary>
    public enum US_European_DateFormat
    {
        US_MM_DD_YYYY,
        EUROPEAN_DD_MM_YYYY,
        EUROPEAN_YYYY_MM_DD
    }

    public enum HeightFormat
    {
        Inches,
        Centimeters
    }

    public enum WeightFormat
    {
        Pounds
    }
}

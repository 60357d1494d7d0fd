namespace Base_Lib
{
    /// <summary>
    /// Units of the FEV1 and FVC values in the input data; values in liters are multiplied by 1000.
    /// </summary>
    public enum LungFunctionFormat
    {
        Milliliters,
        Liters
    }
}

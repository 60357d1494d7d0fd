using System.ComponentModel;

namespace CYLADOR.ReferenceEq
{
    /// <summary>
    /// ReferenceEquationsType - the type of reference equation to be used.
    /// </summary>
    public enum ReferenceEquationsType
    {
        /// <summary>
        /// The Description text is the label shown for each choice.
        /// </summary>
        [Description("US Population")]
        USPopulation,
        [Description("European Population")]
        EuropeanPopulation,
        [Description("Custom")]
        Custom
        
    }
}

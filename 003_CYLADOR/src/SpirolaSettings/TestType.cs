/*
 * Spirometry test measures; FEV1_FVC displays as "FEV1/FVC".
 */
using System.ComponentModel;

namespace CYLADOR.SpirolaSettings
{
    public enum TestType
    {
        FEV1,
        FVC,
        [Description("FEV1/FVC")]
        FEV1_FVC
    }
}

/*
 * Holds one record's ID string and five public integer counters, each starting at zero.
 */
namespace CYLADOR
{
    public class Risker
    {
        // risker values
        public string ID = "";
        public int belowCYLADOR = 0;
        public int belowLLN = 0;
        public int belowLLNRatio = 0;
        public int belowLLNFVC = 0;
        public int belowSlope = 0;
    }
}

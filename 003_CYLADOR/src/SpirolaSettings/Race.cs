/*
 * Sex and Race enumerations, with Description attributes that give short display text;
 * Race.Unknown is 4, so 3 is unused.
 */
using System.ComponentModel;

namespace CYLADOR.SpirolaSettings
{
    public enum Sex
    {
        Male = 0, Female, [DescriptionAttribute("N/A")]Unknown
    }

    public enum Race
    {
        [DescriptionAttribute("White")] White = 0, [DescriptionAttribute("African-A")] Black = 1, [DescriptionAttribute("Mexican-A")] Mexican = 2, [DescriptionAttribute("N/A")] Unknown = 4
    }


}

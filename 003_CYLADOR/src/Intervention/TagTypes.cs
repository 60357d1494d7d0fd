using System;
using System.ComponentModel;

namespace CYLADOR.Intervention
{
    /// <summary>
    /// The kind of tag (wristband) a participant is tagged with for quality control or retesting;
    /// the value is what the Intervention table's TagTypeId holds. None stands for any kind in the
    /// filters.
    /// </summary>
    public enum TagType
    {
        [Description("All")]
        None = 0,

        [Description("Generic")]
        Generic = 1,

        [Description("RFID")]
        RFID = 2,

        [Description("Barcode")]
        Barcode = 3
    }
}

namespace SPIROLA_Lib.Intervention.BOL
{
    using CYLADOR.Intervention;

    public static class TagTypeFunctions
    {
        /// <summary>
        /// The tag type stored under the id; (TagType)(-1) when no tag type has it.
        /// </summary>
        public static TagType FindTagTypeById(int tagTypeId)
        {
            return Enum.IsDefined(typeof(TagType), tagTypeId) ? (TagType)tagTypeId : (TagType)(-1);
        }

        public static string GetTagTypeDescription(TagType tagType)
        {
            return Enum.IsDefined(typeof(TagType), tagType) ? Base_Lib.HelperFunctions.EnumToString(tagType) : string.Empty;
        }
    }
}

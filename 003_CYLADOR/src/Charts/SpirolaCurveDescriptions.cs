/*
 * Static read-only text shown alongside the spirometry chart curves. Each property returns a fixed
 * English sentence for one curve: a regression line, a lower limit of normal, a limit of
 * longitudinal decline, a confidence limit, within-person variation or a quality grade. The
 * properties keep no state and can be read in any order. Several of them insert
 * Environment.NewLine, so their text spans two or three lines wherever it is displayed.
 */
using System;
using System.Linq;

namespace CYLADOR.Charts
{
    /// <summary>
    /// Has no instance members; every property is a static getter, so callers read the text through
    /// the type name without creating an object.
    /// </summary>
    public class SpirolaCurveDescriptions
    {
        #region Curves Descriptions

        /// <summary>
        /// Describes the fitted regression curve; the four-year span appears only in the wording,
        /// and nothing here computes or checks it.
        /// </summary>
        public static string FEV1_FVC_REGR_CURVE_DESCRIPTION
        {
            get
            {
                return "The linear regression line is fitted from 4 years of follow-up.";
            }
        }

        public static string FEV1_FVC_LLN_CURVE_DESCRIPTION
        {
            get
            {
                // Because Environment.NewLine is not a compile-time constant, this two-line string
                // is concatenated again on each read; on Windows the break is CRLF.
                return "The lower limit of normal is based on a reference equation " + Environment.NewLine + "and identifies ˜5% of healthy never-smokers as abnormal.";
            }
        }

        public static string FEV1_FVC_01_PERCENT_NORMAL_POPUL_CURVE_DESCRIPTION
        {
            get
            {
                return "FEV1 or FVC values below the 0.1 percentile" + Environment.NewLine + "have 0.1% probability of being normal.";
            }
        }

        /// <summary>
        /// Single-line text with no break, unlike the neighbouring limit descriptions.
        /// </summary>
        public static string FEV1_ACOEM_CURVE_DESCRIPTION
        {
            get
            {
                return "The limit of longitudinal decline recommended by ACOEM is based on 15% of annual decline as being excessive.";
            }
        }

        /// <summary>
        /// Returns exactly the same text as FVC_CYLADOR_CURVE_DESCRIPTION, so the FEV1 and FVC
        /// absolute-limit curves show one shared description.
        /// </summary>
        public static string FEV1_CYLADOR_CURVE_DESCRIPTION
        {
            get
            {
                return "The absolute limit of longitudinal decline is provided for additional information," + Environment.NewLine + "but is not used for decision making on excessive decline.";
            }
        }

        public static string FVC_CYLADOR_CURVE_DESCRIPTION
        {
            get
            {
                return "The absolute limit of longitudinal decline is provided for additional information," + Environment.NewLine + "but is not used for decision making on excessive decline.";
            }
        }

        /// <summary>
        /// Three-line text, the longest here; unlike the FVC counterpart, it adds a sentence saying
        /// the LLDr limit can be changed.
        /// </summary>
        public static string FEV1_LLDr_CURVE_DESCRIPTION
        {
            get
            {
                return "The relative limit of longitudinal decline is currently used for decision making on excessive decline." + Environment.NewLine +
                    "The default is based on 10% for the annual decline in FEV1." + Environment.NewLine + "LLDr can be changed to reflect existing data precision or to correspond with the ACOEM limit.";
            }
        }

        /// <summary>
        /// Two-line FVC counterpart of FEV1_LLDr_CURVE_DESCRIPTION; only the measurement name
        /// differs, and the sentence about changing the limit is left out.
        /// </summary>
        public static string FVC_LLDr_CURVE_DESCRIPTION
        {
            get
            {
                return "The relative limit of longitudinal decline is currently used for decision making on excessive decline." + Environment.NewLine +
                    "The default is based on 10% for the annual decline in FVC.";
            }
        }

        /// <summary>
        /// These four confidence-limit properties lack the _CURVE_DESCRIPTION suffix but are read
        /// the same way; the FEV1 and FVC versions of each kind return matching text.
        /// </summary>
        public static string FEV1_REGR_CURVE_95_PERCENT_CL_ABSOLUTE
        {
            get
            {
                return "Lower 95% Confidence Limit for the regression line  (absolute).";
            }
        }

        public static string FEV1_REGR_CURVE_95_PERCENT_CL_RELATIVE
        {
            get
            {
                return "Lower 95% Confidence Limit for the regression line (relative).";
            }
        }

        public static string FVC_REGR_CURVE_95_PERCENT_CL_ABSOLUTE
        {
            get
            {
                return "Lower 95% Confidence Limit for the regression line  (absolute).";
            }
        }

        public static string FVC_REGR_CURVE_95_PERCENT_CL_RELATIVE
        {
            get
            {
                return "Lower 95% Confidence Limit for the regression line (relative).";
            }
        }

        /// <summary>
        /// The four within-person variation properties yield only two distinct texts, absolute and
        /// relative, with no FEV1 or FVC in the wording.
        /// </summary>
        public static string FEV1_ABSOLUTE_WITHIN_PERSON_VAR_CURVE_DESCRIPTION
        {
            get
            {
                return "Absolute Within-person Variation.";
            }
        }

        public static string FEV1_RELATIVE_WITHIN_PERSON_VAR_CURVE_DESCRIPTION
        {
            get
            {
                return "Relative Within-person Variation.";
            }
        }

        public static string FVC_ABSOLUTE_WITHIN_PERSON_VAR_CURVE_DESCRIPTION
        {
            get
            {
                return "Absolute Within-person Variation.";
            }
        }

        public static string FVC_RELATIVE_WITHIN_PERSON_VAR_CURVE_DESCRIPTION
        {
            get
            {
                return "Relative Within-person Variation.";
            }
        }

        /// <summary>
        /// Unlike the variation texts, the quality-grade and repeatability texts name the
        /// measurement inside the string.
        /// </summary>
        public static string FEV1_QC_GRADES_CURVE_DESCRIPTION
        {
            get
            {
                return "Quality Grade for FEV1.";
            }
        }

        public static string FVC_QC_GRADES_CURVE_DESCRIPTION
        {
            get
            {
                return "Quality Grade for FVC.";
            }
        }

        public static string FEV1_REPEATIBILITY_QC_GRADES_CURVE_DESCRIPTION
        {
            get
            {
                return "Repeatability for FEV1.";
            }
        }

        public static string FVC_REPEATIBILITY_QC_GRADES_CURVE_DESCRIPTION
        {
            get
            {
                return "Repeatability for FVC.";
            }
        }

        /// <summary>
        /// One pair-wise variation text, not split into FEV1 and FVC versions.
        /// </summary>
        public static string WITHIN_PERSON_VARIATION_QC_CURVE_DESCRIPTION
        {
            get
            {
                return "Relative pair-wise within-person variation.";
            }
        }

        /// <summary>
        /// Grade for the whole testing session rather than for a single measurement.
        /// </summary>
        public static string TEST_QC_GRADES_CURVE_DESCRIPTION
        {
            get
            {
                return "Quality Grade for testing session.";
            }
        }

        #endregion Curves Descriptions
    }
}

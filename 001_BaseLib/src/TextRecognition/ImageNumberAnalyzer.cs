/*
 * Specialises the image text analyzer to the ten decimal digits. It supplies the symbol count and
 * the character for each index. It also adds extra shape tests that run when a candidate glyph is
 * compared with a digit's sample. Those tests read the SymbolGrid's semicircle flags and its
 * horizontal and vertical grid lines, and each digit has its own method. For digits without a
 * dedicated rule, and for any non-digit sample, the result falls back to the test defined in the
 * base class.
 */
using System.Drawing.Imaging;

namespace Base_Lib.TextRecognition
{
    public class ImageNumberAnalyzer : ImageTextAnalyzer
    {   
        public ImageNumberAnalyzer(int bitmap_DPI, DrawOrMeasureTextDelegate drawOrMeasureText)
            : base(bitmap_DPI, drawOrMeasureText)
        {
        }

        public ImageNumberAnalyzer(int bitmap_DPI, DrawOrMeasureTextDelegate drawOrMeasureText, 
            int sampleSymbolMaxWidth, int sampleSymbolMaxHeight)
            : base(bitmap_DPI, drawOrMeasureText, sampleSymbolMaxWidth, sampleSymbolMaxHeight)
        {
        }

        /// <summary>
        /// Ten symbols, with indices 0 to 9.
        /// </summary>
        protected override int NumOfSymbols
        {
            get { return 10; }
        }

        /// <summary>
        /// Valid only for indices 0 to 9: index 7 formats to "7" and parses to '7', while 10
        /// formats to two characters, which char.Parse rejects with a FormatException.
        /// </summary>
        protected override char Get_I_th_Symbol(int charInd)
        {
            return char.Parse(string.Format("{0}", charInd));
        }

        /// <summary>
        /// Picks the extra test by the sample's character; the digit methods replace the base check
        /// rather than add to it.
        /// </summary>
        protected override bool AdditionalCheckIfCurrSymbolMatchesSample(SymbolGrid symbolGrid, 
            SampleSymbolInfo sampleSymbolInfo)
        {
            bool additionalCheckMatches = false;
            if (sampleSymbolInfo.SymbolChar == '0')
            {
                additionalCheckMatches = SymbolMatchesNum_0(symbolGrid, sampleSymbolInfo);
            }
            else if (sampleSymbolInfo.SymbolChar == '1')
            {
                additionalCheckMatches = SymbolMatchesNum_1(symbolGrid, sampleSymbolInfo);
            }
            else if (sampleSymbolInfo.SymbolChar == '2')
            {
                additionalCheckMatches = SymbolMatchesNum_2(symbolGrid, sampleSymbolInfo);
            }
            else if (sampleSymbolInfo.SymbolChar == '3')
            {
                additionalCheckMatches = SymbolMatchesNum_3(symbolGrid, sampleSymbolInfo);
            }
            else if (sampleSymbolInfo.SymbolChar == '4')
            {
                additionalCheckMatches = SymbolMatchesNum_4(symbolGrid, sampleSymbolInfo);
            }
            else if (sampleSymbolInfo.SymbolChar == '5')
            {
                additionalCheckMatches = SymbolMatchesNum_5(symbolGrid, sampleSymbolInfo);
            }
            else if (sampleSymbolInfo.SymbolChar == '6')
            {
                additionalCheckMatches = SymbolMatchesNum_6(symbolGrid, sampleSymbolInfo);
            }
            else if (sampleSymbolInfo.SymbolChar == '7')
            {
                additionalCheckMatches = SymbolMatchesNum_7(symbolGrid, sampleSymbolInfo);
            }
            else if (sampleSymbolInfo.SymbolChar == '8')
            {
                additionalCheckMatches = SymbolMatchesNum_8(symbolGrid, sampleSymbolInfo);
            }
            else if (sampleSymbolInfo.SymbolChar == '9')
            {
                additionalCheckMatches = SymbolMatchesNum_9(symbolGrid, sampleSymbolInfo);
            }
            else
            {
                additionalCheckMatches = base.AdditionalCheckIfCurrSymbolMatchesSample(symbolGrid, sampleSymbolInfo);
            }

            return additionalCheckMatches;
        }

        /// <summary>
        /// Zero test. It rejects the glyph outright when all four semicircle flags are set.
        /// Otherwise it requires the middle rows and columns to each cross exactly two strokes,
        /// separated by a wide enough gap and reaching close to the glyph's edges.
        /// </summary>
        protected bool SymbolMatchesNum_0(SymbolGrid symbolGrid, SampleSymbolInfo sampleSymbolInfo)
        {
            if (((symbolGrid.SemiciriclesStatus & SymbolGrid.Semicircle.UpperRight) > 0) &&
                    ((symbolGrid.SemiciriclesStatus & SymbolGrid.Semicircle.LowerRight) > 0) &&
                    ((symbolGrid.SemiciriclesStatus & SymbolGrid.Semicircle.LowerLeft) > 0) &&
                    ((symbolGrid.SemiciriclesStatus & SymbolGrid.Semicircle.UpperLeft) > 0))
            {
                return false;
            }

            int firstLookInd = 0;
            int lastLookInd = 0;
            SymbolGrid.SegmentOnGridLine segment1 = null;
            SymbolGrid.SegmentOnGridLine segment2 = null;
            SymbolGrid.SymbolGridLine gridLine = null;

            //Horizontal Segments
            firstLookInd = symbolGrid.SymbolHeight40thPercent;
            // The row range is symmetric around the middle, for example SymbolHeight40thPercent 20
            // with an inner height of 50 checks rows 20 to 30; if the range is empty the loop is
            // skipped and the row test passes.
            lastLookInd = symbolGrid.SymbolInnerBounds.Height - symbolGrid.SymbolHeight40thPercent;
            for (int rowInd = firstLookInd; rowInd <= lastLookInd; rowInd++)
            {
                gridLine = symbolGrid.HorGridLines[rowInd];
                // Exactly two segments are needed, one for each side of the ring; one or three
                // strokes on any row reject the glyph.
                if (gridLine.Segments.Count != 2)
                {
                    return false;
                }
                segment1 = gridLine.Segments[0];
                segment2 = gridLine.Segments[1];

                // The gap counts the cells between the segments: segment1 ending at 9 and segment2
                // starting at 20 gives 20 - 10 = 10. It must be at least 30% of the width, and the
                // strokes must start within 10% of the left and end within 10% of the right.
                if ((segment2.EndPoint1Coord - (segment1.EndPoint2Coord + 1) < symbolGrid.SymbolWidth30thPercent) ||
                    (segment1.EndPoint1Coord > symbolGrid.SymbolWidth10thPercent) ||
                    (segment2.EndPoint2Coord < (symbolGrid.SymbolInnerBounds.Right - symbolGrid.SymbolWidth10thPercent)))
                {
                    return false;
                }
            }


            //Vertical Segments
            firstLookInd = symbolGrid.SymbolWidth40thPercent;
            // The column range runs from SymbolWidth40thPercent up to the inner Right minus that
            // amount.
            lastLookInd = symbolGrid.SymbolInnerBounds.Right - symbolGrid.SymbolWidth40thPercent;
            for (int colInd = firstLookInd; colInd <= lastLookInd; colInd++)
            {
                gridLine = symbolGrid.VertGridLines[colInd];
                if (gridLine.Segments.Count != 2)
                {
                    return false;
                }
                segment1 = gridLine.Segments[0];
                segment2 = gridLine.Segments[1];

                // Same test as the rows, turned vertically: the gap must be at least 40% of the
                // height, with strokes reaching near the top and the bottom.
                if ((segment2.EndPoint1Coord - (segment1.EndPoint2Coord + 1) < symbolGrid.SymbolHeight40thPercent) ||
                    (segment1.EndPoint1Coord > symbolGrid.SymbolHeight10thPercent) ||
                    (segment2.EndPoint2Coord < (symbolGrid.SymbolInnerBounds.Bottom - symbolGrid.SymbolHeight10thPercent)))
                {
                    return false;
                }
            }

            return true;
        }

        /// <summary>
        /// Digits 1, 2, 4, 5 and 7 accept any grid here, so their match rests only on the shared
        /// comparison with the sample.
        /// </summary>
        protected bool SymbolMatchesNum_1(SymbolGrid symbolGrid, SampleSymbolInfo sampleSymbolInfo)
        {
            return true;
        }

        protected bool SymbolMatchesNum_2(SymbolGrid symbolGrid, SampleSymbolInfo sampleSymbolInfo)
        {
            return true;
        }

        protected bool SymbolMatchesNum_3(SymbolGrid symbolGrid, SampleSymbolInfo sampleSymbolInfo)
        {
            // Three: both right semicircles set and both left ones clear.
            return ((symbolGrid.SemiciriclesStatus & SymbolGrid.Semicircle.UpperLeft) != SymbolGrid.Semicircle.UpperLeft) &&
                    ((symbolGrid.SemiciriclesStatus & SymbolGrid.Semicircle.UpperRight) == SymbolGrid.Semicircle.UpperRight) &&
                    ((symbolGrid.SemiciriclesStatus & SymbolGrid.Semicircle.LowerLeft) != SymbolGrid.Semicircle.LowerLeft) &&
                    ((symbolGrid.SemiciriclesStatus & SymbolGrid.Semicircle.LowerRight) == SymbolGrid.Semicircle.LowerRight);
        }

        protected bool SymbolMatchesNum_4(SymbolGrid symbolGrid, SampleSymbolInfo sampleSymbolInfo)
        {
            return true;
        }

        protected bool SymbolMatchesNum_5(SymbolGrid symbolGrid, SampleSymbolInfo sampleSymbolInfo)
        {
            return true;
        }

        protected bool SymbolMatchesNum_6(SymbolGrid symbolGrid, SampleSymbolInfo sampleSymbolInfo)
        {
            // Six: both left and the lower-right semicircles set, upper-right clear.
            return ((symbolGrid.SemiciriclesStatus & SymbolGrid.Semicircle.UpperLeft) == SymbolGrid.Semicircle.UpperLeft) &&
                    ((symbolGrid.SemiciriclesStatus & SymbolGrid.Semicircle.UpperRight) != SymbolGrid.Semicircle.UpperRight) &&
                    ((symbolGrid.SemiciriclesStatus & SymbolGrid.Semicircle.LowerLeft) == SymbolGrid.Semicircle.LowerLeft) &&
                    ((symbolGrid.SemiciriclesStatus & SymbolGrid.Semicircle.LowerRight) == SymbolGrid.Semicircle.LowerRight);
        }

        protected bool SymbolMatchesNum_7(SymbolGrid symbolGrid, SampleSymbolInfo sampleSymbolInfo)
        {
            return true;
        }

        protected bool SymbolMatchesNum_8(SymbolGrid symbolGrid, SampleSymbolInfo sampleSymbolInfo)
        {
            // Eight: all four semicircle flags must be set.
            return ((symbolGrid.SemiciriclesStatus & SymbolGrid.Semicircle.UpperLeft) == SymbolGrid.Semicircle.UpperLeft) &&
                    ((symbolGrid.SemiciriclesStatus & SymbolGrid.Semicircle.UpperRight) == SymbolGrid.Semicircle.UpperRight) &&
                    ((symbolGrid.SemiciriclesStatus & SymbolGrid.Semicircle.LowerLeft) == SymbolGrid.Semicircle.LowerLeft) &&
                    ((symbolGrid.SemiciriclesStatus & SymbolGrid.Semicircle.LowerRight) == SymbolGrid.Semicircle.LowerRight);
        }

        protected bool SymbolMatchesNum_9(SymbolGrid symbolGrid, SampleSymbolInfo sampleSymbolInfo)
        {
            // Nine: both upper and the lower-right semicircles set, lower-left clear.
            return ((symbolGrid.SemiciriclesStatus & SymbolGrid.Semicircle.UpperLeft) == SymbolGrid.Semicircle.UpperLeft) &&
                    ((symbolGrid.SemiciriclesStatus & SymbolGrid.Semicircle.UpperRight) == SymbolGrid.Semicircle.UpperRight) &&
                    ((symbolGrid.SemiciriclesStatus & SymbolGrid.Semicircle.LowerLeft) != SymbolGrid.Semicircle.LowerLeft) &&
                    ((symbolGrid.SemiciriclesStatus & SymbolGrid.Semicircle.LowerRight) == SymbolGrid.Semicircle.LowerRight);
        }
    }
}

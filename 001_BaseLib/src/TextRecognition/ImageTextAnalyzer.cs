/*
 * Recognizes characters in a bitmap by comparing each glyph's dark pixels against sample glyphs
 * that a caller-supplied draw/measure delegate renders at startup. InitImageTextAnalyzer must run
 * first: it renders each of the NumOfSymbols characters from Get_I_th_Symbol into its own white
 * bitmap and records the tight bounds of that glyph. ReadCharacters can first grow the given text
 * area outward until each edge lies on a line with no dark pixel. It then repeatedly cuts off the
 * leftmost glyph with FindSymbolInnerBounds and hands it to ReadCharacter, which scores every
 * sample by pixel agreement after scaling. ReadCharacter also builds a SymbolGrid (dark runs per
 * row and column of a five-times enlarged copy, plus semicircle flags) that derived analyzers can
 * inspect in AdditionalCheckIfCurrSymbolMatchesSample.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Drawing.Text;

using Base_Lib.ExceptionHandling;
using Base_Lib.Drawing;


namespace Base_Lib.TextRecognition
{
    /// <summary>
    /// Derived classes supply the alphabet through NumOfSymbols and Get_I_th_Symbol, and may
    /// override IsDarkColor and AdditionalCheckIfCurrSymbolMatchesSample. _sampleSymbolInfos is
    /// only filled by InitImageTextAnalyzer, so that call has to come before any ReadCharacters
    /// call.
    /// </summary>
    public abstract class ImageTextAnalyzer
    {
        /// <summary>
        /// Called in two modes by InitImageTextAnalyzer. With measureSampleSymbol true it receives
        /// the measuring Graphics and x, y of 0, and must write the glyph's outer width and height
        /// into the ref parameters. With drawSampleSymbol true it must draw the text at (x, y) on a
        /// Graphics whose bitmap has just been cleared to white; the ref sizes are passed again but
        /// their new values are not read afterwards.
        /// </summary>
        public delegate void DrawOrMeasureTextDelegate(string text, bool measureSampleSymbol, bool drawSampleSymbol, Graphics graphics, 
                                                       int x, int y, ref int outerBounds_Width, ref int outerBounds_Height);

        /// <summary>
        /// Pairs a sample character with the bitmap it was rendered into. SymbolInnerBounds is
        /// assigned after construction from FindSymbolInnerBounds and marks the dark extent of the
        /// glyph inside that bitmap; ReadCharacter maps candidate pixels onto this area.
        /// </summary>
        public class SampleSymbolInfo
        {
            public SampleSymbolInfo(char symbolChar, Bitmap symbolBitmap)
            {
                _symbolChar = symbolChar;
                _symbolBitmap = symbolBitmap;
            }

            public char SymbolChar { get { return _symbolChar; } }
            public BitmapRectangle SymbolInnerBounds { get { return _symbolInnerBounds; } set { _symbolInnerBounds = value; } }
            public Bitmap SymbolBitmap { get { return _symbolBitmap; } }

            protected char _symbolChar;
            protected BitmapRectangle _symbolInnerBounds;
            protected Bitmap _symbolBitmap;
        }

        /// <summary>
        /// Run-length view of one glyph. For every row (HorGridLines) and every column
        /// (VertGridLines) of an enlarged copy it keeps the runs of dark pixels, shifted so the
        /// glyph's first dark row and first dark column are 0. Instances come only from
        /// GenerateSymbolGrid, which also fills the size fractions and the semicircle flags.
        /// </summary>
        public class SymbolGrid
        {
            /// <summary>
            /// Semicircles detected at the left and right sides of the upper and lower halves of a symbol.
            /// </summary>
            [Flags()]
            public enum Semicircle
            {
                /// <summary>
                /// Zero value, kept as the status when no side of either half passes the semicircle
                /// test; GenerateSymbolGrid ORs the other flags into it.
                /// </summary>
                Unchecked = 0,
                UpperLeft = 0x2,
                UpperRight = 0x4,
                LowerLeft = 0x8,
                LowerRight = 0x10
            }

            public ImageTextAnalyzer ImageTextAnalyzer { get { return _imageTextAnalyzer; } }
            /// <summary>
            /// Only GenerateSymbolGrid, through the protected setter, adds flags; readers such as
            /// AdditionalCheckIfCurrSymbolMatchesSample test them with bitwise AND.
            /// </summary>
            public Semicircle SemiciriclesStatus { get { return _semiciriclesStatus; } protected set { _semiciriclesStatus = value; } }

            protected SymbolGrid(ImageTextAnalyzer imageTextAnalyzer)
            {
                _imageTextAnalyzer = imageTextAnalyzer;
            }

            /// <summary>
            /// One scanned row or column of the enlarged glyph. Segments lists its dark runs in
            /// increasing order along the line, because the scan walks from low to high
            /// coordinates.
            /// </summary>
            public class SymbolGridLine
            {
                public SymbolGridLine(bool isHorLine, int gridlineCoord)
                {
                    _isHorLine = isHorLine;
                    _gridlineCoord = gridlineCoord;
                }

                public bool IsHorLine { get { return _isHorLine; } }
                public int GridlineCoord { get { return _gridlineCoord; } set { _gridlineCoord = value; } } //X coord for VERTICAL lines and Y coord for HORIZONTAL lines
                public List<SegmentOnGridLine> Segments { get { return _segments; } }

                public override string ToString()
                {
                    return string.Format("Coordinate:{0}, IsHor:{1}, Count:{2}", GridlineCoord, IsHorLine, Segments.Count);
                }

                protected bool _isHorLine;
                protected int _gridlineCoord;
                /// <summary>
                /// 60 is only the starting capacity; the list grows as needed.
                /// </summary>
                protected List<SegmentOnGridLine> _segments = new List<SegmentOnGridLine>(60);
            }

            /// <summary>
            /// A run of dark pixels on one gridline with inclusive end points, so a run covering
            /// 3..7 has length 7 - 3 + 1 = 5. A single dark pixel has both end points equal and a
            /// length of 1.
            /// </summary>
            public class SegmentOnGridLine
            {
                public SegmentOnGridLine(int endPoint1Coord, int endPoint2Coord)
                {
                    _endPoint1Coord = endPoint1Coord;
                    _endPoint2Coord = endPoint2Coord;
                }

                public int EndPoint1Coord { get { return _endPoint1Coord; } set { _endPoint1Coord = value; } } //X coord for HORIZONTAL lines and Y coord for VERTICAL lines
                public int EndPoint2Coord { get { return _endPoint2Coord; } set { _endPoint2Coord = value; } } //X coord for HORIZONTAL lines and Y coord for VERTICAL lines
                public int SegmentLength { get { return EndPoint2Coord - EndPoint1Coord + 1; } }

                public override string ToString()
                {
                    return string.Format("Coordinates:({0},{1}), Len:{2}", EndPoint1Coord, EndPoint2Coord, SegmentLength);
                }

                protected int _endPoint1Coord;
                protected int _endPoint2Coord;
            }

            /// <summary>
            /// Must run after both gridline lists are filled and trimmed. The first entry of each
            /// list is the first row or column that holds a dark pixel, so subtracting those
            /// coordinates moves the glyph's top-left dark corner to (0, 0). For example, a first
            /// dark column of 7 and a first dark row of 12 turn a row at Y 12 with run X 7..9 into
            /// a row at Y 0 with run 0..2.
            /// </summary>
            protected void InitInnerBounds()
            {
                //Eliminate excessive pixels, beyond the text contour, from inner bounds
                int excess_X = _vertGridLines[0].GridlineCoord;
                int excess_Y = _horGridLines[0].GridlineCoord;
                // Step 1 shifts rows: their own coordinate is a Y, so it loses excess_Y, and their
                // runs are X ranges, so they lose excess_X. Step 0 does the reverse for columns.
                for (int step = 1; step >= 0; step--)
                {
                    int excess_Coord;
                    int excess;
                    List<SymbolGridLine> gridLines;
                    if (step == 1)
                    {
                        gridLines = _horGridLines;
                        excess = excess_Y;
                        excess_Coord = excess_X;
                    }
                    else
                    {
                        gridLines = _vertGridLines;
                        excess = excess_X;
                        excess_Coord = excess_Y;
                    }

                    foreach (SymbolGridLine gridLine in gridLines)
                    {
                        gridLine.GridlineCoord -= excess;
                        foreach (SegmentOnGridLine segement in gridLine.Segments)
                        {
                            segement.EndPoint1Coord -= excess_Coord;
                            segement.EndPoint2Coord -= excess_Coord;
                        }
                    }
                }

                // After the shift both lists hold consecutive lines starting at 0, so the last
                // coordinate plus one is the glyph's height or width in the enlarged copy.
                int x = 0;
                int y = 0;
                int width = 0;
                int height = 0;
                if (_horGridLines.Count > 0)
                {
                    x = _vertGridLines[0].GridlineCoord;
                    width = _vertGridLines[_vertGridLines.Count - 1].GridlineCoord - x + 1;
                    y = _horGridLines[0].GridlineCoord;
                    height = _horGridLines[_horGridLines.Count - 1].GridlineCoord - y + 1;
                }

                _symbolInnerBounds = new BitmapRectangle(x, y, width, height);

                // Each fraction is rounded up. For a width of 47 they come to 5, 10, 16, 19 and
                // 24; the 30 value uses width / 3 (15.67 rounds up to 16), not 0.3 × width.
                _symbolWidth10thPercent = (int)Math.Ceiling(_symbolInnerBounds.Width * 0.1f);
                _symbolWidth20thPercent = (int)Math.Ceiling(_symbolInnerBounds.Width * 0.2f);
                _symbolWidth30thPercent = (int)Math.Ceiling(_symbolInnerBounds.Width / 3.0f);
                _symbolWidth40thPercent = (int)Math.Ceiling(_symbolInnerBounds.Width * 0.4f);
                _symbolWidth50thPercent = (int)Math.Ceiling(_symbolInnerBounds.Width * 0.5f);

                _symbolHeight10thPercent = (int)Math.Ceiling(_symbolInnerBounds.Height * 0.1f);
                _symbolHeight20thPercent = (int)Math.Ceiling(_symbolInnerBounds.Height * 0.2f);
                _symbolHeight30thPercent = (int)Math.Ceiling(_symbolInnerBounds.Height / 3.0f);
                _symbolHeight40thPercent = (int)Math.Ceiling(_symbolInnerBounds.Height * 0.4f);
                _symbolHeight50thPercent = (int)Math.Ceiling(_symbolInnerBounds.Height * 0.5f);
            }

            /// <summary>
            /// Every row between the first and the last dark row is kept, so after the shift index
            /// i in HorGridLines is the row at Y i. CheckIfHasLeftRightSemicircles relies on this
            /// when it indexes rows by coordinate; the same holds for columns in VertGridLines.
            /// </summary>
            public List<SymbolGridLine> HorGridLines { get { return _horGridLines; } } //_horGridLines are HORIZONTAL gridlines - Discovered by the Y coordinates and with segments defined by their X coordinates (sorry for confusing terminology)
            public List<SymbolGridLine> VertGridLines { get { return _vertGridLines; } } //_vertGridLines are VERTICAL gridlines - Discovered by the X coordinates and with segments defined by their Y coordinates (sorry for confusing terminology)
            public BitmapRectangle SymbolInnerBounds { get { return _symbolInnerBounds; } }

            public int SymbolWidth10thPercent { get { return _symbolWidth10thPercent; } }
            public int SymbolWidth20thPercent { get { return _symbolWidth20thPercent; } }
            public int SymbolWidth30thPercent { get { return _symbolWidth30thPercent; } }
            public int SymbolWidth40thPercent { get { return _symbolWidth40thPercent; } }
            public int SymbolWidth50thPercent { get { return _symbolWidth50thPercent; } }

            public int SymbolHeight10thPercent { get { return _symbolHeight10thPercent; } }
            public int SymbolHeight20thPercent { get { return _symbolHeight20thPercent; } }
            public int SymbolHeight30thPercent { get { return _symbolHeight30thPercent; } }
            public int SymbolHeight40thPercent { get { return _symbolHeight40thPercent; } }
            public int SymbolHeight50thPercent { get { return _symbolHeight50thPercent; } }

            /// <summary>
            /// Builds the grid in four passes: enlarge the glyph, scan rows and then columns into
            /// dark runs, normalize coordinates with InitInnerBounds, and finally test the upper
            /// and lower halves for semicircles. symbolBitmap is only read from; the enlarged copy
            /// and its Graphics are disposed before returning.
            /// </summary>
            public static SymbolGrid GenerateSymbolGrid(ImageTextAnalyzer imageTextAnalyzer, Bitmap symbolBitmap, BitmapRectangle symbolInnerBounds)
            {
                #region Ensure bitmap has borders not crossed by pixels and width, height five times larger than the original symbol rect
                BitmapRectangle origSymbolInnerBounds = symbolInnerBounds;
                Bitmap extendedSymbolBitmap = null;
                Graphics extendedSymbolBitmap_Graphics = null;
                int extendedBitmapScaleFactor = 5;

                // The source rectangle is the inner bounds grown by one pixel on each side and
                // then scaled by 5, so the copy has a margin around the glyph. A 10 × 14 glyph
                // becomes a 60 × 80 bitmap (5 × 12 by 5 × 16).
                extendedSymbolBitmap = new Bitmap(extendedBitmapScaleFactor * (symbolInnerBounds.Width + 2), extendedBitmapScaleFactor * (symbolInnerBounds.Height + 2));
                extendedSymbolBitmap_Graphics = Graphics.FromImage(extendedSymbolBitmap);
                extendedSymbolBitmap_Graphics.CompositingQuality = CompositingQuality.HighQuality; //Fine blending interpolation with the rest of the image is used
                extendedSymbolBitmap_Graphics.InterpolationMode = InterpolationMode.HighQualityBicubic; //More complex interpolation between pixels is used
                extendedSymbolBitmap_Graphics.SmoothingMode = SmoothingMode.HighQuality; //Set maximum quality for the smoothing
                extendedSymbolBitmap_Graphics.DrawImage(symbolBitmap, new Rectangle(0, 0, extendedSymbolBitmap.Width, extendedSymbolBitmap.Height),
                    new Rectangle(origSymbolInnerBounds.X - 1, origSymbolInnerBounds.Y - 1, origSymbolInnerBounds.Width + 2, origSymbolInnerBounds.Height + 2), GraphicsUnit.Pixel);

                // From here on all scanning works on the enlarged copy in its own coordinates, so
                // the bounds start at X 0 and Y 0.
                symbolBitmap = extendedSymbolBitmap;
                symbolInnerBounds = new BitmapRectangle(0, 0, symbolBitmap.Width, symbolBitmap.Height);
                #endregion

                SymbolGrid symbolGrid = new SymbolGrid(imageTextAnalyzer);
                List<SymbolGridLine> gridLines;
                int gridLinesEndingPoint_BestGuess;
                int numOfGridLinesToSearch;
                int segmentSearchInterval_FirstCoord;
                int segmentsEndingCoord_ExtraOffset;
                SymbolGridLine gridLine;
                bool pixelIsDark;
                for (int step = 1; step >= 0; step--) //Do this process for two times - one time row by row to search for horizontal gridlines, and another time column by column to search for vertical gridlines
                {
                    // Step 1 treats each Y as a gridline and walks X across the full width; step 0
                    // treats each X as a gridline and walks Y down the full height.
                    if (step == 1)
                    {
                        gridLines = symbolGrid._horGridLines;
                        gridLinesEndingPoint_BestGuess = symbolInnerBounds.Width;
                        numOfGridLinesToSearch = symbolInnerBounds.Height;
                        segmentSearchInterval_FirstCoord = symbolInnerBounds.Y;
                        segmentsEndingCoord_ExtraOffset = symbolInnerBounds.X;
                    }
                    else
                    {
                        gridLines = symbolGrid._vertGridLines;
                        gridLinesEndingPoint_BestGuess = symbolInnerBounds.Height;
                        numOfGridLinesToSearch = symbolInnerBounds.Width;
                        segmentSearchInterval_FirstCoord = symbolInnerBounds.X;
                        segmentsEndingCoord_ExtraOffset = symbolInnerBounds.Y;
                    }

                    for (int segmentSearchInterval_SecondCoord = 0; segmentSearchInterval_SecondCoord < numOfGridLinesToSearch;
                        segmentSearchInterval_SecondCoord++)
                    {
                        // Absolute coordinate of the row or column being scanned; because the
                        // bounds start at 0, it equals the loop counter.
                        int currentSegmentSearchInterval_SecondCoord = segmentSearchInterval_FirstCoord + segmentSearchInterval_SecondCoord;

                        gridLine = new SymbolGridLine(step == 1, currentSegmentSearchInterval_SecondCoord);

                        int numOfConsecutiveLightPixels = 0;
                        int currentSegmentCoord_EndPoint1 = -1;
                        int currentSegmentCoord_EndPoint2 = -1;
                        int segmentSearchingEndPoint_FurthestPossibleDistanceCoord = gridLinesEndingPoint_BestGuess;

                        for (int segmentAtLineCoord = segmentsEndingCoord_ExtraOffset, 
                            segmentSearchInterval_AcrossCoord = 0;
                            segmentSearchInterval_AcrossCoord < segmentSearchingEndPoint_FurthestPossibleDistanceCoord;  
                            segmentAtLineCoord++, segmentSearchInterval_AcrossCoord++)
                        {
                            int x;
                            int y;
                            if (step == 1)
                            {
                                x = segmentAtLineCoord;
                                y = currentSegmentSearchInterval_SecondCoord;
                            }
                            else
                            {
                                x = currentSegmentSearchInterval_SecondCoord;
                                y = segmentAtLineCoord;
                            }

                            // Uses the non-sample form of the darkness test; a derived override of
                            // IsDarkColor applies here as well.
                            pixelIsDark = symbolGrid.ImageTextAnalyzer.IsDarkColor(symbolBitmap.GetPixel(x, y));

                            // A dark pixel opens a new run if none is open; otherwise it moves the
                            // end of the open run.
                            if (pixelIsDark)
                            {
                                numOfConsecutiveLightPixels = 0;
                                if (currentSegmentCoord_EndPoint1 < 0)
                                {
                                    currentSegmentCoord_EndPoint1 = segmentAtLineCoord;
                                }
                                else
                                {
                                    currentSegmentCoord_EndPoint2 = segmentAtLineCoord;
                                }
                            }
                            else
                            {
                                numOfConsecutiveLightPixels++;
                            }

                            // A run is closed by the first light pixel after it, or at the last
                            // pixel of the line, so a run that touches the end of the line is
                            // still recorded. For example, dark pixels at 4, 5 and 6 followed by a
                            // light pixel at 7 give segment 4..6 when the scan reaches 7. A single
                            // dark pixel gets EndPoint2 equal to EndPoint1.
                            if (numOfConsecutiveLightPixels >= 1 || segmentSearchInterval_AcrossCoord == segmentSearchingEndPoint_FurthestPossibleDistanceCoord - 1)
                            {
                                if (currentSegmentCoord_EndPoint1 >= 0)
                                {
                                    if (currentSegmentCoord_EndPoint2 < 0)
                                    {
                                        currentSegmentCoord_EndPoint2 = currentSegmentCoord_EndPoint1;
                                    }

                                    gridLine.Segments.Add(new SegmentOnGridLine(currentSegmentCoord_EndPoint1, currentSegmentCoord_EndPoint2));
                                }
                            }

                            // Resetting after a light pixel makes the next dark pixel start a
                            // separate run instead of extending the closed one.
                            if (numOfConsecutiveLightPixels >= 1)
                            {
                                currentSegmentCoord_EndPoint1 = -1;
                                currentSegmentCoord_EndPoint2 = -1;
                            }
                        }

                        // Lines before the first one with a dark pixel are dropped. Once one line
                        // has been kept, every later line is kept too, including empty ones, so
                        // the list stays contiguous and can be indexed by coordinate.
                        if (gridLines.Count > 0 || gridLine.Segments.Count > 0)
                        {
                            gridLines.Add(gridLine);
                        }
                    }

                    //Make sure to eliminate completely white columns at the end of list of lines - that is, 
                    //  make sure last grid line is never pure white containing no segments
                    for (int gridLineId = gridLines.Count - 1; gridLineId >= 0; gridLineId--)
                    {
                        // Removes empty lines from the end until one with a run is found, so the
                        // first and last entries both touch the glyph.
                        gridLine = gridLines[gridLineId];
                        if (gridLine.Segments.Count > 0)
                        {
                            break;
                        }
                        else
                        {
                            gridLines.RemoveAt(gridLineId);
                        }
                    }
                }

                // Needs both lists complete, which is why it runs only after both scan passes.
                symbolGrid.InitInnerBounds();

                bool hasLefSemicircle;
                bool hasRightSemicircle;
                int topCoord;
                int bottomCoord;
                for (int stage = 1; stage >= 0; stage--) //Stage 1 - Upper semicircles are being checked; Stage 0 - Lower semicircles are being checked
                {
                    if (stage == 1)
                    {
                        topCoord = 0;
                        // The upper half spans rows 0 to the rounded-up half height; the lower
                        // half starts on that same row, so the middle row belongs to both halves.
                        bottomCoord = symbolGrid.SymbolHeight50thPercent;
                    }
                    else
                    {
                        topCoord = symbolGrid.SymbolHeight50thPercent;
                        bottomCoord = symbolGrid.SymbolInnerBounds.Bottom;
                    }
                    symbolGrid.CheckIfHasLeftRightSemicircles(stage == 1, topCoord, bottomCoord, out hasLefSemicircle, out hasRightSemicircle);

                    if (hasLefSemicircle)
                    {
                        if (stage == 1)
                        {
                            symbolGrid.SemiciriclesStatus |= Semicircle.UpperLeft;
                        }
                        else
                        {
                            symbolGrid.SemiciriclesStatus |= Semicircle.LowerLeft;
                        }
                    }
                    if (hasRightSemicircle)
                    {
                        if (stage == 1)
                        {
                            symbolGrid.SemiciriclesStatus |= Semicircle.UpperRight;
                        }
                        else
                        {
                            symbolGrid.SemiciriclesStatus |= Semicircle.LowerRight;
                        }
                    }
                }

                // The enlarged copy is always created above, so both objects are released here.
                if (extendedSymbolBitmap != null)
                {
                    extendedSymbolBitmap_Graphics.Dispose();
                    extendedSymbolBitmap.Dispose();
                }

                return symbolGrid;
            }

            /// <summary>
            /// Checks whether the symbol has a semicircle at its left and/or right side within the given vertical range
            /// (the upper or the lower half of the symbol).
            /// </summary>
            protected void CheckIfHasLeftRightSemicircles(bool checkForSymbolUpperSemicircles, int top_Y, int bottom_Y,
                out bool hasLefSemicircle, out bool hasRightSemicircle)
            {
                // Both outputs start false and stay false for a side unless three checks pass. (1)
                // Rows in the middle of the range reach near that side. (2) Some middle column has
                // strokes close to both top_Y and bottom_Y. (3) Walking columns inward from that
                // side finds enough consecutive columns with a gap of more than three light pixels
                // between two strokes. Rows and columns are looked up by coordinate, which works
                // because grid coordinates start at 0 and have no gaps.
                hasLefSemicircle = false;
                hasRightSemicircle = false;
                SymbolGridLine gridLine = null;
                BitmapRectangle outerBounds = this.SymbolInnerBounds;

                int height = bottom_Y + 1 - top_Y;
                // Tolerance for check (2). For a range of 0..24 (height 25) it is ceil(3.75) = 4
                // pixels.
                int maxHorLineHeight = (int)Math.Ceiling(0.15f * height);

                int numOfHorLines = bottom_Y - top_Y + 1;
                int middleCoord = (top_Y + bottom_Y) >> 1;
                int startingSearchCoord;
                int endingSearchCoord;

                // Check (1) looks at rows within 20 % of the range on either side of its middle.
                // For 0..24 the middle is 12 and the offset is ceil(5) = 5, so rows 7..17 are
                // examined.
                startingSearchCoord = middleCoord - (int)Math.Ceiling(0.2 * numOfHorLines);
                endingSearchCoord = middleCoord + (int)Math.Ceiling(0.2 * numOfHorLines);

                // Each edge flag starts true. It is cleared by any non-empty row in the band whose
                // first run starts, or whose last run ends, more than a third of the width from
                // that side. Empty rows are ignored.
                bool hasLeftEdge = true;
                bool hasRightEdge = true;
                for (int gridLineId = startingSearchCoord; gridLineId <= endingSearchCoord; gridLineId++)
                {
                    gridLine = this.HorGridLines[gridLineId];
                    if (gridLine.Segments.Count < 1)
                    {
                        continue;
                    }

                    var firstSegment = gridLine.Segments[0];
                    SegmentOnGridLine lastSegment;
                    if (gridLine.Segments.Count >= 2)
                    {
                        lastSegment = gridLine.Segments[gridLine.Segments.Count - 1];
                    }
                    else
                    {
                        lastSegment = firstSegment;
                    }

                    var leftDist = firstSegment.EndPoint1Coord - outerBounds.X;
                    if (leftDist > SymbolWidth30thPercent)
                    {
                        hasLeftEdge = false;
                    }

                    var rightDist = outerBounds.Right - lastSegment.EndPoint2Coord;
                    if (rightDist > SymbolWidth30thPercent)
                    {
                        hasRightEdge = false;
                    }

                    // Once both flags are cleared, no later row can restore them.
                    if (!hasLeftEdge && !hasRightEdge)
                    {
                        break;
                    }
                }

                // Check (2) uses columns around the middle index, a tenth of the column count on
                // each side. With 47 columns the offset is ceil(4.7) = 5 around index 23, which
                // gives columns 18..28.
                var numOfVertLines_ElevationRange = (int)Math.Ceiling(0.1f * this.VertGridLines.Count);
                startingSearchCoord = this.VertGridLines.Count >> 1;
                startingSearchCoord -= numOfVertLines_ElevationRange;
                endingSearchCoord = this.VertGridLines.Count >> 1;
                endingSearchCoord += numOfVertLines_ElevationRange;

                // The minimum distances start at the full height, and columns with fewer than two
                // runs leave them unchanged. If no middle column qualifies, they stay at that
                // height, which normally exceeds the tolerance and fails the check.
                float distFromClosestPoint_To_Top_Y = outerBounds.Height;
                float distFromClosestPoint_To_Bottom_Y = outerBounds.Height;
                float dist;
                for (int gridLineId = startingSearchCoord; gridLineId <= endingSearchCoord; gridLineId++)
                {
                    gridLine = this.VertGridLines[gridLineId];
                    if (gridLine.Segments.Count < 2)
                    {
                        continue;
                    }

                    SegmentOnGridLine upperSegment;
                    SegmentOnGridLine lowerSegment;

                    // For the upper half the two topmost runs of the column are used; for the
                    // lower half, the two bottommost.
                    if (checkForSymbolUpperSemicircles)
                    {
                        upperSegment = gridLine.Segments[0];
                        lowerSegment = gridLine.Segments[1];
                    }
                    else
                    {
                        upperSegment = gridLine.Segments[gridLine.Segments.Count - 2];
                        lowerSegment = gridLine.Segments[gridLine.Segments.Count - 1];
                    }

                    // The distance is 0 when top_Y falls inside the run; otherwise it is the gap
                    // to the nearer end. For example, a run 2..4 against top_Y 0 gives 2.
                    if (upperSegment.EndPoint2Coord < top_Y)
                    {
                        dist = top_Y - upperSegment.EndPoint2Coord;
                    }
                    else if (upperSegment.EndPoint1Coord > top_Y)
                    {
                        dist = upperSegment.EndPoint1Coord - top_Y;
                    }
                    else
                    {
                        dist = 0;
                    }

                    if (dist < distFromClosestPoint_To_Top_Y)
                    {
                        distFromClosestPoint_To_Top_Y = dist;
                    }

                    // Same distance rule for the lower run against bottom_Y.
                    if (lowerSegment.EndPoint2Coord < bottom_Y)
                    {
                        dist = bottom_Y - lowerSegment.EndPoint2Coord;
                    }
                    else if (lowerSegment.EndPoint1Coord > bottom_Y)
                    {
                        dist = lowerSegment.EndPoint1Coord - bottom_Y;
                    }
                    else
                    {
                        dist = 0;
                    }

                    if (dist < distFromClosestPoint_To_Bottom_Y)
                    {
                        distFromClosestPoint_To_Bottom_Y = dist;
                    }

                    // Both distances are already as small as they can get, so the remaining
                    // columns cannot change the result.
                    if (distFromClosestPoint_To_Top_Y == 0 && distFromClosestPoint_To_Bottom_Y == 0)
                    {
                        break;
                    }
                }

                // Check (2) passes only when both the top and the bottom of the range lie within
                // maxHorLineHeight of a stroke in some middle column. The two minima may come from
                // different columns.
                if (distFromClosestPoint_To_Top_Y > maxHorLineHeight || distFromClosestPoint_To_Bottom_Y > maxHorLineHeight)
                {
                    //Fail the check
                    return;
                }

                // Rounds to the nearest integer: 47 columns give (int)(4.7 + 0.5) = 5 consecutive
                // columns needed.
                int min_numOfConsecutiveVertSegments = (int)((float)VertGridLines.Count * 0.1f + 0.5f);

                for (int step = 1; step >= 0; step--) //First check the left side, after that check the right side
                {
                    int numOfSemicircleIndications = 0;
                    int numOfConsecutiveVertSegments = 0;

                    int startingSearchCoord2;
                    int endingSearchCoord2;
                    int gridLineIdIncDecrement;

                    if (step == 1)
                    {
                        // The left side pre-increments from -1, so it walks column indexes 0, 1,
                        // ... and stops at the index equal to the half width. Since columns are
                        // contiguous from 0, an index equals a column coordinate.
                        startingSearchCoord2 = -1;
                        endingSearchCoord2 = this.SymbolWidth50thPercent;
                        gridLineIdIncDecrement = 1;
                        // A passed check (1) counts as the first indication; check (3) runs only
                        // when it holds for this side.
                        if (hasLeftEdge)
                        {
                            numOfSemicircleIndications++;
                        }
                    }
                    else
                    {
                        // The right side walks down from the last column and stops at Right -
                        // (half width - 1). With 47 columns, Right is 46 and the half width is 24,
                        // so the walk stops at column 23.
                        startingSearchCoord2 = this.VertGridLines.Count;
                        endingSearchCoord2 = this.SymbolInnerBounds.Right - (this.SymbolWidth50thPercent - 1);
                        gridLineIdIncDecrement = -1;
                        if (hasRightEdge)
                        {
                            numOfSemicircleIndications++;
                        }
                    }

                    bool encounteredSegmentOnBeforeGridline = false;
                    bool searchInterrupted = false;
                    if (numOfSemicircleIndications == 1)
                    {
                        while (true)
                        {
                            startingSearchCoord2 += gridLineIdIncDecrement;
                            gridLine = this.VertGridLines[startingSearchCoord2];

                            SegmentOnGridLine upperSegment = null;
                            SegmentOnGridLine lowerSegment = null;

                            // With a single run in the column, the upper half gets it as the upper
                            // run and no lower run; the lower half also uses it as the upper run.
                            if (gridLine.Segments.Count > 0)
                            {
                                if (checkForSymbolUpperSemicircles)
                                {
                                    upperSegment = gridLine.Segments[0];
                                    if (gridLine.Segments.Count > 1)
                                    {
                                        lowerSegment = gridLine.Segments[1];
                                    }
                                }
                                else if (gridLine.Segments.Count > 1)
                                {
                                    upperSegment = gridLine.Segments[gridLine.Segments.Count - 2];
                                    lowerSegment = gridLine.Segments[gridLine.Segments.Count - 1];
                                }
                                else
                                {
                                    upperSegment = gridLine.Segments[gridLine.Segments.Count - 1];
                                }
                            }

                            // Runs lying wholly more than a tenth of the height plus one pixel
                            // above top_Y or below bottom_Y are discarded. If only one run
                            // survives, it stands in for both, which makes the gap computed below
                            // negative.
                            if (upperSegment != null)
                            {
                                //Skip gray noise from shadow or artifacts of image compression
                                if ((upperSegment.EndPoint1Coord > bottom_Y + this.SymbolHeight10thPercent + 1 ||
                                     upperSegment.EndPoint2Coord < top_Y - this.SymbolHeight10thPercent - 1))
                                {
                                    upperSegment = null;
                                }

                                if (lowerSegment != null)
                                {
                                    if ((lowerSegment.EndPoint1Coord > bottom_Y + this.SymbolHeight10thPercent + 1 ||
                                         lowerSegment.EndPoint2Coord < top_Y - this.SymbolHeight10thPercent - 1))
                                    {
                                        lowerSegment = null;
                                    }
                                }

                                if (upperSegment == null)
                                {
                                    upperSegment = lowerSegment;
                                }
                                else
                                {
                                    if (lowerSegment == null)
                                    {
                                        lowerSegment = upperSegment;
                                    }
                                }
                            }

                            // Columns before the first usable one are skipped. After a usable
                            // column has been seen, a column without a usable run ends the walk as
                            // interrupted.
                            if (upperSegment == null)
                            {
                                if (!encounteredSegmentOnBeforeGridline)
                                {
                                    continue;
                                }
                                searchInterrupted = true;
                                break;
                            }

                            encounteredSegmentOnBeforeGridline = true;

                            // The gap is the number of light pixels between the two runs. Runs
                            // 3..5 and 10..12 give 10 - 6 = 4, which counts; the same run used as
                            // both gives a negative gap, which does not.
                            int segmentLen = lowerSegment.EndPoint1Coord - (upperSegment.EndPoint2Coord + 1);
                            if (segmentLen > 3)
                            {
                                numOfConsecutiveVertSegments++;
                            }
                            else if ((step == 1 && gridLine.GridlineCoord == this.SymbolWidth40thPercent)
                                 || (step == 0 && gridLine.GridlineCoord == this.SymbolInnerBounds.Right - this.SymbolWidth40thPercent))
                            {
                                // A column without a wide gap that lies exactly at the 40 % mark
                                // from this side interrupts the walk. Any other such column only
                                // resets the consecutive count.
                                searchInterrupted = true;
                                break;
                            }
                            else
                            {
                                numOfConsecutiveVertSegments = 0;
                            }

                            // The end column is processed before stopping, so it can still add to
                            // the count.
                            if (startingSearchCoord2 == endingSearchCoord2)
                            {
                                break;
                            }
                        }

                        // The count compared here is the run of columns still in progress when the
                        // walk ends, not the longest run seen along the way.
                        if (!searchInterrupted && numOfConsecutiveVertSegments >= min_numOfConsecutiveVertSegments)
                        {
                            numOfSemicircleIndications++;
                        }
                    }

                    // Two indications mean checks (1) and (3) both passed for this side; check (2)
                    // has already returned early if it failed.
                    if (numOfSemicircleIndications >= 2)
                    {
                        if (step == 1)
                        {
                            hasLefSemicircle = true;
                        }
                        else
                        {
                            hasRightSemicircle = true;
                        }
                    }
                }
            }

            protected ImageTextAnalyzer _imageTextAnalyzer;
            protected BitmapRectangle _symbolInnerBounds;

            protected int _symbolWidth10thPercent;
            protected int _symbolWidth20thPercent;
            protected int _symbolWidth30thPercent;
            protected int _symbolWidth40thPercent;
            protected int _symbolWidth50thPercent;

            protected int _symbolHeight10thPercent;
            protected int _symbolHeight20thPercent;
            protected int _symbolHeight30thPercent;
            protected int _symbolHeight40thPercent;
            protected int _symbolHeight50thPercent;

            /// <summary>
            /// Stays Unchecked until GenerateSymbolGrid adds flags.
            /// </summary>
            protected Semicircle _semiciriclesStatus = Semicircle.Unchecked;
            protected List<SymbolGridLine> _horGridLines = new List<SymbolGridLine>(60);
            protected List<SymbolGridLine> _vertGridLines = new List<SymbolGridLine>(60);
        }

        /// <summary>
        /// Right and Bottom are inclusive pixel coordinates: X 4 with Width 10 gives Right 13. An
        /// empty or negative size yields 0 rather than a coordinate left of X.
        /// </summary>
        public class BitmapRectangle : NorvovikRectangle
        {
            public BitmapRectangle() { }
            public BitmapRectangle(BitmapRectangle bitmapRectangle) : base(bitmapRectangle)
            {
            }
            public BitmapRectangle(int x, int y, int width, int height) : base(x, y, width, height) { }

            public override int Right
            {
                get
                {
                    if (Width <= 0)
                    {
                        return 0;
                    }
                    return X + Width - 1;
                }
            }

            public override int Bottom
            {
                get
                {
                    if (Height <= 0)
                    {
                        return 0;
                    }
                    return Y + Height - 1;
                }
            }
        }

        /// <summary>
        /// Uses a 50 × 50 maximum sample size.
        /// </summary>
        public ImageTextAnalyzer(int bitmap_DPI, DrawOrMeasureTextDelegate drawOrMeasureText) :
            this(bitmap_DPI, drawOrMeasureText, 50, 50)
        { }

        public ImageTextAnalyzer(int bitmap_DPI, DrawOrMeasureTextDelegate drawOrMeasureText, int sampleSymbolMaxWidth, int sampleSymbolMaxHeight)
        {
            _bitmap_DPI = bitmap_DPI;
            _drawOrMeasureText = drawOrMeasureText;
            // 20 pixels are added to each maximum; this size is used only for the measuring
            // bitmap, so the defaults give 70 × 70.
            _sampleSymbolMaxWidth = sampleSymbolMaxWidth + 20;
            _sampleSymbolMaxHeight = sampleSymbolMaxHeight + 20;
        }

        /// <summary>
        /// Fills _sampleSymbolInfos and has to complete before ReadCharacters is used. The loop
        /// runs from NumOfSymbols down to 0. The first pass, at index NumOfSymbols, only creates
        /// the maximum-size bitmap whose Graphics then serves as the measuring surface for every
        /// later pass. Because of this order the measure call always receives that Graphics.
        /// </summary>
        public void InitImageTextAnalyzer()
        {
            Graphics measurementGraphicsHolder;
            Bitmap sampleSymbolBitmap;
            Graphics sampleSymbolGraphics;
            int bitmapWidth;
            int bitmapHeight;
            int sampleSymbolTop = 5;
            int sampleSymbolLeft = 5;

            measurementGraphicsHolder = null;

            // Sized for exactly NumOfSymbols samples; slots are filled from the highest index
            // down.
            _sampleSymbolInfos = new SampleSymbolInfo[NumOfSymbols];

            int sampleSymbolOuterBounds_Width = 0;
            int sampleSymbolOuterBounds_Height = 0;

            for (int symbolInd = NumOfSymbols; symbolInd >= 0; symbolInd--)
            {
                char symbolChar;
                if (symbolInd < NumOfSymbols)
                {
                    symbolChar = Get_I_th_Symbol(symbolInd);

                    //Measure the requried bitmap size
                    _drawOrMeasureText(new string(symbolChar, 1), true, false, measurementGraphicsHolder,
                        0, 0, ref sampleSymbolOuterBounds_Width, ref sampleSymbolOuterBounds_Height);

                    // The glyph is drawn 5 pixels in from the top-left, so the bitmap adds 5 on
                    // each side. A glyph measured at 20 × 30 gets a 30 × 40 bitmap.
                    bitmapWidth = (sampleSymbolLeft << 1) + sampleSymbolOuterBounds_Width;
                    bitmapHeight = (sampleSymbolTop << 1) + sampleSymbolOuterBounds_Height;
                }
                else
                {
                    bitmapWidth = _sampleSymbolMaxWidth;
                    bitmapHeight = _sampleSymbolMaxHeight;
                }

                sampleSymbolBitmap = new Bitmap(bitmapWidth, bitmapHeight);

                // Gives the sample bitmap the DPI passed to the constructor, so fonts sized in
                // points render at that resolution.
                sampleSymbolBitmap.SetResolution(_bitmap_DPI, _bitmap_DPI);
                
                sampleSymbolGraphics = Graphics.FromImage(sampleSymbolBitmap);
                sampleSymbolGraphics.CompositingQuality = CompositingQuality.HighQuality; //Fine blending interpolation with the rest of the image is used
                sampleSymbolGraphics.InterpolationMode = InterpolationMode.HighQualityBicubic; //More complex interpolation between pixels is used
                sampleSymbolGraphics.SmoothingMode = SmoothingMode.HighQuality; //Set maximum quality for the smoothing
                sampleSymbolGraphics.TextRenderingHint = TextRenderingHint.ClearTypeGridFit;
                sampleSymbolGraphics.TextContrast = 12;


                if (symbolInd < NumOfSymbols)
                {
                    // A white background keeps everything except the drawn glyph light for the
                    // darkness test.
                    sampleSymbolGraphics.Clear(Color.White);
                }
                else
                {
                    // The sentinel pass keeps this Graphics for measuring and skips drawing.
                    measurementGraphicsHolder = sampleSymbolGraphics;
                    continue;
                }

                symbolChar = Get_I_th_Symbol(symbolInd);

                //Draw text on the sample bitmap
                _drawOrMeasureText(new string(symbolChar, 1), false, true, sampleSymbolGraphics,
                    sampleSymbolLeft, sampleSymbolTop, ref sampleSymbolOuterBounds_Width, ref sampleSymbolOuterBounds_Height);

                SampleSymbolInfo sampleSymbolInfo = new SampleSymbolInfo(symbolChar, sampleSymbolBitmap);
                BitmapRectangle textOuterBounds = new BitmapRectangle(0, 0, sampleSymbolInfo.SymbolBitmap.Width, sampleSymbolInfo.SymbolBitmap.Height);
                // Samples are bounded with isSampleSymbol true, so their right edge is the
                // outermost dark column rather than the end of the first dark run. A glyph without
                // dark pixels, or one smaller than 3 × 5, makes this null, and initialization
                // throws.
                sampleSymbolInfo.SymbolInnerBounds = this.FindSymbolInnerBounds(sampleSymbolInfo.SymbolBitmap, textOuterBounds, true);
                if (sampleSymbolInfo.SymbolInnerBounds == null)
                {
                    ExceptionProcessor.ThrowSpirolsException("Sample symbol was not properly initialized!");
                }

                _sampleSymbolInfos[symbolInd] = sampleSymbolInfo;
            }
        }

        /// <summary>
        /// Weighted brightness in the range 0..255 using 0.299, 0.587 and 0.114 weights. Pure red
        /// gives 255 × 0.299 = 76.2, which is dark at the 110 threshold; pure green gives 149.7,
        /// which is light.
        /// </summary>
        public static float GetColorBrightness(Color color)
        {
            return (color.R * 299 + color.G * 587 + color.B * 114) / 1000f;
        }

        protected bool IsDarkColor(Color color)
        {
            // Forwards to the virtual overload, so a derived override also decides darkness for
            // candidate pixels.
            return IsDarkColor(color, false);
        }

        /// <summary>
        /// A pixel is dark when its brightness is at most 110, inclusive: gray (110, 110, 110) is
        /// dark, (111, 111, 111) is not. The base version ignores isSampleSymbol; overrides can use
        /// it to treat sample pixels differently.
        /// </summary>
        public virtual bool IsDarkColor(Color color, bool isSampleSymbol)
        {
            int darkBrightnessThreshold;
            darkBrightnessThreshold = 110;

            return GetColorBrightness(color) <= darkBrightnessThreshold;
        }

        /// <summary>
        /// parsedTextOuterBounds is both input and output. On a normal return it holds the possibly
        /// grown search area, with the X that was advanced while reading put back. The list is
        /// empty when growing would reach the bitmap edge while still touching dark pixels, or when
        /// the height is below MIN_SYMBOL_HEIGHT. Otherwise it holds up to maxNumOfCharsToRead
        /// characters, read left to right until a glyph is not found or not matched.
        /// </summary>
        public List<char> ReadCharacters(Bitmap bitmap, ref BitmapRectangle parsedTextOuterBounds, int maxNumOfCharsToRead, bool adjusTextOuterBounds)
        {
            List<char> listRes = new List<char>(2);

            bool isHorizontalLine;
            int lineCoord = 0;
            int endPoint1Coord = 0;
            int endPoint2Coord;
            int lineBeyondEnd_Coord;
            int lineIncrement;
            if (adjusTextOuterBounds)
            {
                // Side 0 moves the top edge up, side 1 the bottom edge down, side 2 the left edge
                // left, side 3 the right edge right. The top and bottom scans span X..Right as
                // given; the left and right scans use Y..Bottom after the top and bottom have
                // grown.
                for (int side = 0; side < 4; side++) //Search from top, bottom, left, right
                {
                    if (side == 0 || side == 1) //Search horizontal
                    {
                        isHorizontalLine = true;
                        endPoint1Coord = parsedTextOuterBounds.X;
                        endPoint2Coord = parsedTextOuterBounds.Right;
                        if (side == 0)
                        {
                            lineCoord = parsedTextOuterBounds.Y;
                            lineBeyondEnd_Coord = 0;
                            lineIncrement = -1;
                        }
                        else
                        {
                            lineCoord = parsedTextOuterBounds.Bottom;
                            lineBeyondEnd_Coord = bitmap.Height - 1;
                            lineIncrement = 1;
                        }
                    }
                    else //Search vertical
                    {
                        isHorizontalLine = false;
                        endPoint1Coord = parsedTextOuterBounds.Y;
                        endPoint2Coord = parsedTextOuterBounds.Bottom;
                        if (side == 2)
                        {
                            lineCoord = parsedTextOuterBounds.X;
                            lineBeyondEnd_Coord = 0;
                            lineIncrement = -1;
                        }
                        else
                        {
                            lineCoord = parsedTextOuterBounds.Right;
                            lineBeyondEnd_Coord = bitmap.Width - 1;
                            lineIncrement = 1;
                        }
                    }

                    bool predicted = false;
                    bool reachedBorder = true;
                    // Moves outward one line at a time while the line still contains a dark pixel.
                    // It stops on the first line without one, or at the bitmap border, where
                    // reachedBorder stays true.
                    while (true)
                    {
                        bool lineIntersectsSymbol = LineIntersectsSymbol(isHorizontalLine, lineCoord, endPoint1Coord, endPoint2Coord, bitmap, false);
                        if (lineIntersectsSymbol == false)
                        {
                            reachedBorder = false;
                            break;
                        }

                        if (!((lineIncrement > 0 && lineCoord < lineBeyondEnd_Coord) || (lineIncrement < 0 && lineCoord > lineBeyondEnd_Coord)))
                        {
                            break;
                        }

                        lineCoord += lineIncrement;
                        predicted = true;
                    }

                    //Search direction reached the border while still intersecting the text
                    if (reachedBorder)
                    {
                        // The text touches the bitmap edge on this side. Bounds already grown on
                        // earlier sides stay grown in the returned rectangle.
                        return listRes;
                    }

                    // lineCoord now holds the first clear line, and the edge is moved onto it. For
                    // example, a top edge at Y 10 with rows 10 and 9 dark and row 8 clear ends at
                    // 8, so Height grows by 2 and Y becomes 8.
                    if (predicted == true)
                    {
                        if (side == 0 || side == 1)
                        {
                            if (side == 0)
                            {
                                parsedTextOuterBounds.Height += parsedTextOuterBounds.Y - lineCoord;
                                parsedTextOuterBounds.Y = lineCoord;
                            }
                            else
                            {
                                parsedTextOuterBounds.Height = lineCoord - parsedTextOuterBounds.Y + 1;
                            }
                        }
                        else if (side == 2)
                        {
                            parsedTextOuterBounds.Width += parsedTextOuterBounds.X - lineCoord;
                            parsedTextOuterBounds.X = lineCoord;
                        }
                        else
                        {
                            parsedTextOuterBounds.Width = lineCoord - parsedTextOuterBounds.X + 1;
                        }
                    }
                }
            }

            // Saves the grown bounds so they can be restored after the reading loop moves X.
            int innerBounds_Left = parsedTextOuterBounds.X;
            int innerBounds_Top = parsedTextOuterBounds.Y;
            int innerBounds_Width = parsedTextOuterBounds.Width;
            int innerBounds_Height = parsedTextOuterBounds.Height;

            if (parsedTextOuterBounds.Height < MIN_SYMBOL_HEIGHT)
            {
                return listRes;
            }
            while (listRes.Count < maxNumOfCharsToRead)
            {
                // Searches from the current X, so each pass finds the next glyph to the right of
                // the previous match.
                BitmapRectangle symbolInnerBounds = FindSymbolInnerBounds(bitmap, parsedTextOuterBounds, false);
                if (symbolInnerBounds != null)
                {
                    if (ReadCharacter(bitmap, symbolInnerBounds, out char chr))
                    {
                        listRes.Add(chr);
                        // The next search starts one column to the right of the matched glyph.
                        parsedTextOuterBounds.X = symbolInnerBounds.Right + 1;
                    }
                    else
                    {
                        break;
                    }
                }
                else
                {
                    break;
                }
            }

            // Puts back the area as it was before reading, so the caller gets the grown bounds and
            // not the last search position.
            parsedTextOuterBounds.X = innerBounds_Left;
            parsedTextOuterBounds.Y = innerBounds_Top;
            parsedTextOuterBounds.Width = innerBounds_Width;
            parsedTextOuterBounds.Height = innerBounds_Height;

            return listRes;
        }

        /// <summary>
        /// Finds the tight box of the leftmost glyph in textOuterBounds in four scans: columns from
        /// the left for x1, then x2, then rows limited to x1..x2 from the top for y1 and from the
        /// bottom for y2. Any scan that does not finish, or a result smaller than MIN_SYMBOL_WIDTH
        /// × MIN_SYMBOL_HEIGHT (3 × 5), gives null.
        /// </summary>
        protected BitmapRectangle FindSymbolInnerBounds(Bitmap symbolBitmap, BitmapRectangle textOuterBounds, bool isSampleSymbol)
        {
            if (textOuterBounds.Width < MIN_SYMBOL_WIDTH || textOuterBounds.Height < MIN_SYMBOL_HEIGHT)
            {
                return null;
            }

            int x1 = 0;
            int x2 = 0;
            int y1 = 0;
            int y2 = 0;

            for (int step = 0; step < 4; step++)
            {
                bool isFirstRun = true;
                bool isHorizontalLine = true;
                int lineCoord = 0;
                int lineBeyondEnd_Coord = 0;
                int lineIncrement = 1;
                int endPoint1Coord = 0;
                int endPoint2Coord = 0;
                if (step == 0 || step == 1)
                {
                    isHorizontalLine = false;
                    endPoint1Coord = textOuterBounds.Y;
                    endPoint2Coord = textOuterBounds.Bottom;
                    if (step == 0)
                    {
                        lineCoord = textOuterBounds.X;
                        lineIncrement = 1;
                        lineBeyondEnd_Coord = textOuterBounds.Right;
                    }
                    else if (isSampleSymbol == true)
                    {
                        lineCoord = textOuterBounds.Right;
                        lineIncrement = -1;
                        // For samples, x2 is the first dark column found from the right edge, so a
                        // glyph made of separated parts is bounded as a whole.
                        lineBeyondEnd_Coord = x1 + 1;
                    }
                    else
                    {
                        // For text, x2 is the last column of the dark run that starts at x1, so
                        // glyphs must be separated by at least one column with no dark pixel
                        // between Y and Bottom. For example, dark columns 12..15 and a clear
                        // column 16 give x2 = 15. A run of only one or two columns fails the width
                        // minimum.
                        isFirstRun = false;
                        lineCoord = x1;
                        lineIncrement = 1;
                        lineBeyondEnd_Coord = textOuterBounds.Right;
                    }
                }
                else
                {
                    isHorizontalLine = true;
                    // Rows are examined only between x1 and x2, so dark pixels of neighbouring
                    // glyphs do not affect y1 and y2.
                    endPoint1Coord = x1;
                    endPoint2Coord = x2;
                    if (step == 2)
                    {
                        lineCoord = textOuterBounds.Y;
                        lineIncrement = 1;
                        lineBeyondEnd_Coord = textOuterBounds.Bottom;
                    }
                    else
                    {
                        lineCoord = textOuterBounds.Bottom;
                        lineIncrement = -1;
                        lineBeyondEnd_Coord = y1 + 1;
                    }
                }

                bool prevIntersects = false;
                bool stepFinished = false;
                // The starting line is tested only to seed prevIntersects. In the first-hit scans
                // the hit is checked only after the first step, so the starting line itself is
                // never returned.
                bool intersects = LineIntersectsSymbol(isHorizontalLine, lineCoord, endPoint1Coord, endPoint2Coord, symbolBitmap, isSampleSymbol);
                prevIntersects = intersects;
                while (true)
                {
                    lineCoord += lineIncrement;
                    intersects = LineIntersectsSymbol(isHorizontalLine, lineCoord, endPoint1Coord, endPoint2Coord, symbolBitmap, isSampleSymbol);

                    if (isFirstRun)
                    {
                        if (intersects)
                        {
                            stepFinished = true;
                            break;
                        }
                    }
                    else
                    {
                        if (!intersects && prevIntersects)
                        {
                            // Steps back to the last line that still intersected, making the
                            // returned coordinate inclusive.
                            lineCoord -= lineIncrement;
                            stepFinished = true;
                            break;
                        }
                    }

                    prevIntersects = intersects;

                    // The scan ends after testing lineBeyondEnd_Coord. Reaching it without a hit,
                    // or without leaving the dark run, leaves stepFinished false.
                    if ((lineIncrement > 0 && lineCoord < lineBeyondEnd_Coord) ||
                        (lineIncrement < 0 && lineCoord > lineBeyondEnd_Coord))
                    {
                        continue;
                    }
                    else
                    {
                        break;
                    }
                }

                if (stepFinished)
                {
                    if (step == 0)
                    {
                        x1 = lineCoord;
                    }
                    else if (step == 1)
                    {
                        x2 = lineCoord;
                    }
                    else if (step == 2)
                    {
                        y1 = lineCoord;
                    }
                    else
                    {
                        y2 = lineCoord;
                    }
                }
                else
                {
                    return null;
                }
            }
            // x1..x2 and y1..y2 are inclusive, hence the + 1; for x1 12 and x2 15 the width is 4.
            int width = x2 - x1 + 1;
            int height = y2 - y1 + 1;
            if (width < MIN_SYMBOL_WIDTH || height < MIN_SYMBOL_HEIGHT)
            {
                return null;
            }

            BitmapRectangle innerBounds = new BitmapRectangle(x1, y1, width, height);

            return innerBounds;
        }

        /// <summary>
        /// Returns false for any line coordinate or end point outside the bitmap. Otherwise it
        /// returns true as soon as one pixel between the end points, both included, is dark,
        /// because the required count is 1.
        /// </summary>
        public bool LineIntersectsSymbol(bool isHorLine, int lineCoord, int point1_XYCoord, int point2_XYCoord, Bitmap searchedAreaBitmap, bool isSampleSymbol)
        {
            int minDarkPixelsConsecutiveCoveredToDetectForShortLine;

            minDarkPixelsConsecutiveCoveredToDetectForShortLine = 1;

            int x = 0;
            int y = 0;
            int consecutiveDarkPixelsInLine = 0;
            if (isHorLine)
            {
                y = lineCoord;
                if (y < 0 || y >= searchedAreaBitmap.Height || point1_XYCoord < 0 || point2_XYCoord >= searchedAreaBitmap.Width)
                {
                    return false;
                }
            }
            else
            {
                x = lineCoord;
                if (x < 0 || x >= searchedAreaBitmap.Width || point1_XYCoord < 0 || point2_XYCoord >= searchedAreaBitmap.Height)
                {
                    return false;
                }
            }

            for (int ind = point1_XYCoord; ind <= point2_XYCoord; ind++)
            {
                if (isHorLine)
                {
                    x = ind;
                }
                else
                {
                    y = ind;
                }

                Color pixelColor = searchedAreaBitmap.GetPixel(x, y);
                bool isDarkColor = IsDarkColor(pixelColor, isSampleSymbol);
                if (isDarkColor)
                {
                    consecutiveDarkPixelsInLine++;
                    if (consecutiveDarkPixelsInLine >= minDarkPixelsConsecutiveCoveredToDetectForShortLine)
                    {
                        return true;
                    }
                }
            }

            return false;
        }


        /// <summary>
        /// Additional check, which derived analyzers may use to reject a sample symbol for the current symbol
        /// (e.g. based on the semicircles detected in the symbol grid).
        /// </summary>
        protected virtual bool AdditionalCheckIfCurrSymbolMatchesSample(SymbolGrid symbolGrid, SampleSymbolInfo sampleSymbolInfo)
        {
            // The base version accepts every sample, so matching rests on the pixel scores alone.
            return true;
        }

        /// <summary>
        /// Scores every sample against the glyph at symbolInnerBounds and returns the character of
        /// the best one. readCharacter stays '?' and the result is false only when no sample passes
        /// AdditionalCheckIfCurrSymbolMatchesSample, or when there are no samples.
        /// </summary>
        protected bool ReadCharacter(Bitmap bitmap, BitmapRectangle symbolInnerBounds, out char readCharacter)
        {
            readCharacter = '?';
            int bestFit = -1;
            int bestDarkPixelsCovered = -1;
            int bestDarkPixelsCovered_Darkness = -1;

            int x2 = symbolInnerBounds.Right;
            int y2 = symbolInnerBounds.Bottom;

            // Built once per glyph and shared by the additional check of every sample.
            SymbolGrid symbolGrid = SymbolGrid.GenerateSymbolGrid(this, bitmap, symbolInnerBounds);

            for (int stage = 0; stage < NumOfSymbols; stage++)
            {
                SampleSymbolInfo sampleSymbolInfo = _sampleSymbolInfos[stage];

                int sampleX2 = sampleSymbolInfo.SymbolInnerBounds.Right;
                int sampleY2 = sampleSymbolInfo.SymbolInnerBounds.Bottom;

                // Nearest-pixel scaling from glyph to sample. A 10 × 20 glyph against a 20 × 40
                // sample gives ratios of 2, so glyph column X + 3 maps to sample column X + 6.
                // Math.Round rounds halves to even.
                var xRatio = (float)sampleSymbolInfo.SymbolInnerBounds.Width / (float)symbolInnerBounds.Width;
                var yRatio = (float)sampleSymbolInfo.SymbolInnerBounds.Height / (float)symbolInnerBounds.Height;

                int totalDarkPixelsCovered = 0;
                int currSymbolDarkPixelsCovered = 0;

                for (int x1 = symbolInnerBounds.X; x1 <= x2; x1++)
                {
                    int x3 = sampleSymbolInfo.SymbolInnerBounds.X + (int)Math.Round(xRatio * (x1 - symbolInnerBounds.X));
                    // Clamping keeps rounding from stepping past the sample's last column.
                    if (x3 > sampleX2)
                    {
                        x3 = sampleX2;
                    }

                    for (int y1 = symbolInnerBounds.Y; y1 <= y2; y1++ )
                    {
                        int y3 = sampleSymbolInfo.SymbolInnerBounds.Y + (int)Math.Round(yRatio * (y1 - symbolInnerBounds.Y));
                        if (y3 > sampleY2)
                        {
                            y3 = sampleY2;
                        }

                        bool symbolPixelIsDark = IsDarkColor(bitmap.GetPixel(x1, y1));
                        bool sampleSymbolPixelIsDark = IsDarkColor(sampleSymbolInfo.SymbolBitmap.GetPixel(x3, y3), true);

                        // A pixel scores when glyph and sample agree, whether both are dark or
                        // both are light; dark-on-dark agreements are also counted separately.
                        if (symbolPixelIsDark == sampleSymbolPixelIsDark)
                        {
                            totalDarkPixelsCovered++;
                            if (symbolPixelIsDark && sampleSymbolPixelIsDark)
                            {
                                currSymbolDarkPixelsCovered++;
                            }
                        }
                    }
                }

                bool additionalCheck = AdditionalCheckIfCurrSymbolMatchesSample(symbolGrid, sampleSymbolInfo);
                bool okIfUseOnlyDarkColorsWhenRecognyzingSymbol = false, okIfUsingAllColorsWhenRecognyzingSymbol = false;
                if (additionalCheck)
                {
                    // _useOnlyDarkColorsWhenRecognyzingSymbol chooses which count decides. The
                    // strict > keeps the earlier sample on a tie, and both counts of the winner
                    // are stored.
                    if (_useOnlyDarkColorsWhenRecognyzingSymbol && currSymbolDarkPixelsCovered > bestDarkPixelsCovered_Darkness)
                    {
                        okIfUseOnlyDarkColorsWhenRecognyzingSymbol = true;
                    }
                    else if (!_useOnlyDarkColorsWhenRecognyzingSymbol && totalDarkPixelsCovered > bestDarkPixelsCovered)
                    {
                        okIfUsingAllColorsWhenRecognyzingSymbol = true;
                    }

                    if (okIfUseOnlyDarkColorsWhenRecognyzingSymbol || okIfUsingAllColorsWhenRecognyzingSymbol)
                    {
                        bestFit = stage;
                        bestDarkPixelsCovered = totalDarkPixelsCovered;
                        bestDarkPixelsCovered_Darkness = currSymbolDarkPixelsCovered;
                    }
                }
            }

            if (bestFit < 0)
            {
                return false;
            }
            else
            {
                SampleSymbolInfo sampleSymbolInfo = _sampleSymbolInfos[bestFit];
                readCharacter = sampleSymbolInfo.SymbolChar;
                return true;
            }
        }

        /// <summary>
        /// Draws a one-pixel outline with SetPixel: the top and bottom rows, then the left and
        /// right columns, with each corner written twice. Each edge loop stops only on reaching its
        /// end point, so width and height must be at least 1 and the whole rectangle must lie
        /// inside the bitmap.
        /// </summary>
        public void DrawRectangleOnBitmap(Bitmap bitmap, int x, int y, int width, int height, Color color)
        {
            for (int step = 0; step < 4; step++)
            {
                int x1, x2, y1, y2;
                int xIncr;
                int yIncr;
                if (step == 0 || step == 1)
                {
                    x1 = x;
                    x2 = x + width - 1;
                    xIncr = 1;
                    yIncr = 0;
                    if (step == 0)
                    {
                        y1 = y;
                    }
                    else
                    {
                        y1 = y + height - 1;
                    }
                    y2 = y1;
                }
                else
                {
                    y1 = y;
                    y2 = y + height - 1;
                    xIncr = 0;
                    yIncr = 1;
                    if (step == 2)
                    {
                        x1 = x;
                    }
                    else
                    {
                        x1 = x + width - 1;
                    }
                    x2 = x1;
                }

                int x3 = x1;
                int y3 = y1;
                while (true)
                {
                    bitmap.SetPixel(x3, y3, color);
                    if (x3 == x2 && y3 == y2)
                    {
                        break;
                    }
                    x3 += xIncr;
                    y3 += yIncr;
                }
            }
        }

        protected int _bitmap_DPI;
        /// <summary>
        /// While false, ReadCharacter ranks samples by all agreeing pixels; when true, only by
        /// pixels dark in both glyph and sample.
        /// </summary>
        protected bool _useOnlyDarkColorsWhenRecognyzingSymbol = false;

        protected DrawOrMeasureTextDelegate _drawOrMeasureText;
        protected int _sampleSymbolMaxWidth;
        protected int _sampleSymbolMaxHeight;
        /// <summary>
        /// One entry per symbol index, filled by InitImageTextAnalyzer and read by ReadCharacter.
        /// </summary>
        protected SampleSymbolInfo[] _sampleSymbolInfos;

        /// <summary>
        /// Size of the alphabet; it fixes the length of _sampleSymbolInfos and the number of
        /// samples scored per glyph.
        /// </summary>
        protected abstract int NumOfSymbols { get; }

        /// <summary>
        /// Smallest glyph box, in pixels, that FindSymbolInnerBounds accepts; ReadCharacters also
        /// stops when the text area is shorter than MIN_SYMBOL_HEIGHT.
        /// </summary>
        protected static int MIN_SYMBOL_WIDTH = 3;
        protected static int MIN_SYMBOL_HEIGHT = 5;

        /// <summary>
        /// Called with indexes 0..NumOfSymbols-1. The order matters: on equal scores ReadCharacter
        /// keeps the lower index.
        /// </summary>
        protected abstract char Get_I_th_Symbol(int charInd);
    }
}

using System.Collections.Generic;

namespace Base_Lib.Printing
{
    /// <summary>
    /// The columns of a printed report table: each column's title and the rectangle of its header
    /// cell (X and Width also bound the column's cells). The table spans from its leftmost to its
    /// rightmost column, and its header row is as high as the lowest header cell.
    /// </summary>
    public class ReportTableInfo_DELETE_THIS
    {
        public class ColInfo
        {
            public ColInfo(string title, int x, int y, int width, int height)
            {
                Title = title;
                X = x;
                Y = y;
                Width = width;
                Height = height;
                CellValueShouldBeRendered = true;
            }

            public string Title { get; set; }
            public int X { get; set; }
            public int Y { get; set; }
            public int Width { get; set; }
            public int Height { get; set; }
            public int Right { get { return X + Width; } }

            /// <summary>
            /// False for a column whose cells are left empty (only the header is drawn).
            /// </summary>
            public bool CellValueShouldBeRendered { get; set; }
        }

        protected List<ColInfo> _colInfos = new List<ColInfo>();

        public ColInfo AddColInfo(ColInfo colInfo)
        {
            _colInfos.Add(colInfo);
            return colInfo;
        }

        public ColInfo this[int colInd] { get { return _colInfos[colInd]; } }

        public int NumOfColumns { get { return _colInfos.Count; } }

        public int TableLeft
        {
            get
            {
                int left = int.MaxValue;
                foreach (ColInfo colInfo in _colInfos)
                    if (colInfo.X < left) left = colInfo.X;
                return _colInfos.Count == 0 ? 0 : left;
            }
        }

        public int TableRight
        {
            get
            {
                int right = 0;
                foreach (ColInfo colInfo in _colInfos)
                    if (colInfo.Right > right) right = colInfo.Right;
                return right;
            }
        }

        public int HeaderColsHeight
        {
            get
            {
                int height = 0;
                foreach (ColInfo colInfo in _colInfos)
                    if (colInfo.Y + colInfo.Height > height) height = colInfo.Y + colInfo.Height;
                return height;
            }
        }
    }
}

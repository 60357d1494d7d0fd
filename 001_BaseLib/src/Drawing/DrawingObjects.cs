using System.Drawing;
using System.Drawing.Drawing2D;

using Base_Lib.DB;

namespace Base_Lib.Drawing
{
	/// <summary>
	/// Helper class for drawing objects
	/// </summary>
    public class DrawingObjects
	{
        #region Class Data
        /// <summary>
        /// Black brush object
        /// </summary>
        protected static SolidBrush _blackBrush = new SolidBrush(Color.Black);
        /// <summary>
        /// White brush object
        /// </summary>
        static SolidBrush _whiteBrush           = new SolidBrush(Color.White);
		/// <summary>
		/// Helper reference to custom solid brush object
		/// </summary>
        static SolidBrush _customSolidBrush		= new SolidBrush(Color.Black);
		/// <summary>
		/// Class data - black pen (with no effects)
		/// </summary>
		protected static Pen _blackPen			= new Pen(System.Drawing.Color.Black);
        /// <summary>
        /// Helper reference to custom pen object
        /// </summary>
        protected static Pen _customPen		    = new Pen(System.Drawing.Color.Black);
        #endregion  Class Data

		#region Properties
		/// <summary>
		/// Black brush object
		/// </summary>
		public static SolidBrush BlackBrush
		{
			// These brushes and pens are shared static instances for the whole process. Callers
			// must not dispose them, and changes to the custom brush or pen are seen by every
			// caller.
			get {return _blackBrush;}
		}
		/// <summary>
		/// White brush object
		/// </summary>
		public static SolidBrush WhiteBrush
		{
			get {return _whiteBrush;}
		}
		/// <summary>
		/// Helper reference to custom solid brush object
		/// </summary>
		public static SolidBrush CustomSolidBrush
		{
			get {return _customSolidBrush;}
		}
		/// <summary>
		/// Black pen object
		/// </summary>
		public static Pen BlackPen
		{
			get {return _blackPen;}
		}
		/// <summary>
		/// Helper reference to custom pen object
		/// </summary>
		public static Pen CustomPen
		{
			get {return _customPen;}
		}
		#endregion Properties
	} //DrawingObjects		
}

/*
 * Gives one shared place to get the .NET types used for database column values. Every member is a
 * static Type property backed by a static field that is set once, when the class is first used.
 */
using System;

namespace Base_Lib.DB
{
	/// <summary>
	/// Summary description for NorvovikDataTypes.
	/// </summary>
	public class NorvovikDataTypes
	{
		#region Class Data...
		private static Type _stringType		= typeof(string);
		private static Type _dateType		= typeof(System.DateTime);
		private static Type _decimalType	= typeof(decimal);
		private static Type _intType		= typeof(int);
		private static Type _shortIntType	= typeof(Int16);
		private static Type _byteType		= typeof(byte);
		private static Type _booleanType	= typeof(bool);
		private static Type _doubleType		= typeof(double);
		private static Type _floatType		= typeof(float);
		/// <summary>
		/// OleObject maps to object, the general type for values that have no more specific
		/// mapping.
		/// </summary>
		private static Type _oleObject		= typeof(object);
		#endregion Class Data...

		#region Constructors...
		/// <summary>
		/// Instances hold nothing, because all the members are static.
		/// </summary>
		public NorvovikDataTypes()
		{
		}
		#endregion Constructors...

		#region Properties...
		public static Type StringType
		{
			get
			{
				return _stringType;
			}
		}
		
		public static Type DateType
		{
			get
			{
				return _dateType;
			}
		}

		public static Type DecimalType
		{
			get
			{
				return _decimalType;
			}
		}

		public static Type IntType
		{
			get
			{
				return _intType;
			}
		}

		public static Type ShortIntType
		{
			get
			{
				return _shortIntType;
			}
		}

		public static Type ByteType
		{
			get
			{
				return _byteType;
			}
		}

		public static Type BooleanType
		{
			get
			{
				return _booleanType;
			}
		}

		public static Type DoubleType
		{
			get
			{
				return _doubleType;
			}
		}

		public static Type FloatType
		{
			get
			{
				return _floatType;
			}
		}

		public static Type OleObject
		{
			get
			{
				return _oleObject;
			}
		}
		#endregion Properties...
	}
}

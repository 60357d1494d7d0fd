/*
 * Holds the coefficient set for one race, sex and test type. That identifying triple is fixed at
 * construction and exposed read-only, while every coefficient is settable and starts at zero.
 * Subclasses add coefficients specific to their equations, each equation reads only the terms it
 * needs, and Clone gives an independent copy.
 */
using System;
using System.Windows.Forms;

using Base_Lib;
using CYLADOR.SpirolaSettings;

namespace CYLADOR.ReferenceEq
{
    public abstract class ReferenceEquationParameters : ICloneable
    {
        #region Properties
        public SpirolaSettings.TestType TestType
        {
            get { return _testType; }
        }

        /// <summary>
        /// The three ToStr properties format the identifying enums for display through
        /// Base_Lib.HelperFunctions.EnumToString.
        /// </summary>
        public string TestTypeToStr
        {
            get { return Base_Lib.HelperFunctions.EnumToString(this.TestType); }
        }

        public Race Race
        {
            get { return _race; }
        }

        public string RaceToStr
        {
            get { return Base_Lib.HelperFunctions.EnumToString(this.Race); }
        }

        public Sex Sex
        {
            get { return _sex; }
        }

        public string SexToStr
        {
            get { return Base_Lib.HelperFunctions.EnumToString(this.Sex); }
        }

        /// <summary>
        /// A coefficient that an equation set never assigns keeps its zero default, which drops
        /// that term from the sum.
        /// </summary>
        public double Intercept
        {
            get { return _intercept; }
            set { _intercept = value; }
        }

        public double Age
        {
            get { return _age; }
            set { _age = value; }
        }

        public double Age_2
        {
            get { return _age_2; }
            set { _age_2 = value; }
        }

        public double Height
        {
            get { return _height; }
            set { _height = value; }
        }

        public double Height_2
        {
            get { return _height_2; }
            set { _height_2 = value; }
        }

        public double Height_3
        {
            get { return _height_3; }
            set { _height_3 = value; }
        }

        public double AgeHeight
        {
            get { return _ageHeight; }
            set { _ageHeight = value; }
        }
        #endregion Properties

        #region c-tors
        public ReferenceEquationParameters(SpirolaSettings.TestType testType, Race race, Sex sex)
        {
            _testType = testType;
            _race = race;
            _sex = sex;
        }
        #endregion c-tors

        protected SpirolaSettings.TestType _testType;
        protected Race _race;
        protected Sex _sex;

        protected double _intercept;
        protected double _age;
        protected double _age_2;
        protected double _height;
        protected double _height_2;
        protected double _height_3;
        protected double _ageHeight;

        /// <summary>
        /// The default accepts every equation and returns a null message; subclasses can override
        /// it to reject a coefficient set.
        /// </summary>
        public virtual bool CheckIfEquationIsValid(out string errorMessage)
        {
            errorMessage = null;
            return true;
        }

        /// <summary>
        /// MemberwiseClone makes a shallow copy. Every field here and in the European and US
        /// subclasses is a double or an enum, so the clone shares no state with the original.
        /// </summary>
        public object Clone()
        {
            return this.MemberwiseClone();
        }
    }
}

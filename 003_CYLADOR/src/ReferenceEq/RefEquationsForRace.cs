/*
 * Keeps one set of reference equation parameters for a race, with one slot for each pair of a
 * defined sex and a test type. The slot for a pair is found with GetRefEquationIndInRaceEquations,
 * which computes sex * (number of test types) + test type. Slots can be filled in three ways:
 * PopulateWithEquations asks the subclass factory for each pair, CopyFrom clones another instance
 * slot by slot in order, and SetRefEquationsData places clones by their sex and test type.
 * CalculateValue checks the age and height limits before it hands the work to the subclass.
 */
using System;
using System.Collections.Generic;

using Base_Lib;
using CYLADOR.SpirolaSettings;
using CYLADOR.ReferenceEq;

namespace CYLADOR.ReferenceEq
{
    public abstract class RefEquationsForRace
    {
        protected Race _race;

        /// <summary>
        /// Its length is always NumOfEquationsForRace, and every slot is null until one of the fill
        /// methods writes it.
        /// </summary>
        protected ReferenceEquationParameters[] _equations;

        /// <summary>
        /// Computed once by the static constructor and shared by every race.
        /// </summary>
        private static int _numOfEquationsForRace;

        public abstract ReferenceEquationParameters CreateReferenceEquationParameters(Sex sex, TestType testType);

        public IEnumerable<ReferenceEquationParameters> Equations
        {
            get
            {
                return _equations;
            }
        }

        static RefEquationsForRace()
        {
            // Sex.Unknown has no equations, so one Sex value is left out; for example 2 defined
            // sexes and 3 test types give 6 slots.
            _numOfEquationsForRace = (Enum.GetValues(typeof(Sex)).Length -1) * Enum.GetValues(typeof(TestType)).Length;
        }
        public RefEquationsForRace(Race race)
        {
            _race = race;
            // Only the array is created here; the subclass factory is not called until
            // PopulateWithEquations runs.
            _equations = new ReferenceEquationParameters[NumOfEquationsForRace];
        }

        /// <summary>
        /// Copies by position, so it relies on the source yielding no more entries than this array
        /// holds; a null slot in the source throws when Clone is called on it.
        /// </summary>
        public void CopyFrom(RefEquationsForRace refEquationsForRace)
        {
            int currInd = 0;
            foreach (ReferenceEquationParameters refEq in refEquationsForRace.Equations)
            {
                _equations[currInd] = (ReferenceEquationParameters)refEq.Clone();
                ++currInd;
            }
        }

        /// <summary>
        /// Slots with no matching entry in the input keep their current value, so this can update
        /// part of the table.
        /// </summary>
        public void SetRefEquationsData(IEnumerable<ReferenceEquationParameters> refEquations)
        {
            int currInd;
            foreach (ReferenceEquationParameters refEq in refEquations)
            {
                // Each equation goes to the slot for its sex and test type; entries with
                // Sex.Unknown are skipped, and later duplicates overwrite earlier ones.
                currInd = RefEquationsForRace.GetRefEquationIndInRaceEquations(refEq.Sex, refEq.TestType);
                if (currInd >= 0)
                {
                    _equations[currInd] = refEq.Clone() as ReferenceEquationParameters;
                }
            }
        }

        public static int NumOfEquationsForRace
        {
            get
            {
                return _numOfEquationsForRace;
            }
        }

        /// <summary>
        /// Returns -1 for Sex.Unknown. The index assumes that Sex and TestType values are
        /// numbered from zero and that Unknown is numbered after the defined sexes, or the index
        /// would go past the array.
        /// </summary>
        public static int GetRefEquationIndInRaceEquations(Sex sex, TestType testType)
        {
            Array sexArr = Enum.GetValues(typeof(Sex));
            Array testTypeArr = Enum.GetValues(typeof(TestType));
            if (sex == Sex.Unknown)
            {
                return -1;
            }
            int numOfTestTypes = testTypeArr.Length;
            // For example, sex value 1 with 3 test types and test type 2 gives 1 * 3 + 2 = 5.
            return (((int)sex) * numOfTestTypes + ((int)testType));
        }

        public ReferenceEquationParameters GetRefEquationParameters(Sex sex, TestType testType)
        {
            // Throws when Sex.Unknown is passed, because the index is then -1.
            return _equations[GetRefEquationIndInRaceEquations(sex, testType)];
        }

        public Race Race
        {
            get
            {
                return _race;
            }
        }

        /// <summary>
        /// Calls the abstract factory once for each pair of defined sex and test type, in
        /// Enum.GetValues order, and overwrites whatever those slots already held.
        /// </summary>
        public void PopulateWithEquations()
        {
            int dummy = NumOfEquationsForRace;

            Array sexArr = Enum.GetValues(typeof(Sex));
            Array testTypeArr = Enum.GetValues(typeof(TestType));
            int currEquation = 0;
            for (int sexInd = 0; sexInd < sexArr.Length; ++sexInd)
            {
                Sex sex = (Sex)sexArr.GetValue(sexInd);
                if (sex == Sex.Unknown)
                {
                    continue;
                }
                for (int attribInd = 0; attribInd < testTypeArr.Length; ++attribInd)
                {
                    TestType testType = (TestType)testTypeArr.GetValue(attribInd);
                    int indInRaceEquations = GetRefEquationIndInRaceEquations(sex, testType);

                    _equations[indInRaceEquations] = this.CreateReferenceEquationParameters(sex, testType);
                    ++currEquation;
                }
            }
        }

        /// <summary>
        /// Returns -1 when sex is Unknown or when age or height falls outside the Settings limits;
        /// the limits themselves are accepted. Note that the abstract method takes sex before
        /// testType.
        /// </summary>
        public float CalculateValue(ReferenceEquations.PredictedValueTypes typeOfPredValueToCalc, 
            TestType testType, Sex sex, float age, float heightInCm)
        {
            if (sex == Sex.Unknown || age < SpirolaSettings.Settings.MIN_ALLOWED_AGE_VALUE || age > SpirolaSettings.Settings.MAX_ALLOWED_AGE_VALUE || heightInCm < SpirolaSettings.Settings.MIN_ALLOWED_HEIGHT_VALUE || heightInCm > SpirolaSettings.Settings.MAX_ALLOWED_HEIGHT_VALUE)
            {
                return -1;
            }

            return this.CalculateValue_Abstr(typeOfPredValueToCalc, sex, testType, age, heightInCm);
        }

        protected abstract float CalculateValue_Abstr(ReferenceEquations.PredictedValueTypes typeOfPredValueToCalc, 
            Sex sex, TestType testType, float age, float heightInCm);

        /// <summary>
        /// Stops at the first equation that fails its check, and the error text is thrown away. It
        /// calls a method on every slot, so every slot must already be filled.
        /// </summary>
        public bool CheckIfAllEquationsAreValid()
        {
            string errStr = null;
            for (int i = 0; i < _equations.Length; ++i )
            {
                ReferenceEquationParameters currRefEq = _equations[i];
                if (!currRefEq.CheckIfEquationIsValid(out errStr))
                {
                    return false;
                }
            }
            return true;
        }
    }
}

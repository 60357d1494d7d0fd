/*
 * Manages one RefEquationsForRace per race for an equation family chosen by
 * ReferenceEquationsType, and routes calculations to them. The constructor builds each race's
 * object by reflection and marks all of them as used. Subclasses then unmark races, and
 * CalculateValue sends any unmarked race to the fallback ReferenceEquations, which may itself fall
 * back further. Slots are looked up by the numeric Race value but filled by enum position, so the
 * two must agree. CopyFrom, validation, population and enumeration all walk the same slot array.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using System.Reflection;

using Base_Lib;
using CYLADOR.SpirolaSettings;

namespace CYLADOR.ReferenceEq
{
    /// <summary>
    /// Holds one RefEquationsForRace per Race value except Unknown, and a set of races whose data is
    /// used. Calculations for races outside that set go to the fallback equations.
    /// </summary>
    public abstract class ReferenceEquations
    {
        public enum PredictedValueTypes
        {
            PredictedValue,
            LLN
        };

        #region Properties
        public abstract int NumOfRefEqParams { get; }

        #endregion Properties

        #region Properties
        protected ReferenceEquationsType _referenceEquationsType;
        protected ReferenceEquations _refToUseEquationsIfRaceDataMissing;

        public ReferenceEquations RefToUseEquationsIfRaceDataMissing
        {
            get { return _refToUseEquationsIfRaceDataMissing; }
        }

        /// <summary>
        /// The set of races whose own equations are used, keyed by the numeric Race value; races
        /// absent from it go to the fallback in CalculateValue.
        /// </summary>
        private SortedList<int, Race> _racesWithUsedRefEquations = new SortedList<int, Race>(10);

        /// <summary>
        /// One slot fewer than the number of Race values, since Unknown gets no equations. The
        /// constructor's index-to-race mapping assumes Unknown is the last enum value.
        /// </summary>
        protected RefEquationsForRace[] _refEquationsForRaces = new RefEquationsForRace[Enum.GetValues(typeof(Race)).Length - 1];

        #endregion Properties

        #region Constructor
        public ReferenceEquations(ReferenceEquationsType referenceEquationsType, ReferenceEquations refToUseEquationsIfRaceDataMissing)
        {
            _referenceEquationsType = referenceEquationsType;
            _refToUseEquationsIfRaceDataMissing = refToUseEquationsIfRaceDataMissing;

            // Enum.GetValues returns the races ordered by value, so slot i receives the i-th race.
            // The (int)race lookup in GetRefEquationsForRace matches this only while values run 0,
            // 1, 2 without gaps.
            Array allRaces = Enum.GetValues(typeof(Race));

            Type refEqForRaceType;

            if (referenceEquationsType == ReferenceEquationsType.USPopulation)
            {
                refEqForRaceType = typeof(CYLADOR.ReferenceEq.Hankinson.RefEquationsForRace_US);
            }
            else if (referenceEquationsType == ReferenceEquationsType.Custom)
            {
                refEqForRaceType = typeof(CYLADOR.ReferenceEq.Custom.RefEquationsForRace_Custom);
            }
            else if (referenceEquationsType == ReferenceEquationsType.EuropeanPopulation)
            {
                refEqForRaceType = typeof(CYLADOR.ReferenceEq.European.RefEquationsForRace_Euro);
            }
            else
            {
                throw new Exception("Error: Constructor ReferenceEquations.ReferenceEquations(" + referenceEquationsType.ToString() + ") not handled!");
            }


            // Each RefEquationsForRace subtype must expose a public constructor taking a single
            // Race, because it is found and invoked by reflection.
            ConstructorInfo constructorInfo = refEqForRaceType.GetConstructor(new Type[] {typeof(Race)});

            for (int refEqForRaceInd = 0; refEqForRaceInd < _refEquationsForRaces.Length; refEqForRaceInd++)
            {
                Race race = (Race)allRaces.GetValue(refEqForRaceInd);
                if (race == Race.Unknown)
                {
                    continue;
                }

                // Every constructed race starts as used; subclasses such as
                // ReferenceEquations_Euro unmark races after this constructor returns.
                _racesWithUsedRefEquations.Add((int)race, race);

                _refEquationsForRaces[refEqForRaceInd] = (RefEquationsForRace)constructorInfo.Invoke(new object[] { race });
            }
        }
        #endregion Constructor

        public ReferenceEquationsType RefEquationsType
        {
            get { return _referenceEquationsType; }
        }

        /// <summary>
        /// Copies the source's used-race set and each slot's equations, pairing source slots with
        /// races by position. The type and fallback reference of this object stay unchanged. Both
        /// objects need the full slot array, because the source is enumerated unfiltered and each
        /// item is written to the same index here.
        /// </summary>
        public void CopyFrom(ReferenceEquations referenceEquations)
        {
            Array allRaces = Enum.GetValues(typeof(Race));

            // Clearing first means that a race used here but not in the source ends up unused.
            _racesWithUsedRefEquations.Clear();

            int raceInd = 0;
            foreach (RefEquationsForRace raceRef in referenceEquations.GetRefEquationsForRaces(false))
            {
                Race race = (Race)allRaces.GetValue(raceInd);

                if (referenceEquations.RefEqDataForRaceIsUsedInCalculations(race))
                {
                    _racesWithUsedRefEquations.Add((int)race, race);
                }

                _refEquationsForRaces[raceInd].CopyFrom(raceRef);

                raceInd++;
            }
        }

        public bool CheckIfAllEquationsAreValid(bool checkOnlyRacesWithUsedEquations)
        {
            // Stops at the first invalid race. With the filter on and no races used, nothing is
            // checked and the result is true.
            foreach (RefEquationsForRace raceRef in GetRefEquationsForRaces(checkOnlyRacesWithUsedEquations))
            {
                if (!raceRef.CheckIfAllEquationsAreValid())
                {
                    return false;
                }
            }

            return true;
        }

        public int NumOfRacesWithRefEqData
        {
            get { return _racesWithUsedRefEquations.Count; }
        }

        /// <summary>
        /// There is no check against the used set or the array range. The slot is indexed by the
        /// numeric race value, so callers must not pass Race.Unknown, which has no slot when it is
        /// the last value.
        /// </summary>
        public RefEquationsForRace GetRefEquationsForRace(Race race)
        {
            return _refEquationsForRaces[(int)race];
        }

        public bool RefEqDataForRaceIsUsedInCalculations(Race race)
        {
            return _racesWithUsedRefEquations.ContainsKey((int)race);
        }

        public void SetRefEqDataForRaceIsUsedInCalculations(Race race, bool value)
        {
            int raceInt = (int)race;

            // The contains checks make repeated calls harmless, since SortedList.Add throws on a
            // duplicate key.
            if (value)
            {
                if (!RefEqDataForRaceIsUsedInCalculations(race))
                {
                    _racesWithUsedRefEquations.Add(raceInt, race);
                }
            }
            else
            {
                if (RefEqDataForRaceIsUsedInCalculations(race))
                {
                    _racesWithUsedRefEquations.Remove(raceInt);
                }
            }
        }

        /// <summary>
        /// Passing false makes the race argument irrelevant, so every slot is repopulated.
        /// </summary>
        public void PopulateWithEquations()
        {
            PopulateWithEquations(false, Race.Unknown);
        }

        public void PopulateWithEquations(bool populateOnlySpecificRace, Race raceToPopulate)
        {
            for (int refEqForRaceInd = 0; refEqForRaceInd < _refEquationsForRaces.Length; refEqForRaceInd++)
            {
                RefEquationsForRace refEqForRace = _refEquationsForRaces[refEqForRaceInd];

                // With the flag set, only the matching race is populated; passing Race.Unknown
                // then matches no slot.
                if (populateOnlySpecificRace && refEqForRace.Race != raceToPopulate)
                {
                    continue;
                }

                refEqForRace.PopulateWithEquations();
            }
        }

        public float CalculateValue(PredictedValueTypes typeOfPredValueToCalc, 
                                     SpirolaSettings.TestType testType,
                                     Race race, 
                                     Sex sex, 
                                     float age, 
                                     float heightInCm)
        {
            // -1 is the "not computable" result, here for an unknown race or an unknown
            // sex.
            if (race == Race.Unknown || sex == Sex.Unknown)
            {
                return -1;
            }

            // The fallback gets the same arguments. For example, when a European set is asked
            // about Race.Black, the value comes from the fallback set passed to
            // ReferenceEquations_Euro.
            if (!RefEqDataForRaceIsUsedInCalculations(race))
            {
                return _refToUseEquationsIfRaceDataMissing.CalculateValue(typeOfPredValueToCalc, testType, race, sex, age, heightInCm);
            }

            RefEquationsForRace refEqForRace = GetRefEquationsForRace(race);

            return refEqForRace.CalculateValue(typeOfPredValueToCalc, testType, sex, age, heightInCm);
        }

        public int GetNumOfEquations()
        {
            // Counts only used races, so a European set, with Black and Mexican unmarked, reports
            // fewer equations than a US set.
            return this.NumOfRacesWithRefEqData * RefEquationsForRace.NumOfEquationsForRace;
        }

        public ReferenceEquationParameters GetRefEquationParameters(Race race, Sex sex, SpirolaSettings.TestType testType)
        {
            return GetRefEquationsForRace(race).GetRefEquationParameters(sex, testType);
        }

        /// <summary>
        /// The late returns class based on IEnumerable interface.
        /// </summary>
        /// <param name="getOnlyRacesWithUsedRefEquations">If set to true then only the races for which reference equations
        /// are designated to be used are returned.</param>
        /// <returns></returns>
        public IEnumerable<RefEquationsForRace> GetRefEquationsForRaces(bool getOnlyRacesWithUsedRefEquations)
        {
            // Runs lazily: the used-race filter is read as each slot is reached, so changes to the
            // used set during enumeration affect later slots.
            foreach (RefEquationsForRace refEq in _refEquationsForRaces)
            {
                if (getOnlyRacesWithUsedRefEquations &&
                    !RefEqDataForRaceIsUsedInCalculations(refEq.Race))
                {
                    continue;
                }

                yield return refEq;
            }
        }

        /// <summary>
        /// By default the serialization hooks do nothing: no race is serialized, no coefficient
        /// name or value is produced, and unserialized values are ignored. Subclasses override
        /// them.
        /// </summary>
        public virtual bool SerializeRaceEquations(Race race)
        {
            return false;
        }

        public virtual void GetRefEqCoeffValueForSerialization(Race race, Sex sex, CYLADOR.SpirolaSettings.TestType testType, int paramInd, out string paramAttrName, out double? paramValue)
        { 
            paramAttrName = null; 
            paramValue = null;
        }

        public virtual void SetRefEqParamValuesOnUnserialization(Race race, Sex sex, CYLADOR.SpirolaSettings.TestType testType, SortedList<string, double> paramNameValuePairs)
        {
        }
    }
}

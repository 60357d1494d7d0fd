using System;
using System.Collections.Generic;
using System.Xml;

using Base_Lib;
using Base_Lib.Settings;

using CYLADOR.ReferenceEq.Hankinson;
using CYLADOR.ReferenceEq.Custom;
using CYLADOR.ReferenceEq.European;
using CYLADOR.SpirolaSettings;


namespace CYLADOR.ReferenceEq
{
    /// <summary>
    /// Class that contains all reference equations for all races, 
    /// and provides facilities for easily loading and saving this
    /// data from and to program's XML settings file.
    /// </summary>
    public class ReferenceEquations_All : Base_Lib.Settings.Settings.ComplexAppSetting
    {
        /// <summary>
        /// Initializes new instance of ReferenceEquations_All.
        /// </summary>
        public ReferenceEquations_All() : base("REFERENCE_EQUATIONS")
        {
            // Enum.GetValues returns the members sorted by value, and slot i below is later read
            // back by (int)member. This only lines up if the enum values are exactly 0 to n-1 with
            // no gaps.
            _referenceEqTypes = (ReferenceEquationsType[])Enum.GetValues(typeof(ReferenceEquationsType));
            _referenseEquations = new ReferenceEquations[_referenceEqTypes.Length];

            // Hankinson must exist before the loop, because the Custom and European sets take it
            // as their base.
            _referenceEqs_Hankinson = new ReferenceEquations_Hankinson();

            for (int i = 0; i < _referenceEqTypes.Length; ++i)
            {
                ReferenceEquationsType _refEqType = _referenceEqTypes[i];

                ReferenceEquations _refEqs = null;

                // Every ReferenceEquationsType member needs a branch here. An unmatched member
                // leaves _refEqs null, and PopulateWithEquations below then throws
                // NullReferenceException.
                if (_refEqType == ReferenceEquationsType.USPopulation)
                {
                    _refEqs = _referenceEqs_Hankinson;
                }
                else if (_refEqType == ReferenceEquationsType.Custom)
                {
                    // Create custom reference equations that overwrite equations values
                    // and use Hankinson equations as a base for everything else.
                    _referenceEqs_Custom = new ReferenceEquations_Custom(_referenceEqs_Hankinson);

                    _refEqs = _referenceEqs_Custom;
                }
                else if (_refEqType == ReferenceEquationsType.EuropeanPopulation)
                {
                    // Create European reference equations that overwrite equations values
                    // and use Hankinson equations as a base for everything else.
                    _referenceEqs_Euro = new ReferenceEquations_Euro(_referenceEqs_Hankinson);

                    _refEqs = _referenceEqs_Euro;
                }

                // Populate reference equation parameter values for all 
                // reference equation variations (sex-race-test combinations).
                _refEqs.PopulateWithEquations();

                // Slot i holds the set for the i-th enum member, which is also the slot its
                // integer value points to.
                _referenseEquations[i] = _refEqs;
            }
        }

        /// <summary>
        /// Gets or sets the type of reference equations currently
        /// selected for calculatins.
        /// </summary>
        public ReferenceEquationsType SelectedReferenceEquationType
        {
            // There is no range check. The value is used as an array index in
            // CurrReferenceEquations, so it must be a defined member.
            set { _selectedReferenceEquationType = value; }
            get { return _selectedReferenceEquationType; }
        }

        /// <summary>
        /// Gets the reference equations for currently selected
        /// reference equations type.
        /// </summary>
        public ReferenceEquations CurrReferenceEquations
        {
            // Until a value is set or loaded, the field holds its default, so this returns the set
            // for the member whose value is 0.
            get { return _referenseEquations[(int)_selectedReferenceEquationType]; }
        }

        /// <summary>
        /// Gets Hankinson reference equations.
        /// </summary>
        public ReferenceEquations_Hankinson ReferenceEqs_Hankinson
        {
            get { return _referenceEqs_Hankinson; }
        }

        /// <summary>
        /// Gets custom-defined reference equations.
        /// </summary>
        public ReferenceEquations_Custom ReferenceEqs_Custom
        {
            // Assigned in the constructor only when ReferenceEquationsType contains Custom.
            get { return _referenceEqs_Custom; }
        }

        /// <summary>
        /// Gets European reference equations.
        /// </summary>
        public ReferenceEquations_Euro ReferenceEqs_Euro
        {
            // Assigned in the constructor only when ReferenceEquationsType contains
            // EuropeanPopulation.
            get { return _referenceEqs_Euro; }
        }

        //---------------------------- Protected/private methods ---------------------------

        #region Xml serialization and unserialization - overridden methods

        #region LoadSettingFromXml_Abstr() override for loading of reference equations

        /// <summary>
        /// Overriden method that loads additional custom settings from Settings Xml file - reference equations.
        /// </summary>
        /// <param name="settingsNode">Node in a settings document with settings for a whole category.</param>
        protected override void LoadSettingFromXml_Abstr(XmlNode settingsNode)
        {
            XmlDocument doc = settingsNode.OwnerDocument;
            
            // Read the type of reference equations selected in Spirola for calculations.
            XmlNode eqSetNodeAttribHost = null;

            eqSetNodeAttribHost = settingsNode;

            // If the attribute is missing, or its name does not resolve to a member (null), the
            // current selection is kept.
            if (eqSetNodeAttribHost.Attributes["RefEquationsType"] != null &&
                eqSetNodeAttribHost.Attributes["RefEquationsType"].Value != null)
            {
                object eqType;

                eqType = HelperFunctions.GetEnumValueByName(
                    eqSetNodeAttribHost.Attributes["RefEquationsType"].Value, // type name.
                    typeof(ReferenceEquationsType));                            // enum type.

                if (eqType != null)
                {
                    // Equation type read. Set currently selected reference 
                    // equations type to this equation type.
                    SelectedReferenceEquationType = (ReferenceEquationsType)eqType;
                }
            }

            // Each child of the root represents reference equations of specific type.
            foreach (XmlNode eqTypeNode in settingsNode.ChildNodes)
            {
                // Child element names are enum member names, written with ToString() on save.
                // Renaming a member leaves its saved data unread. Names that don't resolve, such
                // as "#comment" for XML comments, are skipped.
                string refEquationsName = eqTypeNode.Name;

                object enumValue = HelperFunctions.GetEnumValueByName(refEquationsName, typeof(ReferenceEquationsType));

                if (enumValue == null)
                {
                    // No equations of this type found so far.
                    continue;
                }

                // We know that equations with this name exist. Cast value to enum:
                ReferenceEquationsType refEquationsType = (ReferenceEquationsType)enumValue;

                ReferenceEquations currRefEquations = _referenseEquations[(int)refEquationsType];

                // One list is reused for every RefEq node and cleared before each one. The 10 is
                // only an initial capacity.
                SortedList<string, double> listOfParams = new SortedList<string, double>(10);

                // Each child of the reference equations type node represents a specific race.
                foreach (XmlNode raceNode in eqTypeNode.ChildNodes)
                {
                    RefEquationsForRace currRefEquationsForRace = null;

                    Object raceAsEnumObj = HelperFunctions.GetEnumValueByName(raceNode.Name, typeof(Race));

                    if (raceAsEnumObj != null)
                    {
                        Race currRace = (Race)raceAsEnumObj;

                        // Unknown is never loaded, even when a matching element exists.
                        if (currRace != Race.Unknown)
                        {
                            currRefEquationsForRace = currRefEquations.GetRefEquationsForRace(currRace);
                        }
                    }

                    // Races whose equations are not serialized are skipped whole, so their
                    // UseEquations attribute is not read either, although the save side writes it.
                    if (currRefEquationsForRace == null ||
                        !currRefEquations.SerializeRaceEquations(currRefEquationsForRace.Race))
                    {
                        // No reference equations for this race in this equations class,
                        // or we are not supposed to serialize these equations, skip it.
                        continue;
                    }

                    // Race name (enum value) was correct. Load this race's attributes:

                    // UseEquations attribute.
                    XmlAttribute attrib = raceNode.Attributes["UseEquations"];

                    Boolean boolAttribValue;

                    // Boolean.TryParse accepts "True"/"False" in any case, matching
                    // bool.ToString() on save. A missing or unparsable value leaves the current
                    // flag unchanged.
                    if (attrib != null && Boolean.TryParse(attrib.Value, out boolAttribValue))
                    {
                        currRefEquations.SetRefEqDataForRaceIsUsedInCalculations(currRefEquationsForRace.Race, boolAttribValue);
                    }

                    // Read reference equations parameters by sex, test and param name.
                    foreach (XmlNode refEqNode in raceNode.ChildNodes)
                    {
                        // Case-insensitive match. Any other child element of a race is ignored.
                        if (String.Compare(refEqNode.Name, "RefEq", true) == 0)
                        {
                            {
                                listOfParams.Clear();

                                // Loop over available sexes and tests.
                                Sex currSex = Sex.Male;
                                TestType currTestType = TestType.FEV1;
                                // Starts at 1 and is raised once for Sex and once for TestType, so
                                // 3 means both were read.
                                int requiredOptionsCount = 1;

                                // Pass 0 reads Sex and TestType and stops as soon as both are
                                // found. Pass 1 reads only the parameters. Sex and TestType must
                                // therefore come before every parameter attribute, as the save
                                // side writes them. A parameter seen on pass 0 is added again on
                                // pass 1, and SortedList.Add throws on the duplicate key.
                                for (int j = 0; j < 2; ++j)
                                {
                                    foreach (XmlAttribute xmlAttrib in refEqNode.Attributes)
                                    {
                                        string paramName = xmlAttrib.Name;
                                        string unparsedValue = xmlAttrib.Value;

                                        if (unparsedValue != null)
                                        {
                                            unparsedValue = unparsedValue.Trim();
                                        }
                                        else
                                        {
                                            unparsedValue = String.Empty;
                                        }

                                        // Blank or whitespace-only values are skipped for every
                                        // attribute, so a blank Sex or TestType counts as missing.
                                        if (unparsedValue == String.Empty)
                                        {
                                            continue;
                                        }

                                        if (String.Compare(paramName, "Sex", true) == 0)
                                        {
                                            if (j == 1)
                                            {
                                                // Sex is read on the first loop only.
                                                continue;
                                            }

                                            // Sex
                                            Object sex = HelperFunctions.GetEnumValueByName(unparsedValue, typeof(Sex));

                                            // An unknown sex ends pass 0 with the count below 3,
                                            // and the check after the loop then ends both passes.
                                            if (sex == null)
                                            {
                                                // Incorrect format
                                                break;
                                            }

                                            currSex = (Sex)sex;

                                            ++requiredOptionsCount;

                                            // Stopping here keeps pass 0 from reading any
                                            // parameter that follows Sex and TestType.
                                            if (requiredOptionsCount == 3)
                                            {
                                                break;
                                            }
                                        }
                                        else if (String.Compare(paramName, "TestType", true) == 0)
                                        {
                                            if (j == 1)
                                            {
                                                // Test is read on the first loop only.
                                                continue;
                                            }

                                            // Test type
                                            Object test = HelperFunctions.GetEnumValueByName(unparsedValue, typeof(TestType));

                                            if (test == null)
                                            {
                                                // Incorrect format
                                                break;
                                            }

                                            currTestType = (TestType)test;

                                            ++requiredOptionsCount;

                                            if (requiredOptionsCount == 3)
                                            {
                                                break;
                                            }
                                        }
                                        else
                                        {
                                            // Parse param name and its value:
                                            {
                                                Double value;

                                                // Both this parse and the save-side ToString follow
                                                // the current culture, so the decimal separator in
                                                // the file depends on it. Unparsable values are
                                                // skipped without notice.
                                                if (Double.TryParse(unparsedValue, out value))
                                                {
                                                    // Zeros are not stored, matching the save side,
                                                    // which never writes them.
                                                    if (value != 0.0f)
                                                    {
                                                        // It is a reference equation parameter.
                                                        listOfParams.Add(paramName, value);
                                                    }
                                                }
                                            }
                                        }
                                    }

                                    if (requiredOptionsCount < 3)
                                    {
                                        // Something wrong happened. Sex or test were incorrect. Don't unserialize list of attributes.
                                        listOfParams.Clear();
                                        break;
                                    }
                                }

                                // A RefEq node whose parameters are all zero, blank or unparsable
                                // produces no call for that sex and test.
                                if (listOfParams.Count > 0)
                                {
                                    // Set equation parameters values:
                                    currRefEquations.SetRefEqParamValuesOnUnserialization(
                                        currRefEquationsForRace.Race,
                                        currSex,        // sex is a key in sorted list of reference equations parameters values pairs.
                                        currTestType,   // TestType is a key in sorted list of reference equations parameters values pairs.
                                        listOfParams);  // list of parameter names and double value pairs.
                                }
                            }
                        }
                    }
                }
            }
        }
        #endregion

        #region ConfigureElementAfterAddedToXml() overriden method to finish serialization to Xml

        /// <summary>
        /// Writes the selected type as the RefEquationsType attribute, then one element per
        /// equation type, one per race inside it, and RefEq elements inside each race. The loader
        /// expects exactly this layout and these names.
        /// </summary>
        protected override void ConfigureElementAfterAddedToXml(XmlNode settingsNode)
        {
            XmlDocument doc = settingsNode.OwnerDocument;

            // Create attribute "RefEquationsType".
            XmlAttribute attrib;

            attrib = doc.CreateAttribute("RefEquationsType");
            attrib.Value = _selectedReferenceEquationType.ToString();

            settingsNode.Attributes.Append(attrib);

            // Write information on reference equations:
            // Iterate over each reference equations type:
            foreach (ReferenceEquations refEquations in _referenseEquations)
            {
                XmlNode refEqNodeForType = doc.CreateElement(refEquations.RefEquationsType.ToString());

                settingsNode.AppendChild(refEqNodeForType);

                // Iterate over each race for given reference equations type:
                IEnumerable<RefEquationsForRace> refEqDataList = refEquations.GetRefEquationsForRaces(false);

                foreach (RefEquationsForRace refEqData in refEqDataList)
                {
                    Race currRace = refEqData.Race;

                    XmlNode refEqNodeForRace = doc.CreateElement(currRace.ToString());

                    refEqNodeForType.AppendChild(refEqNodeForRace);

                    // UseEquations attribute.
                    attrib = doc.CreateAttribute("UseEquations");
                    // Written for every race, including races whose equations are not serialized
                    // below.
                    attrib.Value = refEquations.RefEqDataForRaceIsUsedInCalculations(currRace).ToString();

                    refEqNodeForRace.Attributes.Append(attrib);

                    // Serialize race's reference equations, as required.
                    if (refEquations.SerializeRaceEquations(currRace))
                    {
                        // Iterate over each reference equations parameter for each sex and test:
                        foreach (ReferenceEquationParameters refEqParams in refEqData.Equations)
                        {
                            XmlNode refEqNode = doc.CreateElement("RefEq");

                            // Iterate over each sex and test type:
                            int numRefEqParams = refEquations.NumOfRefEqParams;
                            // Two leading slots for Sex and TestType, then one slot per parameter.
                            // For example, 4 parameters give i = 0..5, where i = 2..5 map to
                            // parameter indices 0..3.
                            int numOfOptions = numRefEqParams + 2;
                            int numOfRequriedOptions = 2;   // sex and test type.

                            int numOfNonZeroValues = 0;

                            // Sex and TestType are written as the first attributes, which the
                            // loader's two-pass read depends on.
                            for (int i = 0; i < numOfOptions; ++i)
                            {
                                string attribName = null;
                                Double? paramValue = null;
                                string attribValue = null;

                                if (i < numOfRequriedOptions)
                                {
                                    // Sex, test
                                    if (i == 0)
                                    {
                                        attribName = "Sex";
                                        attribValue = refEqParams.Sex.ToString();
                                    }
                                    else if (i == 1)
                                    {
                                        attribName = "TestType";
                                        attribValue = refEqParams.TestType.ToString();
                                    }
                                }
                                else
                                {
                                    // Reference equations parameter:
                                    refEquations.GetRefEqCoeffValueForSerialization(
                                        refEqParams.Race,
                                        refEqParams.Sex,
                                        refEqParams.TestType,
                                        i - numOfRequriedOptions,       // option counter, to get reference 
                                                                        // equation param name.
                                        out attribName,
                                        out paramValue);

                                    // The float 0.0f compares equal to the double 0.0. Null and
                                    // zero parameters are left out and counted as absent.
                                    if (paramValue != null && paramValue.Value != 0.0f)
                                    {
                                        // Default format in the current culture, the same culture
                                        // the loader parses with.
                                        attribValue = paramValue.ToString();

                                        ++numOfNonZeroValues;
                                    }
                                }

                                // An attribute is written only when both its name and its value
                                // are set. Null or zero parameters produce none.
                                if (attribName != null && attribValue != null)
                                {
                                    attrib = doc.CreateAttribute(attribName);
                                    attrib.Value = attribValue;
                                    refEqNode.Attributes.Append(attrib);
                                }
                            }

                            // We don't want to serialize eq params if all they are equal to zero.
                            if (numOfNonZeroValues > 0)
                            {
                                // A node with only Sex and TestType is never written, so the
                                // loader makes no call for that sex and test.
                                refEqNodeForRace.AppendChild(refEqNode);
                            }
                        }
                    }
                }
            }
        }
        #endregion
        #endregion

        //---------------------------- Private member data ---------------------------

        #region private data members

        protected ReferenceEquationsType[] _referenceEqTypes;

        /// <summary>
        /// One entry per ReferenceEquationsType, indexed by the member's integer value.
        /// </summary>
        protected ReferenceEquations[] _referenseEquations;

        /// <summary>
        /// Currently selected reference equations.
        /// </summary>
        private ReferenceEquationsType _selectedReferenceEquationType;

        /// <summary>
        /// Reference equations from CYLADOR Hankinson's data. Assigned in constructor.
        /// </summary>
        private ReferenceEquations_Hankinson _referenceEqs_Hankinson;

        /// <summary>
        /// Custom reference equations. Assigned in constructor.
        /// </summary>
        private ReferenceEquations_Custom _referenceEqs_Custom;

        /// <summary>
        /// European reference equations. Assigned in constructor.
        /// </summary>
        private ReferenceEquations_Euro _referenceEqs_Euro;

        #endregion
    }
}

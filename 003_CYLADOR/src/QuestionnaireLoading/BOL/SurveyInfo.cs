/*
 * Holds one survey's identity, trimmed name and description, optional worksite and optional
 * creation date, plus read-only text properties that a survey grid binds to for display and button
 * captions. The Name and Description setters turn null into an empty string and trim everything
 * else, so both properties are never null. CopyFrom and the ICloneable clone let a caller edit a
 * shallow copy and then write it back: the edit form clones a survey, changes the clone, and
 * copies it over the original only after a successful save. ComparerByName hands out one shared
 * comparer for sorting surveys by name.
 */
using System;
using System.Collections.Generic;
using Base_Lib;
using SPIROLA_Lib.Worksite;
using CYLADOR.QuestionnaireLoading.Forms;

namespace CYLADOR.QuestionnaireLoading.BOL
{
    public class SurveyInfo : ICloneable
    {
        /// <summary>
        /// Orders surveys by Name using a current-culture, case-insensitive comparison, so "alpha"
        /// and "Alpha" compare equal; both arguments must be non-null.
        /// </summary>
        public class SurveyInfoComparer : IComparer<SurveyInfo> 
        {
            #region IComparer

            int IComparer<SurveyInfo>.Compare(SurveyInfo x, SurveyInfo y)
            {
                return StringComparer.CurrentCultureIgnoreCase.Compare(x.Name, y.Name);
            }
        
           #endregion
        }
        protected static SurveyInfoComparer _surveyInfoComparer = new SurveyInfoComparer();
        public static SurveyInfoComparer ComparerByName { get { return _surveyInfoComparer; } }
        
        /// <summary>
        /// Used for a survey not yet stored: it takes a fresh id from HelperFunctions.GenerateID
        /// and has no creation date.
        /// </summary>
        public SurveyInfo(string name, string description, Worksite worksite) : this (HelperFunctions.GenerateID(), name, description, worksite, null) { }

        #region Data
        protected long _id;
        protected string _name = string.Empty;
        protected string _description = string.Empty;
        protected DateTime? _dateCreated;
        protected Worksite _worksite;

        #endregion

        public SurveyInfo(long id, string name, string description, Worksite worksite, DateTime? dateCreated)
        {
            _id = id;
            Name = name;
            Description = description;
            _dateCreated = dateCreated;
            _worksite = worksite;
        }

        /// <summary>
        /// Overwrites every field with the source's values, id included; the worksite reference is
        /// shared, not duplicated, and Name and Description pass through the trimming setters
        /// again.
        /// </summary>
        public void CopyFrom(SurveyInfo surveyInfoSrc)
        {
            _id = surveyInfoSrc._id;
            Name = surveyInfoSrc.Name;
            Description = surveyInfoSrc.Description;
            Worksite = surveyInfoSrc.Worksite;
            _dateCreated = surveyInfoSrc.DateCreated;
        }

        #region public properties
        public long Id { get { return _id; } }

        public string Name 
        {
            get { return _name; }
            set 
            {
                if (value == null)
                {
                    _name = string.Empty;
                }
                else
                {
                    _name = value.Trim();
                }     
            }
        }

        public string Description
        {
            get { return _description; }
            set 
            {
                if (value == null)
                {
                    _description = string.Empty;
                }
                else
                {
                    _description = value.Trim();
                }
            }
        }

        public Worksite Worksite 
        { 
            get { return _worksite; }
            set { _worksite = value; }
        }

        public string WorksiteName
        {
            get
            {
                if (Worksite != null)
                {
                    return Worksite.WorksiteName; 
                }
                else
                {
                    return string.Empty;
                }
            }
        }

        public DateTime? DateCreated 
        {
            get { return _dateCreated; }
            set { _dateCreated = value; }
        }

        /// <summary>
        /// Empty when no creation date is set, otherwise the date formatted by
        /// HelperFunctions.ConvertDateToStr.
        /// </summary>
        public string DateCreatedShort
        {
            get 
            {
                if (_dateCreated != null)
                {
                    return HelperFunctions.ConvertDateToStr(DateCreated.Value);
                }
                else
                {
                    return string.Empty;
                }
            }
        }

        #region SurveyInfoGrid properties

        public string ModifySurveyButton { get { return "Modify"; } }
        public string DeleteSurveyButton { get { return "Delete"; } }
        public string QuestionnairesButton { get { return "Questionnaires"; } }
        /// <summary>
        /// True only for the survey whose Id matches the one selected in SurveyInfosGridView; false
        /// when nothing is selected there.
        /// </summary>
        public bool Checked
        {
            get
            {
                SurveyInfo selectedSurvey = SurveyInfosGridView.SelectedSurvey;
                if (selectedSurvey != null && Id == selectedSurvey.Id)
                    return true;
                else
                    return false;
            }
        }
        #endregion
        
        #endregion



        #region ICloneable

        /// <summary>
        /// MemberwiseClone is shallow: the clone gets its own id, name, description and date values
        /// but refers to the same Worksite object.
        /// </summary>
        object ICloneable.Clone()
        {
            return this.MemberwiseClone();
        }
        
        #endregion
    }
}

/*
 * Fills a combo box locked to drop-down-list mode from every value of an enum type, showing each
 * as the text from HelperFunctions.EnumToString. _enumValues is kept in step with Items, index for
 * index, so a selected index maps straight back to its enum value. InitItemsFromEnum has to run
 * before the other methods, since they read _enumValues.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using System.ComponentModel;

namespace Base_Lib.UserControls
{
    public class EnumComboBox : NorvovikComboBox
    {
        protected List<Enum> _enumValues;
        protected Enum _enumValueForUnknown;
        protected bool _showEnumValueForUnknown;

        #region ctor's
        public EnumComboBox()
            : base()
        {
            base.DropDownStyle = ComboBoxStyle.DropDownList;
        }
        #endregion

        #region overriden properties
        /// <summary>
        /// Hides the base property and offers only a getter, so the style can't be changed through
        /// this type or saved by the designer.
        /// </summary>
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public new ComboBoxStyle DropDownStyle
        {
            get { return ComboBoxStyle.DropDownList; }
        }
        #endregion

        #region public methods
        public void InitItemsFromEnum(Enum enumValue)
        {
            InitItemsFromEnum(enumValue, false, null, null);
        }

        /// <summary>
        /// When an unknown value is given and shown, its title row comes first; when it is given
        /// but not shown, that value is left out entirely. Example: enum {Unknown, A, B}, with
        /// Unknown shown under title "-" and enumValue B, gives items ["-", A, B] and selects index
        /// 2. With enumValue Unknown, the selection stays at index 0, the title row.
        /// </summary>
        public void InitItemsFromEnum(Enum enumValue, bool showEnumValueForUnknown, Enum enumValueForUnknown, string enumValueForUnknownTitle)
        {
            SuspendLayout();

            Array arrayOfEnumValues = Enum.GetValues(enumValue.GetType());
            _enumValues = new List<Enum>(arrayOfEnumValues.Length);
            _enumValueForUnknown = null;
            _enumValueForUnknown = enumValueForUnknown;
            // A null unknown value turns the unknown row off regardless of
            // showEnumValueForUnknown.
            _showEnumValueForUnknown =(_enumValueForUnknown == null) ? false : showEnumValueForUnknown;
                
            Items.Clear();

            int indexForSelectedItem = 0;
            if (_showEnumValueForUnknown)
            {
                Items.Add(enumValueForUnknownTitle == null ? string.Empty : enumValueForUnknownTitle);
                _enumValues.Add(_enumValueForUnknown);
            }
            for (int i = 0; i < arrayOfEnumValues.Length; i++)
            {
                Enum itemEnumValue = (Enum)arrayOfEnumValues.GetValue(i);
                if (_enumValueForUnknown == null || itemEnumValue.CompareTo(_enumValueForUnknown) != 0)
                {
                    Items.Add(HelperFunctions.EnumToString(itemEnumValue));
                    _enumValues.Add(itemEnumValue);
                    if (enumValue.CompareTo(itemEnumValue) == 0)
                        indexForSelectedItem = _enumValues.Count - 1;
                }
            }
            ResumeLayout();

            SelectedIndex = indexForSelectedItem;
        }

        /// <summary>
        /// Leaves the selection unchanged when the value is not in the list.
        /// </summary>
        public void SetSelectedItemFromEnum(Enum enumValue)
        {
            for (int i = 0; i < _enumValues.Count; i++)
            {
                object itemEnumValue = _enumValues[i];
                if (enumValue.CompareTo(itemEnumValue) == 0)
                {
                    SelectedIndex = i;
                    break;
                }
            }
        }

        /// <summary>
        /// Needs a selected item, because SelectedIndex -1 is out of range for _enumValues.
        /// </summary>
        public object GetSelectedEnumValue()
        {
            return _enumValues[SelectedIndex];
        }
        #endregion
    }
}

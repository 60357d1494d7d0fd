/*
 * Tracks the WinForms controls that display one intervention plan question category, and the
 * rectangle they cover together. CategoryControls makes a CategoryControlInfo for each control
 * through its Add...Control methods, stores it in the control's Tag, appends it to an ordered list
 * and keeps it in one named slot (title, value, dates, adherence or success).
 * CalculateControlsPositionData merges the bounds of every listed control into ControlsLeft,
 * ControlsRight, ControlsTop and ControlsBottom. Only RemoveCategoryControlInfo calls it itself,
 * so after adding or moving controls the caller must call it before reading the bounds. Every info
 * shares the collection's one schema.
 */
using System.Collections.Generic;
using System.Windows.Forms;

namespace CYLADOR.Intervention
{
    /// <summary>
    /// Pairs one control with the category schema it shows. Instances are made by
    /// CategoryControls.AddCategoryControl and can be reached from the control's Tag.
    /// </summary>
    public class CategoryControlInfo
    {
        protected IntervPlanQuestCategorySchema _categorySchema;
        protected Control _categoryControl;
        public CategoryControlInfo(Control categoryControl,IntervPlanQuestCategorySchema categorySchema)
        {
            _categorySchema = categorySchema;
            _categoryControl = categoryControl;
        }

        public Control CategoryControl
        {
            get { return _categoryControl; }
        }
        /// <summary>
        /// Read through the schema on each call, so it returns the schema's current category value
        /// rather than one fixed at construction.
        /// </summary>
        public IntervPlanQuestCategory Category
        {
            get { return _categorySchema.IntervPlanQuestCategoryValue; }
        }

        public IntervPlanQuestCategorySchema CategorySchema
        {
            get { return _categorySchema; }
        }
    }

    /// <summary>
    /// Enumerating yields the infos in the order they were added to the list.
    /// </summary>
    public class CategoryControls:IEnumerable<CategoryControlInfo>
    {
        protected IntervPlanQuestCategorySchema _categorySchema;
        /// <summary>
        /// Holds every added info in insertion order, including infos added through the protected
        /// Add, which have no named slot. The named fields below only point into this list.
        /// </summary>
        protected List<CategoryControlInfo> _categoryControlInfos = new List<CategoryControlInfo>(2);
        /// <summary>
        /// Each named slot holds the info from the latest call of its Add method. An earlier info
        /// for the same role stays in the list but loses its slot.
        /// </summary>
        protected CategoryControlInfo _titleCategoryControlInfo;
        protected CategoryControlInfo _valueCategoryControlInfo;
        protected CategoryControlInfo _dateCreatedCategoryControlInfo;
        protected CategoryControlInfo _dateLastModifiedCategoryControlInfo;
        protected CategoryControlInfo _adherenceToPlanLevelCategoryControlInfo;
        protected CategoryControlInfo _planWasSuccessfulCategoryControlInfo;
        /// <summary>
        /// The combined bounds of all listed controls, in panel content coordinates, filled by
        /// CalculateControlsPositionData. If the list is empty when it runs, they keep their old
        /// values.
        /// </summary>
        protected int _controlsTop;
        protected int _controlsBottom;
        protected int _controlsLeft;
        protected int _controlsRight;

        public CategoryControls(IntervPlanQuestCategorySchema categorySchema)
        {
            _categorySchema = categorySchema;
        }

        /// <summary>
        /// Setting Tag lets code that holds only the control, such as an event handler, get back
        /// its info. Each call makes a new info, so one info can fill at most one named slot.
        /// </summary>
        private CategoryControlInfo AddCategoryControl(Control control)
        {
            CategoryControlInfo categoryControlInfo = new CategoryControlInfo(control, _categorySchema);
            control.Tag = categoryControlInfo;
            _categoryControlInfos.Add(categoryControlInfo);
            return categoryControlInfo;
        }

        

        public void AddCategoryTitleControl(Control control)
        {
             CategoryControlInfo categoryControlInfo = AddCategoryControl(control);
             _titleCategoryControlInfo = categoryControlInfo; 
        }

        public void AddCategoryValueControl(Control control)
        {
            CategoryControlInfo categoryControlInfo = AddCategoryControl(control);
            _valueCategoryControlInfo = categoryControlInfo;
        }

        public void AddCategoryDateCreatedControl(Control control)
        {
            CategoryControlInfo categoryControlInfo = AddCategoryControl(control);
            _dateCreatedCategoryControlInfo = categoryControlInfo;
        }

        public void AddCategorydateLastModifiedControl(Control control)
        {
            CategoryControlInfo categoryControlInfo = AddCategoryControl(control);
            _dateLastModifiedCategoryControlInfo = categoryControlInfo;
        }

        public void AddAdherenceToPlanLevelControl(Control control)
        {
            CategoryControlInfo categoryControlInfo = AddCategoryControl(control);
            _adherenceToPlanLevelCategoryControlInfo = categoryControlInfo;
        }

        public void AddPlanWasSuccessfulControl(Control control)
        {
            CategoryControlInfo categoryControlInfo = AddCategoryControl(control);
            _planWasSuccessfulCategoryControlInfo = categoryControlInfo;
        }

        /// <summary>
        /// The control must still have a Parent, because it is detached from that parent here after
        /// leaving the list.
        /// </summary>
        public void RemoveCategoryControlInfo(CategoryControlInfo categoryControlInfo)
        {
            _categoryControlInfos.Remove(categoryControlInfo);
            categoryControlInfo.CategoryControl.Parent.Controls.Remove(categoryControlInfo.CategoryControl);
            
            // An else-if chain is enough, because each info is made by its own Add call and so
            // fills at most one slot.
            if (categoryControlInfo == _titleCategoryControlInfo)
            {
                _titleCategoryControlInfo = null;
            }
            else if (categoryControlInfo == _valueCategoryControlInfo)
            {
                _valueCategoryControlInfo = null;
            }
            else if (categoryControlInfo == _dateCreatedCategoryControlInfo)
            {
                _dateCreatedCategoryControlInfo = null;
            }
            else if (categoryControlInfo == _dateLastModifiedCategoryControlInfo)
            {
                _dateLastModifiedCategoryControlInfo = null;
            }
            else if (categoryControlInfo == _adherenceToPlanLevelCategoryControlInfo)
            {
                _adherenceToPlanLevelCategoryControlInfo = null;
            }
            else if (categoryControlInfo == _planWasSuccessfulCategoryControlInfo)
            {
                _planWasSuccessfulCategoryControlInfo = null;
            }

            // Recomputes the bounds so they no longer include the removed control.
            CalculateControlsPositionData();
        }

        /// <summary>
        /// Finds the smallest rectangle that covers every listed control. The first control's
        /// parent is taken as the container for all of them. If that parent is a Panel, its
        /// AutoScrollPosition, which is zero or negative when scrolled, is subtracted, so the
        /// bounds are measured from the top of the scrollable content rather than the visible area.
        /// Example: with AutoScrollPosition.Y = -120 and a control at Top 30, controlTop is 30 -
        /// (-120) = 150.
        /// </summary>
        public void CalculateControlsPositionData()
        {
            System.Windows.Forms.Panel container=null;
            int containerScrollPointX = 0, containerScrollPointY = 0;
            for (int i = 0; i < _categoryControlInfos.Count; i++)
            {
                Control control = _categoryControlInfos[i].CategoryControl;
                if (i == 0)
                {
                    // If the parent is not a Panel, the offsets stay 0 and raw client coordinates
                    // are used.
                    container = control.Parent as Panel;
                    if (container != null)
                    {
                        containerScrollPointX = container.AutoScrollPosition.X;
                        containerScrollPointY = container.AutoScrollPosition.Y;
                    }
                }
                int controlLeft = control.Left - containerScrollPointX;
                int controlRight = control.Right - containerScrollPointX;
                int controlTop = control.Top - containerScrollPointY;
                int controlBottom = control.Bottom - containerScrollPointY;
                // The first control sets all four bounds, and later controls can only widen them.
                if (i == 0)
                {
                    _controlsLeft = controlLeft;
                    _controlsRight = controlRight;
                    _controlsTop = controlTop;
                    _controlsBottom = controlBottom;
                }
                else
                {  
                    if (_controlsLeft > controlLeft)
                    {
                        _controlsLeft = controlLeft;
                    }
                    if (_controlsRight < controlRight)
                    {
                        _controlsRight = controlRight;
                    }
                    if (_controlsTop > controlTop)
                    {
                        _controlsTop = controlTop;
                    }
                    if (_controlsBottom < controlBottom)
                    {
                        _controlsBottom = controlBottom;
                    }
                }
            }
        }

        public CategoryControlInfo TitleCategoryControlInfo
        {
            get { return _titleCategoryControlInfo; }
        }

        public CategoryControlInfo ValueCategoryControlInfo
        {
            get { return _valueCategoryControlInfo; }
        }

        public CategoryControlInfo DateCreatedCategoryControlInfo
        {
            get { return _dateCreatedCategoryControlInfo; }
        }

        public CategoryControlInfo DateLastModifiedCategoryControlInfo
        {
            get { return _dateLastModifiedCategoryControlInfo; }
        }

        public CategoryControlInfo AdherenceToPlanLevelCategoryControlInfo
        {
            get { return _adherenceToPlanLevelCategoryControlInfo; }
        }

        public CategoryControlInfo PlanWasSuccessfulCategoryControlInfo
        {
            get { return _planWasSuccessfulCategoryControlInfo; }
        }

        /// <summary>
        /// Unlike the Add...Control methods, this sets no Tag, fills no named slot and leaves the
        /// bounds unchanged.
        /// </summary>
        protected void Add(CategoryControlInfo categoryControlInfo)
        {
            _categoryControlInfos.Add(categoryControlInfo);
        }

        #region IEnumerable<CategoryControlInfo>  Interface implementation

        IEnumerator<CategoryControlInfo> IEnumerable<CategoryControlInfo>.GetEnumerator()
        {
            return _categoryControlInfos.GetEnumerator();
        }

        System.Collections.IEnumerator System.Collections.IEnumerable.GetEnumerator()
        {
             return _categoryControlInfos.GetEnumerator();
        }

         #endregion

        public IntervPlanQuestCategorySchema CategorySchema
        {
            get { return _categorySchema; }
        }

        public IntervPlanQuestCategory Category
        {
            get { return _categorySchema.IntervPlanQuestCategoryValue; }
        }

         public int ControlsTop
        {
            get { return _controlsTop; }
        }

        public int ControlsBottom
        {
            get { return _controlsBottom; }
        }

        public int ControlsLeft
        {
            get { return _controlsLeft;}
        }

        public int ControlsRight
        {
            get { return _controlsRight;}
        }

    }
}

/*
 * A WinForms user control that shows one top-level category of an intervention plan schema at a
 * time, as a scrollable panel of title labels and value controls. Callers pick a mode with
 * LoadPlan (edits go into the plan's category values) or LoadPlanSchema (designer mode: categories
 * can be selected, added, modified and deleted), then call InitOnContainerFormOpened, and later
 * SelectCategoryPanel to switch categories. ConfigureIntervPlanPanelForCategory walks the category
 * tree recursively, reusing the controls kept in each schema's CategoryControls and moving the
 * shared _currentY down the panel. In designer mode, the paint and mouse handlers walk the current
 * level-1 category through ProcessLevel1_CategorySchema callbacks to draw frames and find the
 * clicked category. IDs of deleted categories that exist in the database are collected per level
 * for the caller.
 */
using System;
using System.Drawing;
using System.Collections.Generic;
using System.Windows.Forms;
using CYLADOR.SpirolaSettings;
using Base_Lib.Styles;
using CYLADOR.Intervention.InterventionPlans;
using CYLADOR.Intervention.Forms.InterventionPlans;

namespace CYLADOR.Intervention.Forms.InterventionPlans
{
  public class IntervPlanDetailsContainer: UserControl
  {
    /// <summary>
    /// Raised by SelectCategoryPanel with the index of the level-1 category whose panel has just
    /// been shown.
    /// </summary>
    public delegate void CategoryPanelChangedEvent(int categoryInd);

    //  PUBLIC PROPERTIES:
    public event CategoryPanelChangedEvent CategoryPanelChanged_EventHandler;

    /// <summary>
    /// Index among the root schema's subcategories, and also the index into _categoryPanelInfos of
    /// the panel now shown.
    /// </summary>
    public int CurrLevel1CategoryInd
    {
      get { return _currLevel1CategoryInd; }
    }

    /// <summary>
    /// Value passed to InitOnContainerFormOpened; -1 there means no filter, and the first category
    /// is shown.
    /// </summary>
    public int FilteredCategoryInd
    {
      get { return _filteredCategoryInd; }
    }

// PROTECTED & PRIVATE VARS & OBJECTS:

    protected const int CATEGORY_VALUE_X_OFFSET = 500;
    /// <summary>
    /// Right edge of the value column, 500 + 100 = 600; multi-line text boxes stretch up to it.
    /// </summary>
    protected const int CATEGORY_VALUE_RIGHT = CATEGORY_VALUE_X_OFFSET + CTRLS_WIDTH_DEFAULT;
    protected const int CATEGORY_1_TOP_Y = 10;
    protected const int CATEGORY1_TITLE_LEFT_X = 5;
    protected const int SUBCATEGORY_TITLE_OFFSET_X = 25;
    protected const int CTRLS_WIDTH_DEFAULT = 100;
    protected const int CTRLS_HEIGHT_DEFAULT = 20;
    /// <summary>
    /// Gap in pixels between a category's control bounds and the frame drawn around them; the click
    /// hit-test uses the same margin.
    /// </summary>
    protected const int CATEGORY_RECT_PADDING = 2;

    /// <summary>
    /// Holds the panel of one level-1 category, created on first selection and kept so its controls
    /// survive switching. IsPanelReady becomes true after the first full layout; after that, layout
    /// reuses the dummy label and leaves title texts alone unless the category was modified.
    /// </summary>
    protected class CategoryPanelInfo
    {
      public CategoryPanelInfo(IntervPlanDetailsContainer intervPlanDetailsContainer, int panelIndex)
      {
        _intervPlanDetailsContainer = intervPlanDetailsContainer;
        _categoryPanel = new System.Windows.Forms.Panel();
        _isPanelReady = false;
        _panelIndex = panelIndex;
        _categoryPanel.Location = new System.Drawing.Point(0, 0);
        _categoryPanel.Anchor = ((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) | System.Windows.Forms.AnchorStyles.Left) | System.Windows.Forms.AnchorStyles.Right;
        _categoryPanel.Dock = System.Windows.Forms.DockStyle.Fill;
        _categoryPanel.BackColor = SystemColors.Control;
        // With AutoScroll on, AutoScrollPosition is zero or negative, and layout adds it to
        // positions so they land in client coordinates.
        _categoryPanel.AutoScroll = true;
      }

      public int PanelIndex
      {
        get { return _panelIndex; }
      }

      public System.Windows.Forms.Panel CategoryPanel
      {
        get { return _categoryPanel; }
      }

      public bool IsPanelReady
      {
        get { return _isPanelReady; }
        set { _isPanelReady = value; }
      }

      protected int _panelIndex;
      protected System.Windows.Forms.Panel _categoryPanel;
      protected bool _isPanelReady;
      protected IntervPlanDetailsContainer _intervPlanDetailsContainer;
    };

    protected IntervPlanSchema _currIntervPlanSchema;
    protected IntervPlan _currIntervPlan;
    protected int _filteredCategoryInd;
    protected int _currLevel1CategoryInd;
    /// <summary>
    /// Running vertical position during a layout pass; reset at each level-1 category and moved
    /// below each visible category's controls.
    /// </summary>
    protected int _currentY;
    protected CategoryPanelInfo[] _categoryPanelInfos;
    /// <summary>
    /// True while layout or deletion runs, so Checked, SelectedItem and focus changes made by code
    /// are not written back to the plan and don't start a nested layout.
    /// </summary>
    protected bool _disableCategoryControlEvents = false;
    protected bool _isPlanSchemaDesigner;
    protected System.Drawing.Pen _categorySchemaRectanglePen = new System.Drawing.Pen(
            new System.Drawing.Drawing2D.HatchBrush(
                System.Drawing.Drawing2D.HatchStyle.DarkDownwardDiagonal, Color.Gray,
                Base_Lib.Styles.ControlStyles.DefaultBackroundColor), 3);
    protected System.Drawing.Pen _selectedCategorySchemaRectanglePen = new System.Drawing.Pen(
            new System.Drawing.SolidBrush(Color.DarkBlue), 3);
    protected IntervPlanCategorySchema _selectedCategorySchema = null;
    /// <summary>
    /// Index level - 1 holds the IDs of deleted level-&lt;level&gt; categories; it grows on demand
    /// in the delete handler.
    /// </summary>
    private List<List<long>> _idsOfDeletedCategoriesAtLevel = new List<List<long>>(20);
    private CategorySchemaDesignerForm categorySchemaDesignerForm;
    /// <summary>
    /// Set by OnCategorySchemasModified; during the next layout this category gets its title text
    /// set again and its value control rebuilt, then the field is cleared once its subtree is done.
    /// </summary>
    private IntervPlanQuestCategorySchema _modifiedCategorySchema = null;

    private System.ComponentModel.IContainer components = null;
    private System.Windows.Forms.GroupBox groupBoxIntervPlanDetails;
    private System.Windows.Forms.ContextMenuStrip contextMenuStrip_CurrCategory;
    private System.Windows.Forms.ToolStripMenuItem toolStripMenuItem_AddSubcategory;
    private System.Windows.Forms.ToolStripMenuItem toolStripMenuItem_ModifyCategory;
    private System.Windows.Forms.ToolStripMenuItem toolStripMenuItem_DeleteCategory;

// CONSTRUCTION:

    public IntervPlanDetailsContainer()
    {
      // InitControlsAtRuntime must follow InitializeComponent because it colours the group box
      // created there.
      InitializeComponent();
      InitControlsAtRuntime();
    }

    /// <summary>
    /// View mode: the schema is taken from the plan itself, and value controls are filled from and
    /// written back to the plan.
    /// </summary>
    public void LoadPlan(IntervPlan intervPlan, CategoryPanelChangedEvent CategoryPanelChanged_EventHandler)
    {
      _isPlanSchemaDesigner = false;
      this.CategoryPanelChanged_EventHandler = CategoryPanelChanged_EventHandler;
      _currIntervPlan = intervPlan;
      _currIntervPlanSchema = (IntervPlanSchema)_currIntervPlan.IntervPlanQuestSchema;
    }

    /// <summary>
    /// Designer mode: there is no plan, so no values are loaded and the edit handlers don't store
    /// anything.
    /// </summary>
    public void LoadPlanSchema(IntervPlanSchema intervPlanSchema, CategoryPanelChangedEvent CategoryPanelChanged_EventHandler)
    {
      _isPlanSchemaDesigner = true;
      this.CategoryPanelChanged_EventHandler = CategoryPanelChanged_EventHandler;
      _currIntervPlan = null;
      _currIntervPlanSchema = intervPlanSchema;
    }

    public void InitOnContainerFormOpened(int filteredCategoryInd)
    {
      _filteredCategoryInd = filteredCategoryInd;

      // -1 (no filter) selects the first level-1 category.
      _currLevel1CategoryInd = _filteredCategoryInd == -1 ? 0 : _filteredCategoryInd;

      // The panel array is sized only on the first call, to the root schema's subcategory count;
      // later calls keep the panels already built.
      if (_categoryPanelInfos == null)
      {
        _categoryPanelInfos = new CategoryPanelInfo[_currIntervPlanSchema.RootCategorySchema.NumOfSubcategories];
      }
      SelectCategoryPanel(_currLevel1CategoryInd);
    }

    public void SelectCategoryPanel(int level1CategoryInd)
    {
      _selectedCategorySchema = null;
      _currLevel1CategoryInd = level1CategoryInd;
      // Only one category panel sits in the group box at a time; the removed panels stay in
      // _categoryPanelInfos with their controls.
      groupBoxIntervPlanDetails.Controls.Clear();

      // Panels are created lazily, so the paint and mouse handlers are attached only once per
      // panel.
      if (_categoryPanelInfos[CurrLevel1CategoryInd] == null)
      {
        _categoryPanelInfos[CurrLevel1CategoryInd] = new CategoryPanelInfo(this, CurrLevel1CategoryInd);
        _categoryPanelInfos[CurrLevel1CategoryInd].CategoryPanel.Paint += new System.Windows.Forms.PaintEventHandler(CategoryPanel_Paint);
        _categoryPanelInfos[CurrLevel1CategoryInd].CategoryPanel.MouseDown += new System.Windows.Forms.MouseEventHandler(CategoryControl_MouseClick);
      }

      groupBoxIntervPlanDetails.Controls.Add(_categoryPanelInfos[_currLevel1CategoryInd].CategoryPanel);

      // Layout runs on every selection; on later passes it reuses the stored controls and only
      // moves them, sets their values and shows or hides them.
      ConfigureIntervPlanPanelForCategory((IntervPlanCategorySchema)_currIntervPlanSchema.RootCategorySchema[_currLevel1CategoryInd], _currLevel1CategoryInd);

      if (CategoryPanelChanged_EventHandler != null)
      {
        CategoryPanelChanged_EventHandler(_currLevel1CategoryInd);
      }
      // Invalidating children too makes the designer frames get redrawn on the panel.
      this.Invalidate(true);
    }

// CONFIGURE INTERVENTION PLANS CONTROLS:

    protected void ConfigureIntervPlanPanelForCategory(IntervPlanCategorySchema intervPlanCategorySchema, int level1CategoryInd)
    {
      // Set in view mode when an ancestor hides its subcategory values; then every control of this
      // category is hidden and takes no vertical space.
      bool categorySchemaIsHidden = false;

      CustomDataType dataType = intervPlanCategorySchema.ValueDataType;
      ControlStyle labelsCntrlsStyle = _currIntervPlanSchema.GetControlStyleForCategorySchema(intervPlanCategorySchema, false);
      ControlStyle dataValueCntrlsStyle = _currIntervPlanSchema.GetControlStyleForCategorySchema(intervPlanCategorySchema, true);

      CategoryPanelInfo categoryPanelInfo = _categoryPanelInfos[level1CategoryInd];
      // AutoScrollPosition is negative when scrolled, e.g. with the panel scrolled down 120 pixels
      // Y is -120, so the first title lands at -120 + 10 = -110 in client coordinates.
      int scrollX = categoryPanelInfo.CategoryPanel.AutoScrollPosition.X;
      int scrollY = categoryPanelInfo.CategoryPanel.AutoScrollPosition.Y;
      // A level-1 call starts a whole pass, so the running Y restarts at the scrolled top and
      // control events are held off until the pass ends.
      if (intervPlanCategorySchema.Level == 1)
      {
        _currentY = scrollY;
        _disableCategoryControlEvents = true;
      }

      CategoryControls categoryControls = intervPlanCategorySchema.CategoryControls;
      // Walks up through the ancestors until the root (level 0); the first ancestor with
      // SubcategoryValuesAreHidden marks this category hidden. Designer mode skips this, so every
      // category is shown there.
      if (!_isPlanSchemaDesigner)
      {
        IntervPlanCategorySchema categorySchema = intervPlanCategorySchema;
        IntervPlanCategorySchema parentCategorySchema = categorySchema.ParentCategorySchema;
        while (parentCategorySchema.Level > 0)
        {
          if (parentCategorySchema.SubcategoryValuesAreHidden)
          {
            categorySchemaIsHidden = true;
            break;
          }
          categorySchema = parentCategorySchema;
          parentCategorySchema = categorySchema.ParentCategorySchema;
        }
      }

      // Create label for category caption:
      int maxBottomOfTitleAndValueControls = _currentY;
      int currControlRelativeY;
      // A level-1 title starts 10 pixels down; deeper titles start DistanceFromCategoyAbove below
      // the previous category's bottom.
      if (!categorySchemaIsHidden)
      {
        if (intervPlanCategorySchema.Level == 1)
        {
          currControlRelativeY = CATEGORY_1_TOP_Y;
        }
        else
        {
          currControlRelativeY = intervPlanCategorySchema.DistanceFromCategoyAbove;
        }
        _currentY += currControlRelativeY;
      }

      Label labelControl = null;
      ComboBox comboBoxControl = null;
      CheckBox checkBoxControl = null;
      TextBox textBoxControl = null;

      // Controls are created once per schema and stored in its CategoryControls; later passes take
      // them from there.
      if (categoryControls.TitleCategoryControlInfo == null)
      {
        labelControl = new Label();
        categoryControls.AddCategoryTitleControl(labelControl);
        labelControl.AutoSize = true;
        // Limits the wrapped title width: at level 2 the title starts at x = 30, so the maximum is
        // 500 - 30 - 10 = 460 pixels.
        labelControl.MaximumSize = new System.Drawing.Size(CATEGORY_VALUE_X_OFFSET - CalculateCategoryTitleOffsetX(intervPlanCategorySchema.Level) - CATEGORY_1_TOP_Y, 0);
        labelControl.Font = dataValueCntrlsStyle.Font;
        labelControl.ForeColor = dataValueCntrlsStyle.ForegroundColor;
        categoryPanelInfo.CategoryPanel.Controls.Add(labelControl);
        // In designer mode every category control selects its category on mouse down and offers
        // the category context menu.
        if (_isPlanSchemaDesigner)
        {
          labelControl.MouseDown += new MouseEventHandler(CategoryControl_MouseClick);
          labelControl.ContextMenuStrip = this.contextMenuStrip_CurrCategory;
        }
      }
      else
      {
        labelControl = (Label)categoryControls.TitleCategoryControlInfo.CategoryControl;
      }

      // Position and set text of the label control:
      labelControl.Location = new Point(CalculateCategoryTitleOffsetX(intervPlanCategorySchema.Level) + scrollX, _currentY);
      // Title text is set on the panel's first layout or when this category has just been
      // modified; otherwise the existing text is kept.
      if (!categoryPanelInfo.IsPanelReady || _modifiedCategorySchema == intervPlanCategorySchema)
      {
        labelControl.Text = intervPlanCategorySchema.Title;
      }

      if (categorySchemaIsHidden)
      {
        labelControl.Visible = false;
      }
      else
      {
        // maxBottomOfTitleAndValueControls collects the lowest bottom edge of the visible
        // controls, which becomes the next _currentY.
        if (labelControl.Bottom > maxBottomOfTitleAndValueControls)
        {
          maxBottomOfTitleAndValueControls = labelControl.Bottom;
        }
        labelControl.Visible = true;
      }

      // Create control to display and edit the category's value:
      Control valueControl = null;
      int width = CTRLS_WIDTH_DEFAULT;
      int height = CTRLS_HEIGHT_DEFAULT;
      int valuedTypeControlLeft = CATEGORY_VALUE_X_OFFSET;
      int valuedTypeControlTop = _currentY;

      // The modified category's value control info is dropped, so the branches below create a
      // fresh control for its possibly changed data type.
      if (_modifiedCategorySchema == intervPlanCategorySchema && categoryControls.ValueCategoryControlInfo != null)
      {
        categoryControls.RemoveCategoryControlInfo(categoryControls.ValueCategoryControlInfo);
      }

      // A category without a data type gets only a title label and no value control.
      if (dataType != null)
      {
        if (dataType.ControlType == CustomDataType.ControlTypeEnum.COMBOBOX_CNTRL)
        {
          if (categoryControls.ValueCategoryControlInfo == null)
          {
            comboBoxControl = new ComboBox();
            comboBoxControl.DropDownStyle = ComboBoxStyle.DropDownList;
            comboBoxControl.SelectedIndexChanged += new EventHandler(this.SelectedIndexChanged_ListBoxesEventHandler);
            // The combo box is filled once, when created; later passes only set its selection.
            IntervPlanQuestSchema.PopulateCombobox(comboBoxControl, intervPlanCategorySchema, intervPlanCategorySchema.ValueDataType, intervPlanCategorySchema.ValueRequired);
          }
          else
          {
            comboBoxControl = (ComboBox)categoryControls.ValueCategoryControlInfo.CategoryControl;
          }
          if (!_isPlanSchemaDesigner)
          {
            // Control events are held off during the pass, so this assignment isn't written back
            // to the plan.
            comboBoxControl.SelectedItem = intervPlanCategorySchema.IntervPlanCategoryValue.ListItemValue;
          }
          valueControl = comboBoxControl;
        }
        else if (dataType.ControlType == CustomDataType.ControlTypeEnum.CHECKBOX_CNTRL)
        {
          if (categoryControls.ValueCategoryControlInfo == null)
          {
            checkBoxControl = new CheckBox();
            checkBoxControl.Padding = new Padding(0);
            checkBoxControl.Margin = new Padding(0);
            // The check box is made square-ish: 20 pixels wide and as tall as the title label.
            width = CTRLS_HEIGHT_DEFAULT;
            height = labelControl.Height;
            checkBoxControl.CheckedChanged += new EventHandler(this.CheckedChaneged_CheckboxesEventHandler);
          }
          else
          {
            checkBoxControl = (CheckBox)categoryControls.ValueCategoryControlInfo.CategoryControl;
          }

          if (!_isPlanSchemaDesigner)
          {
            // Only radiobutton-type check boxes take their checked state from the plan.
            if (intervPlanCategorySchema.IsRadiobuttonType)
            {
              checkBoxControl.Checked = intervPlanCategorySchema.IntervPlanQuestCategoryValue.IsSelectedRadiobutton;
            }
          }
          valueControl = checkBoxControl;
        }
        else if (dataType.ControlType == CustomDataType.ControlTypeEnum.TEXTBOX_CNTRL)
        {
          // Multi-line text boxes go under the title, starting at the title's left edge and 5
          // pixels below it. scrollX is taken off here because it is added back when the box is
          // positioned.
          if (intervPlanCategorySchema.ValueDataType.DataType == CustomDataType.DataTypeEnum.TEXT_MULTI_LINE_TYPE)
          {
            valuedTypeControlLeft = labelControl.Left - scrollX;
            valuedTypeControlTop = labelControl.Bottom + 5;
          }
          if (categoryControls.ValueCategoryControlInfo == null)
          {
            textBoxControl = new TextBox();

            if (intervPlanCategorySchema.ValueDataType.DataType == CustomDataType.DataTypeEnum.TEXT_MULTI_LINE_TYPE)
            {
              textBoxControl.Multiline = true;
              textBoxControl.ScrollBars = ScrollBars.Both;
              textBoxControl.WordWrap = true;
              // Fills the row to the right edge: for a level-2 title at x = 30 the box is 600 - 30
              // = 570 wide and 70 tall.
              width = CATEGORY_VALUE_RIGHT - valuedTypeControlLeft;
              height = 70;
            }
            else
            {
              // Single-line value boxes accept what the admin database's TextValueSingleLine
              // (CHAR(250)) holds.
              textBoxControl.MaxLength = 250;
              textBoxControl.Multiline = false;
            }
            // A text box's value is copied into the plan when focus leaves it, not on each
            // keystroke.
            textBoxControl.Leave += new EventHandler(this.Leave_TextBoxesEventHandler);
          }
          else
          {
            textBoxControl = (TextBox)categoryControls.ValueCategoryControlInfo.CategoryControl;
          }

          if (!_isPlanSchemaDesigner)
          {
            // A null stored value is shown as an empty box.
            textBoxControl.Text = intervPlanCategorySchema.IntervPlanQuestCategoryValue.Value == null ? "" : intervPlanCategorySchema.IntervPlanQuestCategoryValue.Value;
          }
          valueControl = textBoxControl;
        }

        // Setup shared by all three value control kinds; size, font, colour and mouse handling are
        // set only on new controls.
        if (categoryControls.ValueCategoryControlInfo == null)
        {
          categoryControls.AddCategoryValueControl(valueControl);
          valueControl.Size = new Size(width, height);
          valueControl.Font = labelsCntrlsStyle.Font;
          valueControl.ForeColor = labelsCntrlsStyle.ForegroundColor;
          if (_isPlanSchemaDesigner)
          {
            valueControl.MouseDown += new MouseEventHandler(this.CategoryControl_MouseClick);
            valueControl.ContextMenuStrip = this.contextMenuStrip_CurrCategory;
          }
          categoryPanelInfo.CategoryPanel.Controls.Add(valueControl);
        }

        // Every value control is placed again on each pass, adding the current horizontal scroll.
        valueControl.Location = new Point(valuedTypeControlLeft + scrollX, valuedTypeControlTop);
        if (categorySchemaIsHidden)
        {
          valueControl.Visible = false;
        }
        else
        {
          if (valueControl.Bottom > maxBottomOfTitleAndValueControls)
          {
            maxBottomOfTitleAndValueControls = valueControl.Bottom;
          }
          valueControl.Visible = true;
        }
      }

      // Create "adherance to plan" & "plan was successful" controls if necessary:
      int maxAdherenceToPlanItemsWidth = 185;
      int maxPlanWasSuccessfulItemsWidth = 180;
      valuedTypeControlTop = _currentY;

      // Pass 0 handles the adherence-to-plan combo box and pass 1 the plan-was-successful one;
      // both sit on the title's row.
      for (int i = 0; i < 2; ++i)
      {
        CustomDataType.CustomListItem currItem = null;
        CategoryControlInfo categoryControlInfo;

        if (i == 0)
        {
          // When the schema no longer has this item, an existing control info is dropped and
          // nothing is placed.
          if (!intervPlanCategorySchema.HasAdherenceToPlan)
          {
            if (categoryControls.AdherenceToPlanLevelCategoryControlInfo == null)
            {
              continue;
            }
            else
            {
              categoryControls.RemoveCategoryControlInfo(categoryControls.AdherenceToPlanLevelCategoryControlInfo);
              continue;
            }
          }
          categoryControlInfo = categoryControls.AdherenceToPlanLevelCategoryControlInfo;
          // Adherence combo box starts at 500 + 105 = 605; the plan-successful one at 605 + 185 +
          // 5 = 795.
          valuedTypeControlLeft = CATEGORY_VALUE_X_OFFSET + 105;

          if (!_isPlanSchemaDesigner)
          {
            currItem = intervPlanCategorySchema.IntervPlanCategoryValue.AdherenceToPlanItemValue;
          }
        }
        else
        {
          if (!intervPlanCategorySchema.HasPlanWasSuccessful)
          {
            if (categoryControls.PlanWasSuccessfulCategoryControlInfo == null)
            {
              continue;
            }
            else
            {
              categoryControls.RemoveCategoryControlInfo(categoryControls.PlanWasSuccessfulCategoryControlInfo);
              continue;
            }
          }
          categoryControlInfo = categoryControls.PlanWasSuccessfulCategoryControlInfo;
          valuedTypeControlLeft = CATEGORY_VALUE_X_OFFSET + 105 + maxAdherenceToPlanItemsWidth + 5;

          if (!_isPlanSchemaDesigner)
          {
            currItem = intervPlanCategorySchema.IntervPlanCategoryValue.PlanWasSucessfulItemValue;
          }
        }

        // categoryControlInfo is null only when no combo box has been stored for this item yet, so
        // one is created, filled and stored.
        if (categoryControlInfo == null)
        {
          comboBoxControl = new ComboBox();
          comboBoxControl.DropDownStyle = ComboBoxStyle.DropDownList;
          comboBoxControl.SelectedIndexChanged += new EventHandler(this.SelectedIndexChanged_ListBoxesEventHandler);

          if (i == 0)
          {
            width = maxAdherenceToPlanItemsWidth;
            IntervPlanQuestSchema.PopulateCombobox(comboBoxControl, intervPlanCategorySchema, CustomDataTypes.ADHERENCE_LEVEL_DATATYPE, false);
            categoryControls.AddAdherenceToPlanLevelControl(comboBoxControl);
          }
          else
          {
            width = maxPlanWasSuccessfulItemsWidth;
            IntervPlanQuestSchema.PopulateCombobox(comboBoxControl, intervPlanCategorySchema, CustomDataTypes.PLAN_SUCCESSFUL_STATUS_DATATYPE, false);
            categoryControls.AddPlanWasSuccessfulControl(comboBoxControl);
          }

          comboBoxControl.Size = new Size(width, CTRLS_HEIGHT_DEFAULT);
          comboBoxControl.Font = labelsCntrlsStyle.Font;
          comboBoxControl.ForeColor = labelsCntrlsStyle.ForegroundColor;

          if (_isPlanSchemaDesigner)
          {
            comboBoxControl.MouseDown += new MouseEventHandler(this.CategoryControl_MouseClick);
            comboBoxControl.ContextMenuStrip = this.contextMenuStrip_CurrCategory;
          }
          categoryPanelInfo.CategoryPanel.Controls.Add(comboBoxControl);
        }
        else
        {
          if (i == 0)
          {
            comboBoxControl = (ComboBox)categoryControls.AdherenceToPlanLevelCategoryControlInfo.CategoryControl;
          }
          else
          {
            comboBoxControl = (ComboBox)categoryControls.PlanWasSuccessfulCategoryControlInfo.CategoryControl;
          }
        }
        comboBoxControl.Location = new Point(valuedTypeControlLeft + scrollX, valuedTypeControlTop);


        if (!_isPlanSchemaDesigner)
        {
          // In view mode the stored item is selected; a null item leaves no selection.
          comboBoxControl.SelectedItem = currItem;
        }
        if (categorySchemaIsHidden)
        {
          comboBoxControl.Visible = false;
        }
        else
        {
          if (comboBoxControl.Bottom > maxBottomOfTitleAndValueControls)
          {
            maxBottomOfTitleAndValueControls = comboBoxControl.Bottom;
          }
          comboBoxControl.Visible = true;
        }
      }

      // Advance _currentY past the controls of a visible category:
      if (!categorySchemaIsHidden)
      {
        // Hidden categories leave _currentY where it was, so the next visible category moves up
        // into their place.
        _currentY = maxBottomOfTitleAndValueControls;
      }

      // Call function recursively to handle the sub-category schemas:
      foreach (IntervPlanCategorySchema subCategorySchema in intervPlanCategorySchema)
      {
        ConfigureIntervPlanPanelForCategory(subCategorySchema, level1CategoryInd);
      }

      // Cleared only after the whole subtree is laid out, so the modified category is matched just
      // once.
      if (intervPlanCategorySchema == _modifiedCategorySchema)
      {
        _modifiedCategorySchema = null;
      }

      // If category is level 1, then dummy label in order the panel scroll can work properly:
      if (intervPlanCategorySchema.Level == 1)
      {
        // An invisible label, coloured like the panel background, placed 10 pixels below the last
        // content so the scroll range reaches past the bottom category.
        Label dummyLabelControl = null;

        if (!categoryPanelInfo.IsPanelReady)
        {
          dummyLabelControl = new Label();
          dummyLabelControl.Name = "DummyLabel";
          dummyLabelControl.Font = categoryPanelInfo.CategoryPanel.Font;
          dummyLabelControl.ForeColor = categoryPanelInfo.CategoryPanel.BackColor;
          dummyLabelControl.Text = ".";
          categoryPanelInfo.CategoryPanel.Controls.Add(dummyLabelControl);
        }
        else
        {
          // After the first pass the dummy label is found again by its name.
          dummyLabelControl = (Label)categoryPanelInfo.CategoryPanel.Controls.Find("DummyLabel", true)[0];
        }
        dummyLabelControl.Location = new System.Drawing.Point(0, _currentY + CATEGORY_1_TOP_Y);

        // The pass is complete only here, after the level-1 category's whole subtree is laid out,
        // so the panel is marked ready and control events are turned back on.
        categoryPanelInfo.IsPanelReady = true;
        _disableCategoryControlEvents = false;
      }

      // Runs after this category and its subtree are placed; the paint and click handlers read
      // ControlsLeft, ControlsTop, ControlsRight and ControlsBottom from this CategoryControls.
      categoryControls.CalculateControlsPositionData();
    }

    protected int CalculateCategoryTitleOffsetX(int categoryLevel)
    {
      // Each level indents titles 25 pixels further: level 1 gives 5, level 3 gives 5 + 2 * 25 =
      // 55.
      int categoryTitleOffsetX = CATEGORY1_TITLE_LEFT_X + ((categoryLevel - 1) * SUBCATEGORY_TITLE_OFFSET_X);
      return categoryTitleOffsetX;
    }

// EVENT HANDLERS:

    private void Leave_TextBoxesEventHandler(Object sender, EventArgs eventArgs)
    {
      // Each control's Tag holds its CategoryControlInfo, which leads back to the category schema
      // whose value gets the text.
      if (_disableCategoryControlEvents || _isPlanSchemaDesigner) return;

      TextBox textBox = (TextBox)sender;
      CategoryControlInfo categoryControlInfo = (CategoryControlInfo)(textBox.Tag);
      (categoryControlInfo.CategorySchema).IntervPlanQuestCategoryValue.Value = textBox.Text;
    }

    private void SelectedIndexChanged_ListBoxesEventHandler(Object sender, EventArgs e)
    {
      // Works out which of the category's combo boxes fired by comparing the Tag with the infos
      // stored in its CategoryControls.
      if (_disableCategoryControlEvents || _isPlanSchemaDesigner) return;

      CategoryControlInfo categoryControlInfo = (CategoryControlInfo)(((Control)sender).Tag);
      IntervPlanCategorySchema intervPlanCategorySchema = (IntervPlanCategorySchema)(categoryControlInfo.CategorySchema);
      IntervPlanCategory intervPlanCategory = intervPlanCategorySchema.IntervPlanCategoryValue;
      CategoryControls categoryControls = intervPlanCategorySchema.CategoryControls;
      ComboBox comboBox = (ComboBox)sender;

      if (categoryControlInfo == categoryControls.AdherenceToPlanLevelCategoryControlInfo)
      {
        intervPlanCategory.AdherenceToPlanItemValue = (CustomDataType.CustomListItem)comboBox.SelectedItem;
      }
      else if (categoryControlInfo == categoryControls.PlanWasSuccessfulCategoryControlInfo)
      {
        intervPlanCategory.PlanWasSucessfulItemValue = (CustomDataType.CustomListItem)comboBox.SelectedItem;
      }
      else if (categoryControlInfo == categoryControls.ValueCategoryControlInfo)
      {
        intervPlanCategory.ListItemValue = (CustomDataType.CustomListItem)comboBox.SelectedItem;
        // A change of the category's own value lays out the whole current level-1 panel again with
        // the new value.
        ConfigureIntervPlanPanelForCategory((IntervPlanCategorySchema)_currIntervPlanSchema.RootCategorySchema[_currLevel1CategoryInd], _currLevel1CategoryInd);
      }
    }

    private void CheckedChaneged_CheckboxesEventHandler(Object sender, EventArgs eventArgs)
    {
      // This handler also runs in designer mode so radio-style siblings still uncheck each other,
      // but only view mode records the choice in the plan.
      if (_disableCategoryControlEvents) return;

      CheckBox checkBox = (CheckBox)sender;
      CategoryControlInfo categoryControlInfo = (CategoryControlInfo)(checkBox.Tag);

      if (categoryControlInfo.CategorySchema.IsRadiobuttonType)
      {
        if (!_isPlanSchemaDesigner)
        {
          categoryControlInfo.CategorySchema.IntervPlanQuestCategoryValue.SelectUnselectRadiobuttonCategory(checkBox.Checked);
        }
        if (checkBox.Checked)
        {
          // Checking one radiobutton-type category unchecks every other checked radiobutton-type
          // sibling under the same parent. Each uncheck fires this handler again for that sibling,
          // which in view mode records its deselection and, being unchecked, goes no further.
          foreach (IntervPlanQuestCategorySchema categorySchema in categoryControlInfo.CategorySchema.ParentCategorySchema)
          {
            if (categorySchema != categoryControlInfo.CategorySchema && categorySchema.IsRadiobuttonType)
            {
              // A sibling whose value control isn't a check box gives null here and is skipped.
              CheckBox otherRadiobutton = categorySchema.CategoryControls.ValueCategoryControlInfo.CategoryControl as CheckBox;

              if (otherRadiobutton != null && otherRadiobutton.Checked)
              {
                otherRadiobutton.Checked = false;
              }
            }
          }
        }
      }
    }

    /// <summary>
    /// Applies the shared background colour to the control and its group box.
    /// </summary>
    protected void InitControlsAtRuntime()
    {
      this.BackColor = Base_Lib.Styles.ControlStyles.DefaultBackroundColor;
      this.groupBoxIntervPlanDetails.BackColor = Base_Lib.Styles.ControlStyles.DefaultBackroundColor;
    }

// Edit intervention plans for adding, modifying, and deleting categories & sub-categories:

    private void CategoryControl_MouseClick(object sender, MouseEventArgs e)
    {
      // Selection only happens in designer mode and never while layout or deletion is running.
      if (!_isPlanSchemaDesigner || _disableCategoryControlEvents) return;

      IntervPlanCategorySchema prevSelectedSchema = _selectedCategorySchema;
      _selectedCategorySchema = null;

      CategoryPanelInfo categoryPanelInfo = _categoryPanelInfos[_currLevel1CategoryInd];

      // Before the first layout there are no control bounds to test against.
      if (!categoryPanelInfo.IsPanelReady)
      {
        return;
      }

      // A click on a category control selects its category through the Tag; a click on empty panel
      // space is hit-tested against the category frames.
      if (!(sender is Panel))
      {
        CategoryControlInfo categoryCntrlInfo = (CategoryControlInfo)(((Control)sender).Tag);
        _selectedCategorySchema = (IntervPlanCategorySchema)categoryCntrlInfo.CategorySchema;
      }
      else
      {
        _selectedCategorySchema = null;
        // The panel's context menu is removed first, so a right click outside every frame shows no
        // menu; the hit-test puts it back on a match.
        categoryPanelInfo.CategoryPanel.ContextMenuStrip = null;
        _currIntervPlanSchema.ProcessLevel1_CategorySchema(_currLevel1CategoryInd,
          new IntervPlanQuestSchema.CategorySchemaProcessor(ProcessCategorySchemaOnMouseClick),
          true, e, categoryPanelInfo);
      }

      // The panel is repainted only when the selection changed, to move the highlighted frame.
      if(_selectedCategorySchema != prevSelectedSchema)
      {
        categoryPanelInfo.CategoryPanel.Invalidate();
      }
    }

    protected void CategoryPanel_Paint(object sender, PaintEventArgs e)
    {
      // Frames are drawn only in designer mode and not while a layout is running.
      if (!_isPlanSchemaDesigner || _disableCategoryControlEvents) return;

      CategoryPanelInfo categoryPanelInfo = _categoryPanelInfos[_currLevel1CategoryInd];
      Panel categoryPanel = categoryPanelInfo.CategoryPanel;

      if (!categoryPanelInfo.IsPanelReady)
      {
        return;
      }
      // Clears the panel and draws a hatched frame around every category of the current level-1
      // tree.
      e.Graphics.Clear(categoryPanel.BackColor);

      _currIntervPlanSchema.ProcessLevel1_CategorySchema(_currLevel1CategoryInd,
        new IntervPlanQuestSchema.CategorySchemaProcessor(ProcessCategorySchemaOnPaint),
        true, e, categoryPanelInfo);

      if(_selectedCategorySchema != null)
      {
        bool stopProcessing = false;
        // The selected category's frame is drawn a second time last, so its dark blue frame lies
        // on top of any neighbouring frame.
        ProcessCategorySchemaOnPaint(_selectedCategorySchema, ref stopProcessing, e, categoryPanelInfo);
      }
    }

    /// <summary>
    /// Callback for the panel click walk; parameters[0] is the MouseEventArgs and parameters[1] the
    /// CategoryPanelInfo.
    /// </summary>
    protected void ProcessCategorySchemaOnMouseClick(IntervPlanQuestCategorySchema categorySchema, ref bool stopProcessing, params object[] parameters)
    {
      MouseEventArgs e = (MouseEventArgs)parameters[0];
      CategoryPanelInfo categoryPanelInfo = (CategoryPanelInfo)parameters[1];
      CategoryControls categoryControls = categorySchema.CategoryControls;

      // Calculate panel scrolling to apply:
      int scrollX = categoryPanelInfo.CategoryPanel.AutoScrollPosition.X;
      int scrollY = categoryPanelInfo.CategoryPanel.AutoScrollPosition.Y;

      // Once a category's padded top lies below the click, the walk stops without a selection.
      // E.g. ControlsTop 200 scrolled by -50 gives 200 - 50 - 2 = 148, which is past a click at y
      // = 100.
      if (scrollY + categoryControls.ControlsTop - CATEGORY_RECT_PADDING > e.Y)       
      {
        stopProcessing = true;
        return;
      }
      
      // The top edge is already known to be above the click, so only the left, right and bottom
      // edges, each padded by 2, are tested; a match selects the category and attaches the context
      // menu.
      if (scrollX + categoryControls.ControlsLeft - CATEGORY_RECT_PADDING <= e.X
        && scrollX + categoryControls.ControlsRight + CATEGORY_RECT_PADDING >= e.X &&
        scrollY + categoryControls.ControlsBottom + CATEGORY_RECT_PADDING >= e.Y)
      {
        _selectedCategorySchema = (IntervPlanCategorySchema)categorySchema;
        categoryPanelInfo.CategoryPanel.ContextMenuStrip = this.contextMenuStrip_CurrCategory;
        stopProcessing = true;
      }
    }

    /// <summary>
    /// Callback for the paint walk; parameters[0] is the PaintEventArgs and parameters[1] the
    /// CategoryPanelInfo.
    /// </summary>
    protected void ProcessCategorySchemaOnPaint(IntervPlanQuestCategorySchema categorySchema, ref bool stopProcessing, params object[] parameters)
    {
      PaintEventArgs e = (PaintEventArgs)parameters[0];
      CategoryPanelInfo categoryPanelInfo = (CategoryPanelInfo)parameters[1];
      Panel categoryPanel = categoryPanelInfo.CategoryPanel;
      CategoryControls categoryControls = categorySchema.CategoryControls;

      // Draw rectangle around the category's controls
      Pen pen;
      if (categoryControls.CategorySchema == _selectedCategorySchema)
      {
        pen = _selectedCategorySchemaRectanglePen;
      }
      else
      {
        pen = _categorySchemaRectanglePen;
      }

      Graphics g = e.Graphics;
      // The padding widens the frame on both sides: bounds 30..600 by 40..60 with no scroll give a
      // rectangle at (28, 38) that is 574 wide and 24 high.
      g.DrawRectangle(pen,
        categoryPanel.AutoScrollPosition.X + categoryControls.ControlsLeft - CATEGORY_RECT_PADDING,
        categoryPanel.AutoScrollPosition.Y + categoryControls.ControlsTop - CATEGORY_RECT_PADDING,
        categoryControls.ControlsRight - categoryControls.ControlsLeft + CATEGORY_RECT_PADDING + CATEGORY_RECT_PADDING,
        categoryControls.ControlsBottom - categoryControls.ControlsTop + CATEGORY_RECT_PADDING + CATEGORY_RECT_PADDING);
    }

    /// <summary>
    /// Callback for the delete walk: takes the controls of the deleted category and of every
    /// category below it off the panel. A descendant is found by walking its ancestors up to the
    /// root (level 0).
    /// </summary>
    protected void ProcessCategorySchemaOnCategoryDelete(IntervPlanQuestCategorySchema categorySchema, ref bool stopProcessing, params object[] parameters)
    {
      IntervPlanQuestCategorySchema deletedCategoryForView = (IntervPlanQuestCategorySchema)parameters[0];
      CategoryPanelInfo categoryPanelInfo = (CategoryPanelInfo)parameters[1];
      bool categorySchemaIsToDelete = false;

      if (categorySchema == deletedCategoryForView)
      {
        categorySchemaIsToDelete = true;
      }
      else
      {
        for (IntervPlanQuestCategorySchema parentSchema = categorySchema.ParentCategorySchema;
              parentSchema.Level != 0;
              parentSchema = parentSchema.ParentCategorySchema)
        {
          if (parentSchema == deletedCategoryForView)
          {
            categorySchemaIsToDelete = true;
            break;
          }
        }
      }
      if (!categorySchemaIsToDelete)
      {
        return;
      }
      Panel categoryPanel = categoryPanelInfo.CategoryPanel;
      CategoryControls categoryControls = categorySchema.CategoryControls;

      foreach (CategoryControlInfo categoryControlInfo in categoryControls)
      {
        categoryPanel.Controls.Remove(categoryControlInfo.CategoryControl);
      }
    }

    private void toolStripMenuItem_ModifyCategory_Click(object sender, EventArgs e)
    {
      ToolStripMenuItem menuItem = (ToolStripMenuItem)sender;

      // This handler serves all three menu items: Add Subcategory and Modify Category open the
      // designer form, Delete Category removes the selected category.
      if (menuItem != toolStripMenuItem_DeleteCategory)
      {
        if (categorySchemaDesignerForm == null)
        {
          // The designer form is created once, with this container, and reused for later edits.
          categorySchemaDesignerForm = new CategorySchemaDesignerForm(this);
        }

        IntervPlanCategorySchema categorySchema;

        if (menuItem == toolStripMenuItem_ModifyCategory)
        {
          categorySchema = _selectedCategorySchema;
        }
        else
        {
          // For Add Subcategory, a new schema is built with the selected category as its first
          // argument, an empty title and no data type.
          categorySchema = new IntervPlanCategorySchema(_selectedCategorySchema, "", (CustomDataType)null);
        }
        categorySchemaDesignerForm.InitFromCategorySchema(categorySchema);
        categorySchemaDesignerForm.ShowDialog();
      }
      else if (menuItem == toolStripMenuItem_DeleteCategory)
      {
        // Held off so control events from the controls being removed don't write values or start a
        // layout.
        _disableCategoryControlEvents = true;

        IntervPlanCategorySchema deletedCategory = _selectedCategorySchema;

        // The controls are removed while the deleted category is still linked in the tree, since
        // the walk has to reach it and its descendants.
        _currIntervPlanSchema.ProcessLevel1_CategorySchema(_currLevel1CategoryInd,
          new IntervPlanQuestSchema.CategorySchemaProcessor(ProcessCategorySchemaOnCategoryDelete),
          true, deletedCategory, _categoryPanelInfos[_currLevel1CategoryInd]);

        deletedCategory.ParentCategorySchema.RemoveSubcategory(deletedCategory);
        // Only categories already stored in the database get their ID recorded.
        if (deletedCategory.RecordExistsInDB)
        {
          // The list grows so that index Level - 1 exists: with 0 lists and a deleted level-3
          // category, 3 empty lists are added and the ID goes into list 2.
          if (deletedCategory.Level > _idsOfDeletedCategoriesAtLevel.Count)
          {
            for (int level = deletedCategory.Level - _idsOfDeletedCategoriesAtLevel.Count; level > 0; --level)
            {
              _idsOfDeletedCategoriesAtLevel.Add(new List<long>(10));
            }
          }
          List<long> categoryIds = _idsOfDeletedCategoriesAtLevel[deletedCategory.Level - 1];
          categoryIds.Add(deletedCategory.CategorySchemaID);
        }


        _modifiedCategorySchema = null;
        _selectedCategorySchema = null;
        _disableCategoryControlEvents = false;
        // The panel is laid out again without the deleted subtree, which also clears the selection
        // frame.
        SelectCategoryPanel(_currLevel1CategoryInd);
      }
    }

    /// <summary>
    /// Marks the given schema as modified and selected, then lays out the current panel so its
    /// title is set again and its value control rebuilt.
    /// </summary>
    public void OnCategorySchemasModified(IntervPlanCategorySchema categorySchema)
    {
      _modifiedCategorySchema = categorySchema;
      _selectedCategorySchema = categorySchema;
      SelectCategoryPanel(_currLevel1CategoryInd);
    }
    /// <summary>
    /// Clears the mark so the next layout treats no category as modified.
    /// </summary>
    public void OnCategorySchemaModifCanceled()
    {
      _modifiedCategorySchema = null;
    }


    /// <summary>
    /// The per-level lists of deleted database IDs, indexed by level - 1.
    /// </summary>
    public List<List<long>> IdsOfDeletedCategoriesAtLevel
    {
      get { return _idsOfDeletedCategoriesAtLevel; }
    }

    /// <summary>
    /// Level-1 categories can't be deleted from the menu; with no selection, Delete stays enabled.
    /// </summary>
    private void contextMenuStrip_CurrCategory_Opening(object sender, System.ComponentModel.CancelEventArgs e)
    {
      bool enableDelete = true;

      if (_selectedCategorySchema != null)
      {
        if(_selectedCategorySchema.Level == 1)
        {
          enableDelete = false;
        }
      }

      this.toolStripMenuItem_DeleteCategory.Enabled = enableDelete;
    }

    protected override void Dispose(bool disposing)
    {
      // Disposes the components container, which owns the context menu.
      if (disposing && (components != null))
      {
        components.Dispose();
      }
      base.Dispose(disposing);
    }

    /// <summary>
    /// All three menu items share toolStripMenuItem_ModifyCategory_Click, and the menu's Opening
    /// event sets whether Delete is enabled.
    /// </summary>
    private void InitializeComponent()
    {
      this.components = new System.ComponentModel.Container();
      this.groupBoxIntervPlanDetails = new System.Windows.Forms.GroupBox();
      this.contextMenuStrip_CurrCategory = new System.Windows.Forms.ContextMenuStrip(this.components);
      this.toolStripMenuItem_AddSubcategory = new System.Windows.Forms.ToolStripMenuItem();
      this.toolStripMenuItem_ModifyCategory = new System.Windows.Forms.ToolStripMenuItem();
      this.toolStripMenuItem_DeleteCategory = new System.Windows.Forms.ToolStripMenuItem();
      this.contextMenuStrip_CurrCategory.SuspendLayout();
      this.SuspendLayout();
      // groupBoxIntervPlanDetails
      this.groupBoxIntervPlanDetails.BackColor = System.Drawing.SystemColors.Control;
      this.groupBoxIntervPlanDetails.Dock = System.Windows.Forms.DockStyle.Fill;
      this.groupBoxIntervPlanDetails.Location = new System.Drawing.Point(0, 0);
      this.groupBoxIntervPlanDetails.Name = "groupBoxIntervPlanDetails";
      this.groupBoxIntervPlanDetails.Size = new System.Drawing.Size(1004, 674);
      this.groupBoxIntervPlanDetails.TabIndex = 15;
      this.groupBoxIntervPlanDetails.TabStop = false;
      // contextMenuStrip_CurrCategory
      this.contextMenuStrip_CurrCategory.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
        this.toolStripMenuItem_AddSubcategory,
        this.toolStripMenuItem_ModifyCategory,
        this.toolStripMenuItem_DeleteCategory});
      this.contextMenuStrip_CurrCategory.Name = "Current Category";
      this.contextMenuStrip_CurrCategory.Size = new System.Drawing.Size(169, 70);
      this.contextMenuStrip_CurrCategory.Opening += new System.ComponentModel.CancelEventHandler(this.contextMenuStrip_CurrCategory_Opening);
      // toolStripMenuItem_AddSubcategory
      this.toolStripMenuItem_AddSubcategory.Name = "toolStripMenuItem_AddSubcategory";
      this.toolStripMenuItem_AddSubcategory.Size = new System.Drawing.Size(168, 22);
      this.toolStripMenuItem_AddSubcategory.Text = "Add Subcategory";
      this.toolStripMenuItem_AddSubcategory.Click += new System.EventHandler(this.toolStripMenuItem_ModifyCategory_Click);
      // toolStripMenuItem_ModifyCategory
      this.toolStripMenuItem_ModifyCategory.Name = "toolStripMenuItem_ModifyCategory";
      this.toolStripMenuItem_ModifyCategory.Size = new System.Drawing.Size(168, 22);
      this.toolStripMenuItem_ModifyCategory.Text = "Modify Category";
      this.toolStripMenuItem_ModifyCategory.Click += new System.EventHandler(this.toolStripMenuItem_ModifyCategory_Click);
      // toolStripMenuItem_DeleteCategory
      this.toolStripMenuItem_DeleteCategory.Name = "toolStripMenuItem_DeleteCategory";
      this.toolStripMenuItem_DeleteCategory.Size = new System.Drawing.Size(168, 22);
      this.toolStripMenuItem_DeleteCategory.Text = "Delete Category";
      this.toolStripMenuItem_DeleteCategory.Click += new System.EventHandler(this.toolStripMenuItem_ModifyCategory_Click);
      // IntervPlanDetailsContainer
      this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
      this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
      this.Controls.Add(this.groupBoxIntervPlanDetails);
      this.Name = "IntervPlanDetailsContainer";
      this.Size = new System.Drawing.Size(1004, 674);
      this.contextMenuStrip_CurrCategory.ResumeLayout(false);
      this.ResumeLayout(false);
    }
  }
}

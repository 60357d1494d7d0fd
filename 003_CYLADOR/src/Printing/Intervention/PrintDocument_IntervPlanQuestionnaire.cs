/*
 * Lays out the categories of an intervention plan or questionnaire schema on printed pages, one
 * page per DrawPage call. Each page is built in two passes through the same callback: a
 * preprocessing pass walks the schema tree from just after the last category of the previous page,
 * measuring each category and collecting the ones that fit, and a drawing pass replays only that
 * collected list. The page list, its count, the running Y coordinate and the previous-page cursor
 * are shared between the passes and across pages, so InitBeforePrinting, which calls Reset, must
 * run before the first page. The page header with the title and the Id, Name and date fields is
 * drawn by its own methods.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Drawing.Printing;
using CYLADOR;
using CYLADOR.Intervention;
using CYLADOR.Intervention.InterventionPlans;
using CYLADOR.Intervention.Questionnaires;
using CYLADOR.Library;
using Base_Lib;
using Base_Lib.Styles;
using CYLADOR.SpirolaSettings;

namespace CYLADOR.Printing.Intervention
{
	/// <summary>
	/// Base printer for plan and questionnaire schemas. When no plan or questionnaire is mapped to
	/// the schema, it prints a blank template: labels, boxes and lines, but no values.
	/// </summary>
	public abstract class PrintDocument_IntervPlanQuestionnaire: SpirolaPrintDocument
	{
		#region Printed Object Flags

		/// <summary>
		/// Bit flags, so a document may print the summary, the categories or both; each is tested
		/// with a mask.
		/// </summary>
		[Flags]
		public enum PrintedObjects: uint
		{
			PrintSummary    = 1,
			PrintCategories = 2,
		};

		#endregion Printed Object Flags

		#region Fields

		/// <summary>
		/// Schema being printed; set by InitBeforePrinting, and null after Reset.
		/// </summary>
		protected IntervPlanQuestSchema							_intervPlanQuestSchema;
		protected PrintedObjects								_printedObjects;
		/// <summary>
		/// Reused across pages: only the first _numOfCategorySchemasOnCurrPage entries belong to
		/// the current page, and later slots may still hold categories from earlier pages.
		/// </summary>
		protected List<IntervPlanQuestCategorySchema> 			_categorySchemasOnCurrPage = new List<IntervPlanQuestCategorySchema>(30);
		/// <summary>
		/// Passed to every ProcessCategorySchemas call, and its count decides whether level-1
		/// numbers get space. It is filled by subclasses after Reset clears it.
		/// </summary>
		protected List<IntervPlanQuestCategorySchema> 			_printedLevel_1_CategorySchemas = new List<IntervPlanQuestCategorySchema>(10);
		/// <summary>
		/// Count of valid entries in _categorySchemasOnCurrPage. It is filled in the preprocessing
		/// pass and read by the drawing pass.
		/// </summary>
		protected int											_numOfCategorySchemasOnCurrPage;
		/// <summary>
		/// Pagination cursor: categories whose LinearIndInTree is at or before this one's were
		/// printed on earlier pages and are skipped. It is null before the first category page.
		/// </summary>
		protected IntervPlanQuestCategorySchema					_lastCategorySchemaOfPrevPage;
		/// <summary>
		/// Running top of the next category. It is advanced through the ref parameter of
		/// DrawOrFindCategorySchemaBounds and restored between the two passes.
		/// </summary>
		protected float											_curr_Y_Coord;
		/// <summary>
		/// Tells the shared callback whether it is measuring and collecting, or drawing.
		/// </summary>
		protected bool											_isPreprocessingStage;
		protected bool											_hasMorePages;
		/// <summary>
		/// Right edge of the title column, the largest title X plus title width over all printed
		/// categories, clamped so a single-line value still fits to its right.
		/// </summary>
		protected int											_categoryTitles_Right;
		
		/// <summary>
		/// Width reserved left of level-1 titles for their "n." numbers; 0 when no numbers are
		/// drawn.
		/// </summary>
		protected int											_horSpaceForLevel1CategoryNumbers;
			
		/// <summary>
		/// Single-line values start this far right of _categoryTitles_Right and are this wide; both
		/// values also set the clamp on the title column.
		/// </summary>
		protected int											_singleLineCategory_X_OffsetFromTitle = 10;
		protected int											_singleLineCategoryValueMaxWidth = 100;

		private float											_vertDistBetweenSummaryFieldsLines = 5;


		#endregion Fields


		#region Constructors

		public PrintDocument_IntervPlanQuestionnaire(SPIROLA_Lib.Printing.PrintManager spirolaPrintManager) : base(spirolaPrintManager)
		{
			// The summary page is off by default; only categories are printed unless a subclass
			// changes the flags.
			_printedObjects = PrintedObjects.PrintCategories;
		}

		#endregion Constructors


		#region Properties

		/// <summary>
		/// The category area is inset 10 units from each side of the printable rectangle.
		/// </summary>
		public virtual int CategoriesLeft
		{
			get { return _rectangleWithinWhichToPrint.X + 10; }
		}

		public virtual int CategoriesRight
		{
			get { return _rectangleWithinWhichToPrint.Right - 10; }
		}

		protected bool DrawPageTitle
		{
			get { return PageTitle != null; }
		}

		#endregion Properties


		#region Abstract Properties

		/// <summary>
		/// For PrintDocument_IntervQuestionnaire, returns "Questionnaire"
		/// </summary>
		public abstract string PageTitle { get; }
	
		#endregion Abstract Properties


		#region Public Methods

		/// <summary>
		/// Clears the schema and all pagination state so a new print run starts from the first
		/// category. The page count and Y coordinate are reset per page in DrawPage instead.
		/// </summary>
		public override void Reset()
		{
			_intervPlanQuestSchema = null;
			_horSpaceForLevel1CategoryNumbers = 0;
			_categorySchemasOnCurrPage.Clear();
			_printedLevel_1_CategorySchemas.Clear();
			_lastCategorySchemaOfPrevPage = null;
		}

		public virtual void InitBeforePrinting(IntervPlanQuestSchema intervPlanQuestSchema)
		{
			Reset();
			
			_intervPlanQuestSchema = intervPlanQuestSchema;
		}

		#endregion Public Methods


		#region Protected Methods

		/// <summary>
		/// Returns -1 instead of a page count. Pages are found one at a time: DrawPage sets
		/// _hasMorePages after each page.
		/// </summary>
		protected override int InitializeNumOfPages(Rectangle rectangleWithinWhichToPrint)
		{
			return -1;
		}

		/// <summary>
		/// True when no plan or questionnaire is mapped. In that case no value is read, and only
		/// empty fields are drawn.
		/// </summary>
		public bool IsIntervPlanQuestTemplate { get { return _intervPlanQuestSchema.MappedIntervPlanQuest == null; } }

		protected override bool HasMorePages
		{
			get
			{
				// On a summary page, another page follows only if categories are also being
				// printed.
				if (IsCurrPageASummaryPage) 
					return (_printedObjects & PrintedObjects.PrintCategories) == PrintedObjects.PrintCategories;

				return _hasMorePages;
			}
		}

		protected override bool HasSummaryPage
		{
			get { return (_printedObjects & PrintedObjects.PrintSummary) == PrintedObjects.PrintSummary; }
		}

		/// <summary>
		/// Widens the title bounds passed in by ref so they also cover the category's value field,
		/// drawing that field when drawCategorySchema is true. Multi-line text goes below the
		/// title, from the title X to CategoriesRight. Single-line values sit in a box 100 wide and
		/// one line high, starting 10 right of the title column. The result is the union of the two
		/// rectangles: for a title at X=40, Y=100, W=200, H=18 and a value at X=260, W=100, H=16,
		/// the bounds become X=40, W=320, Y=100, H=18.
		/// </summary>
		protected void DrawOrUpdateCategorySchemaValueBounds(IntervPlanQuestCategorySchema categorySchema, bool drawCategorySchema, ref RectangleF categorySchemaBounds)
		{
			float x	= categorySchemaBounds.X;
			float y	= categorySchemaBounds.Y;
			float w	= categorySchemaBounds.Width;
			float h	= categorySchemaBounds.Height;

			ControlStyle labelStyle			= categorySchema.IntervPlanQuestSchema.GetControlStyleForCategorySchema(categorySchema, false);
			ControlStyle controlStyle		= categorySchema.IntervPlanQuestSchema.GetControlStyleForCategorySchema(categorySchema, true);
			CustomDataType dataType			= categorySchema.ValueDataType;
			string categoryValueStr			= null;
			
			// Height of one text line in the control font, used for single-line value boxes.
			float oneLineHeight = _printPageEventArgs_CurrPage.Graphics.MeasureString("A", controlStyle.Font).Height;

			_tempStringFormat.Alignment		= StringAlignment.Center;
			_tempStringFormat.LineAlignment	= StringAlignment.Center;

			// exitAtEndOfMethod is set for text and combo-box values; for these the underline or
			// frame and the value string are drawn at the end. Check boxes draw themselves inside
			// their own branch.
			bool isMultilineControl				= false;
			bool exitAtEndOfMethod				= false;
			ObjectsPool<Pen>.PoolObject penPoolObject		= ObjectPools.Pens.GetPoolObject();
			Pen pen								= penPoolObject.PoolObj;
			pen.DashStyle						= DashStyle.Solid;
			pen.Color							= Color.Black;

			float centerX = -1;
			float centerY = -1;

			if (dataType.DataType == CustomDataType.DataTypeEnum.TEXT_MULTI_LINE_TYPE)
			{
				exitAtEndOfMethod			= true;
				isMultilineControl			= true;
				_tempStringFormat.Alignment = StringAlignment.Near;
				
				categorySchemaBounds.X = GetCategoryTitle_X(categorySchema);
				// The multi-line box starts 5 below the bottom of the title rectangle passed in.
				categorySchemaBounds.Y = categorySchemaBounds.Bottom + 5;
				categorySchemaBounds.Width = (int)(this.CategoriesRight - categorySchemaBounds.X);

				if (!IsIntervPlanQuestTemplate)
				{
					categoryValueStr = categorySchema.IntervPlanQuestCategoryValue.Value;
					// An empty or null value is measured as "A", so the box is still one line
					// high.
					categorySchemaBounds.Height = _printPageEventArgs_CurrPage.Graphics.MeasureString((categoryValueStr != null && categoryValueStr != string.Empty) ? categoryValueStr : "A", 
						labelStyle.Font, (int)categorySchemaBounds.Width, _tempStringFormat).Height;
				}
				else
				{
					// A template has no text, so it gets a fixed 70-unit writing area.
					categorySchemaBounds.Height = 70;
				}
			}
			else // single line control
			{
				categorySchemaBounds.X		= _categoryTitles_Right + _singleLineCategory_X_OffsetFromTitle;
				categorySchemaBounds.Y		= categorySchemaBounds.Y;
				categorySchemaBounds.Width	= _singleLineCategoryValueMaxWidth;
				categorySchemaBounds.Height	= oneLineHeight;

				centerX = categorySchemaBounds.X + 0.5f * categorySchemaBounds.Width;
				centerY = categorySchemaBounds.Y + 0.5f * categorySchemaBounds.Height;

				if (dataType.ControlType == CustomDataType.ControlTypeEnum.COMBOBOX_CNTRL)
				{
					exitAtEndOfMethod = true;

					if (!IsIntervPlanQuestTemplate)
						categoryValueStr = categorySchema.IntervPlanQuestCategoryValue.ListItemValue.ListItemName;
				}
				else if (dataType.ControlType == CustomDataType.ControlTypeEnum.CHECKBOX_CNTRL)
				{
					if (drawCategorySchema)
					{
						pen.Width = 1f;
						// The box side is the line height minus 2, capped at 14: an 18-unit line
						// gives 14, and a 12-unit line gives 10.
						float checkboxDim	= Math.Min(categorySchemaBounds.Height - 2, 14f);
						float halfCheckboxDim	= 0.5f * checkboxDim;

						_printPageEventArgs_CurrPage.Graphics.DrawRectangle(pen, centerX - halfCheckboxDim, centerY - halfCheckboxDim, checkboxDim, checkboxDim);
						// The check mark is two lines, from the upper left to the bottom center
						// and then to the upper right, inset 2 from the box edges.
						if (!IsIntervPlanQuestTemplate && categorySchema.IntervPlanQuestCategoryValue.IsSelectedRadiobutton)
						{
							pen.Width = 2f;
							_printPageEventArgs_CurrPage.Graphics.DrawLine(pen, 
								centerX - halfCheckboxDim + 2, centerY - halfCheckboxDim + 2, centerX, centerY + halfCheckboxDim - 2);
							_printPageEventArgs_CurrPage.Graphics.DrawLine(pen, 
								centerX, centerY + halfCheckboxDim - 2, centerX + halfCheckboxDim - 2, centerY - halfCheckboxDim + 2);
						}
					}
				}
				else if (dataType.ControlType == CustomDataType.ControlTypeEnum.TEXTBOX_CNTRL)
				{
					exitAtEndOfMethod = true;

					if (!IsIntervPlanQuestTemplate)
					{
						categoryValueStr = categorySchema.IntervPlanQuestCategoryValue.Value;
					}
				}		
			}

			if (drawCategorySchema)
			{
				if (exitAtEndOfMethod)
				{
					if (!isMultilineControl)
					{
						pen.Width = 1f;
						// Single-line text and combo values are underlined with a 40-unit line
						// centered under the value box.
						_printPageEventArgs_CurrPage.Graphics.DrawLine(pen, centerX - 20, categorySchemaBounds.Bottom, centerX + 20, categorySchemaBounds.Bottom);
					}
					else
					{
						// The multi-line frame is drawn 2 units outside the text box on every
						// side.
						_printPageEventArgs_CurrPage.Graphics.DrawRectangle(Pens.Black, categorySchemaBounds.X - 2, categorySchemaBounds.Y - 2, categorySchemaBounds.Width + 4, categorySchemaBounds.Height + 4);
					}
					if (categoryValueStr != null)
						_printPageEventArgs_CurrPage.Graphics.DrawString(categoryValueStr, labelStyle.Font, Base_Lib.Drawing.DrawingObjects.BlackBrush, categorySchemaBounds, _tempStringFormat);
				}

			}

			// Returns the pooled pen after its width and color were changed for this call.
			penPoolObject.Free();

			float x2 = categorySchemaBounds.X;
			float y2 = categorySchemaBounds.Y;
			float w2 = categorySchemaBounds.Width;
			float h2 = categorySchemaBounds.Height;

			// Takes the union of the original title rectangle (x, y, w, h) and the value
			// rectangle.
			categorySchemaBounds.X = Math.Min(x, x2);
			categorySchemaBounds.Width = Math.Max(x + w, x2 + w2) - categorySchemaBounds.X;
			
			categorySchemaBounds.Y = Math.Min(y, y2);
			categorySchemaBounds.Height = Math.Max(y + h, y2 + h2) - categorySchemaBounds.Y;
		}

		/// <summary>
		/// Builds one page. At the start of the category pages, it measures every printed category
		/// title to fix the title column and the space for numbers. It then runs the preprocessing
		/// pass, resets Y, runs the drawing pass, and finally moves the cursor to the last category
		/// kept on the page.
		/// </summary>
		protected override void DrawPage(SpirolaPrintPageEventArgs e)
		{
			_numOfCategorySchemasOnCurrPage = 0;
			_curr_Y_Coord = _rectangleWithinWhichToPrint.Top;
			_hasMorePages = true;
				
			// The column layout is computed on page 0, and again on page 1 when a summary page
			// exists.
			if (_currPageInd == 0 || (HasSummaryPage && _currPageInd == 1))
			{
				_lastCategorySchemaOfPrevPage = null;
				_categoryTitles_Right = 0;

				// find the category title "max width" - categories will start at this position
				_intervPlanQuestSchema.ProcessCategorySchemas(ProcessCategorySchemaOnPreprocessForPrinting, _printedLevel_1_CategorySchemas, IsIntervPlanQuestTemplate);

				// Keeps room for the 10-unit offset and the 100-unit single-line value: with
				// CategoriesRight 740, titles may end at most at 630.
				float maxX = this.CategoriesRight - (_singleLineCategory_X_OffsetFromTitle + _singleLineCategoryValueMaxWidth);
				if (_categoryTitles_Right > maxX)
					_categoryTitles_Right = (int) maxX;

				// Find how much horizontal space we need to display category numbers for level 1 in front of category titles
				_horSpaceForLevel1CategoryNumbers			= CalculateHorSpaceForLevel1CategoryNumbers();
			}

			float y = _curr_Y_Coord;
			
			PreprocessOrDrawCategoriesOfCurrPage(true);

			// The drawing pass must start at the same Y as the preprocessing pass so the drawn
			// positions match the measured ones.
			_curr_Y_Coord = y;
			
			PreprocessOrDrawCategoriesOfCurrPage(false);

			// With no category placed on this page, no categories remain, so no further page is
			// requested.
			if (_numOfCategorySchemasOnCurrPage >= 1)
			{
				_lastCategorySchemaOfPrevPage = _categorySchemasOnCurrPage[_numOfCategorySchemasOnCurrPage - 1];
				
				// find if any categories remain after the last one of the current page
				FindIfHasMorePages();
			}
			else
				_hasMorePages = false;
		}

		/// <summary>
		/// Sets _hasMorePages if the tree holds any category after the cursor; the callback stops
		/// the walk at the first one found.
		/// </summary>
		protected void FindIfHasMorePages()
		{
			_hasMorePages = false;
			_intervPlanQuestSchema.ProcessCategorySchemas(ProcessCategorySchemaOnFindIfHasMorePages, _printedLevel_1_CategorySchemas, IsIntervPlanQuestTemplate);
		}
		
		/// <summary>
		/// Should be called twice per Page - once with isPreprocessing = true and once with isPreprocessing = false
		///		When isPreprocessing = false, it will draw the categories found for the page during the preprocessing stage
		/// </summary>
		protected void PreprocessOrDrawCategoriesOfCurrPage(bool isPreprocessing)
		{
			_isPreprocessingStage = isPreprocessing;
			int numOfCategorySchemasOnCurrPage;
			IntervPlanQuestCategorySchema categorySchema;
			bool stopProcessing;

			if (_isPreprocessingStage)
				_intervPlanQuestSchema.ProcessCategorySchemas(ProcessCategorySchemaOnPreprocessOrDrawCurrPage, _printedLevel_1_CategorySchemas, IsIntervPlanQuestTemplate);
			else
			{
				stopProcessing = false;
				numOfCategorySchemasOnCurrPage = _numOfCategorySchemasOnCurrPage;
				
				for (int c = 0; c < numOfCategorySchemasOnCurrPage; c++)
				{
					categorySchema = _categorySchemasOnCurrPage[c];
					ProcessCategorySchemaOnPreprocessOrDrawCurrPage(categorySchema, ref stopProcessing);
				}
			}
		}

		/// <summary>
		/// Callback for the layout step in DrawPage: it raises _categoryTitles_Right to the right
		/// edge of this title, drawn unwrapped in its control font.
		/// </summary>
		protected virtual void ProcessCategorySchemaOnPreprocessForPrinting(IntervPlanQuestCategorySchema categorySchema, ref bool stopProcessing, params object[] parameters)
		{
			int x = GetCategoryTitle_X(categorySchema) + (int) Math.Ceiling(_printPageEventArgs_CurrPage.Graphics.MeasureString(categorySchema.Title, 
				categorySchema.IntervPlanQuestSchema.GetControlStyleForCategorySchema(categorySchema, true).Font).Width);
		
			if (_categoryTitles_Right < x)
				_categoryTitles_Right = x;
		}
		
		/// <summary>
		/// Shared callback for both passes. In preprocessing, it measures the category, adds it to
		/// the page list or ends the page on overflow. In drawing, it draws the category from the
		/// same layout.
		/// </summary>
		protected void ProcessCategorySchemaOnPreprocessOrDrawCurrPage(IntervPlanQuestCategorySchema categorySchema, ref bool stopProcessing, params object[] parameters)
		{
			// Skips categories already printed on earlier pages.
			if (_lastCategorySchemaOfPrevPage != null && categorySchema.LinearIndInTree <= _lastCategorySchemaOfPrevPage.LinearIndInTree)
				return;

			DrawOrFindCategorySchemaBounds(categorySchema, !_isPreprocessingStage, ref _curr_Y_Coord);
			
			if (_isPreprocessingStage)
			{
				// A category whose bottom passes the printable area ends the page, unless it is the
				// first one on the page. It is not added to the page list, so it becomes the first
				// category of the next page.
				if (_curr_Y_Coord > _rectangleWithinWhichToPrint.Bottom && _numOfCategorySchemasOnCurrPage > 0)
				{
					stopProcessing = true;
					int numBeforeRemoval = _numOfCategorySchemasOnCurrPage;
					// Trailing parent categories are dropped so a heading is never left at the
					// bottom of a page without its subcategories below it, unless all would go.
					RemoveSomeCategoriesFromCurrentPage();
					// If every category on the page is a parent, removal would leave the page
					// empty, so the full list is kept.
					if (_numOfCategorySchemasOnCurrPage == 0)
						_numOfCategorySchemasOnCurrPage = numBeforeRemoval;
					return;
				}

				// Grows the list only when the page holds more categories than any earlier page;
				// otherwise an old slot is overwritten.
				if (_numOfCategorySchemasOnCurrPage >= _categorySchemasOnCurrPage.Count)
					_categorySchemasOnCurrPage.Add(categorySchema);
				else
					_categorySchemasOnCurrPage[_numOfCategorySchemasOnCurrPage] = categorySchema;

				_numOfCategorySchemasOnCurrPage++;
			}
		}

		protected void ProcessCategorySchemaOnFindIfHasMorePages(IntervPlanQuestCategorySchema categorySchema, ref bool stopProcessing, params object[] parameters)
		{
			if (_lastCategorySchemaOfPrevPage != null && categorySchema.LinearIndInTree <= _lastCategorySchemaOfPrevPage.LinearIndInTree)
				return;

			_hasMorePages = true;
			stopProcessing = true;
		}

		/// <summary>
		/// Measures a category and, if asked, draws it. The category's height is the wrapped title
		/// in the title column, plus the adherence and success lines for plan categories, plus its
		/// value field. Both the ref Y and _curr_Y_Coord end at the bottom of this block; callers
		/// pass _curr_Y_Coord itself.
		/// </summary>
		protected void DrawOrFindCategorySchemaBounds(IntervPlanQuestCategorySchema categorySchema, bool drawCategorySchema, ref float curr_Y_Coord)
		{
			ControlStyle labelStyle			= categorySchema.IntervPlanQuestSchema.GetControlStyleForCategorySchema(categorySchema, false);
			ControlStyle controlStyle		= categorySchema.IntervPlanQuestSchema.GetControlStyleForCategorySchema(categorySchema, true);
			IntervPlanCategorySchema intervPlanCategorySchema = categorySchema as IntervPlanCategorySchema;

			curr_Y_Coord = curr_Y_Coord + GetDistanceFromCategoryAbove(categorySchema);

			_tempRectangle_1.X		= GetCategoryTitle_X(categorySchema);
			_tempRectangle_1.Y		= curr_Y_Coord;
			// The title wraps between its indented X and the shared title column edge, so deeper
			// levels get narrower titles.
			_tempRectangle_1.Width	= (_categoryTitles_Right - _tempRectangle_1.X);
			_tempRectangle_1.Height = _printPageEventArgs_CurrPage.Graphics.MeasureString(categorySchema.Title, controlStyle.Font, (int) Math.Floor(_tempRectangle_1.Width)).Height;

			if (drawCategorySchema)
			{
				if (categorySchema.Level == 1 && _horSpaceForLevel1CategoryNumbers > 0)
				{
					// Level-1 numbers are 1-based and drawn in the reserved space to the left of
					// the title.
					_printPageEventArgs_CurrPage.Graphics.DrawString(
						String.Format("{0}.", categorySchema.LinearIndInParentSubcategories + 1), 
						controlStyle.Font, Base_Lib.Drawing.DrawingObjects.BlackBrush, _tempRectangle_1.X - _horSpaceForLevel1CategoryNumbers, _tempRectangle_1.Y);
				}

				_tempStringFormat.Alignment			= StringAlignment.Near;
				_tempStringFormat.LineAlignment		= StringAlignment.Near;

				_printPageEventArgs_CurrPage.Graphics.DrawString(categorySchema.Title, controlStyle.Font, Base_Lib.Drawing.DrawingObjects.BlackBrush, 
					_tempRectangle_1, _tempStringFormat);
			}

			curr_Y_Coord += _tempRectangle_1.Height;

			if (intervPlanCategorySchema != null)
			{
				if (intervPlanCategorySchema.HasAdherenceToPlan || intervPlanCategorySchema.HasPlanWasSuccessful)
				{
					int adherenceAndSuccess_VertSpaceBetweenEachLine = 5;

					_tempStringFormat.Alignment			= StringAlignment.Near;
					_tempStringFormat.LineAlignment		= StringAlignment.Center;

					// Labels for the plan-only fields. Values line up after the wider of the two
					// labels, in a 200-wide box.
					string adherenceToPlanStr			= "Adherence Level:";
					string planWasSuccessfulStr			= "Success Status:";
					float fieldNameMaxWidth				= 0;
					SizeF size;
					size								= _printPageEventArgs_CurrPage.Graphics.MeasureString(adherenceToPlanStr, controlStyle.Font);
					fieldNameMaxWidth					= size.Width;
					size								= _printPageEventArgs_CurrPage.Graphics.MeasureString(planWasSuccessfulStr, controlStyle.Font);
					fieldNameMaxWidth					= Math.Max(fieldNameMaxWidth, size.Width);
					
					_tempRectangle_2.X					= _tempRectangle_1.X + fieldNameMaxWidth;
					_tempRectangle_2.Width				= 200;
					// Both labels use the same font, so the last measured height serves for every
					// field line.
					_tempRectangle_2.Height				= size.Height;

					// Pass 0 handles adherence and pass 1 handles success; each field the category
					// lacks is skipped with no vertical space added.
					for (int adherenceToPlan1_OrSuccessStatus2 = 0; adherenceToPlan1_OrSuccessStatus2 <= 1; adherenceToPlan1_OrSuccessStatus2++)
					{
						string fieldName					= null;
						CustomDataType.CustomListItem fieldValue	= null;
						string fieldStr						= null;

						if (adherenceToPlan1_OrSuccessStatus2 == 0)
						{
							if (!intervPlanCategorySchema.HasAdherenceToPlan) 
								continue;
							
							fieldName							= adherenceToPlanStr;
							fieldValue							= (IsIntervPlanQuestTemplate) ? null : intervPlanCategorySchema.IntervPlanCategoryValue.AdherenceToPlanItemValue;
						}
						else
						{
							if (!intervPlanCategorySchema.HasPlanWasSuccessful) 
								continue;

							fieldName							= planWasSuccessfulStr;
							fieldValue							= (IsIntervPlanQuestTemplate) ? null : intervPlanCategorySchema.IntervPlanCategoryValue.PlanWasSucessfulItemValue;
						}

						// Each field line is placed 5 units below the line above it.
						curr_Y_Coord		+= adherenceAndSuccess_VertSpaceBetweenEachLine;
												
						if (drawCategorySchema)
						{
							_printPageEventArgs_CurrPage.Graphics.DrawString(fieldName, controlStyle.Font, Base_Lib.Drawing.DrawingObjects.BlackBrush, 
								_tempRectangle_1.X, curr_Y_Coord);

							// Template and null list values leave fieldStr null, so only the label
							// is drawn.
							if (fieldValue != null && !fieldValue.IsNull)
							{
								fieldStr = fieldValue.ListItemName;
								_tempRectangle_2.Y = curr_Y_Coord;
							}

							if (fieldStr != null)
							{
								_printPageEventArgs_CurrPage.Graphics.DrawString(fieldStr, labelStyle.Font, Base_Lib.Drawing.DrawingObjects.BlackBrush, 
									_tempRectangle_2, _tempStringFormat);
							}
						}

						curr_Y_Coord		+= size.Height;
					}

					// Extends the title rectangle down over the field lines, so the value step
					// places multi-line boxes below them.
					_tempRectangle_1.Height = (curr_Y_Coord - _tempRectangle_1.Y);
				}
			}

			CustomDataType dataType			= categorySchema.ValueDataType;

			if (dataType != null)
			{
				DrawOrUpdateCategorySchemaValueBounds(categorySchema, drawCategorySchema, ref _tempRectangle_1);
			}

			// Stores the bottom of the union of title, fields and value, which is where the next
			// category starts.
			_curr_Y_Coord = _tempRectangle_1.Bottom;
		}

		/// <summary>
		/// Drops trailing categories that have visible subcategories, stopping at the last leaf or
		/// at a category whose subcategory values are hidden. With a page list [A leaf, B parent, C
		/// parent], the count drops from 3 to 1, so B and C start the next page.
		/// </summary>
		protected virtual void RemoveSomeCategoriesFromCurrentPage()
		{
			for (int c = _numOfCategorySchemasOnCurrPage - 1; c >= 0; c--)
			{
				IntervPlanQuestCategorySchema categorySchema = _categorySchemasOnCurrPage[c];

				if (categorySchema.NumOfSubcategories == 0 || categorySchema.SubcategoryValuesAreHidden)
					break;
				else
					_numOfCategorySchemasOnCurrPage = c;
			}
		}

		/// <summary>
		/// Indents 20 units per level below 1: with CategoriesLeft 60 and 18 for numbers, a level-3
		/// title starts at 118.
		/// </summary>
		protected virtual int GetCategoryTitle_X(IntervPlanQuestCategorySchema categorySchema)
		{
			return CategoriesLeft + _horSpaceForLevel1CategoryNumbers + ((categorySchema.Level - 1) * 20);
		}

		/// <summary>
		/// Reserves the width of "10.", rounded up, in the first root category's control font, but
		/// only when more than one level-1 category is printed.
		/// </summary>
		protected virtual int CalculateHorSpaceForLevel1CategoryNumbers()
		{
			return (_printedLevel_1_CategorySchemas.Count > 1) ? 
				(int) Math.Ceiling(_printPageEventArgs_CurrPage.Graphics.MeasureString("10.", 
					_intervPlanQuestSchema.GetControlStyleForCategorySchema(_intervPlanQuestSchema.RootCategorySchema[0], true).Font).Width) : 
				0;
		}

		protected virtual int GetDistanceFromCategoryAbove(IntervPlanQuestCategorySchema categorySchema)
		{
			// The first category on a page gets a fixed 10-unit gap. Testing against entry 0 gives
			// the drawing pass, where the count is already full, the same gap as the preprocessing
			// pass.
			if (_numOfCategorySchemasOnCurrPage == 0 || categorySchema == _categorySchemasOnCurrPage[0])
				return 10;

			return categorySchema.DistanceFromCategoyAbove;
		}

		/// <summary>
		/// Draws the title and, off summary pages, the Id/Name and date columns at the top of the
		/// margin bounds. It outputs the height used, rounded up, or 0 when there is nothing to
		/// draw.
		/// </summary>
		protected override void DrawPageHeader(out int pageHeaderHeight)
		{
			pageHeaderHeight = 0;
			
			float curr_Y;

			Rectangle pageBounds = _printPageEventArgs_CurrPage.MarginBounds;
			
			curr_Y				= (float) pageBounds.Y;

			bool isSummaryPage	= IsCurrPageASummaryPage;
			bool drawPageTitle	= DrawPageTitle;
			bool drawSummary	= !isSummaryPage;

			if (!drawPageTitle && !drawSummary)
				return;

			Base_Lib.Drawing.NorvovikGraphics g = _printPageEventArgs_CurrPage.Graphics;
			
			_tempStringFormat.Alignment			= StringAlignment.Center;
			_tempStringFormat.LineAlignment		= StringAlignment.Near;

			// ****  Draw Page Title
			if (drawPageTitle)
			{
				Font pageTitleFont = ObjectPools.Fonts.GetFont(14, FontStyle.Regular);
				
				SizeF titleSize = g.MeasureString(PageTitle, pageTitleFont, _printPageEventArgs_CurrPage.MarginBounds.Width, _tempStringFormat);
				g.DrawString(PageTitle, pageTitleFont, Base_Lib.Drawing.DrawingObjects.BlackBrush, _printPageEventArgs_CurrPage.MarginBounds, _tempStringFormat);
				// Leaves 10 units between the title and the summary fields.
				curr_Y += titleSize.Height + 10;
			}

			// ****  Draw Id, Name and Dates
			float summaryFields_2ndColumn_Y = curr_Y;
			if (drawSummary)
			{
				float summaryFields_X;
				string[] fieldLabels		= new string[2];
				string[] fieldValues		= new string[2];

				for (int firstAndSecondSummaryColumn = 0; firstAndSecondSummaryColumn < 2; firstAndSecondSummaryColumn++)
				{
					if (firstAndSecondSummaryColumn == 0)
					{
						fieldLabels[0] = "Id:";
						fieldLabels[1] = "Name:";
						summaryFields_X = _printPageEventArgs_CurrPage.MarginBounds.X;
						
						if (!IsIntervPlanQuestTemplate)
						{
							fieldValues[0] = _intervPlanQuestSchema.MappedIntervPlanQuest.ParticipantInfo.Id_Company.ToString();
							fieldValues[1] = SpirolaSettings.Settings.GenerateParticipantNameForInterForms(_intervPlanQuestSchema.MappedIntervPlanQuest.ParticipantInfo);
						}
					}
					else
					{
						fieldLabels[0] = "Date Created:";
						fieldLabels[1] = "Date Last Modified:";
						// The date column starts 300 units left of the right margin.
						summaryFields_X = _printPageEventArgs_CurrPage.MarginBounds.Right - 300;

						if (!IsIntervPlanQuestTemplate)
						{
							fieldValues[0] = _intervPlanQuestSchema.MappedIntervPlanQuest.DateCreated.HasValue ? _intervPlanQuestSchema.MappedIntervPlanQuest.DateCreated.Value.ToShortDateString() : "";
							fieldValues[1] = _intervPlanQuestSchema.MappedIntervPlanQuest.DateLastModified.HasValue ? _intervPlanQuestSchema.MappedIntervPlanQuest.DateLastModified.Value.ToShortDateString() : "";
						}
					}
					
					// Both columns start at the same Y, just below the title. The header height
					// comes from the second column, which also draws the separator line.
					curr_Y = summaryFields_2ndColumn_Y;
					DrawIntervPlanQuestSummaryFields(fieldLabels, fieldValues, false, firstAndSecondSummaryColumn == 1, summaryFields_X, ref curr_Y);
				}
			}

			pageHeaderHeight = (int) Math.Ceiling(curr_Y - _printPageEventArgs_CurrPage.MarginBounds.Y);
		}


		/// <summary>
		/// Draws label/value rows at summaryFields_X, advancing curr_Y by ref. A first pass
		/// measures the widest label and the height of the first label. A second pass draws every
		/// label in a box of that size, with its value 5 units to the right, reaching to the right
		/// margin. Rows are 5 units apart and bottom-aligned, so labels and values in different
		/// fonts line up.
		/// </summary>
		protected void DrawIntervPlanQuestSummaryFields(string[] fieldLabels, string[] fieldValues, bool drawComments, bool drawHorLineAfterSummaryFields, float summaryFields_X, ref float curr_Y)
		{
			ControlStyle labelStyle		= Base_Lib.Styles.ControlStyles.LabelsStyleMedium;
			ControlStyle valueStyle		= Base_Lib.Styles.ControlStyles.ControlsStyleMedium;

			bool isSummaryPage			= IsCurrPageASummaryPage;

			string fieldLabel, fieldValue;
			SizeF size;

			Base_Lib.Drawing.NorvovikGraphics g = _printPageEventArgs_CurrPage.Graphics;
			
			_tempStringFormat.Alignment			= StringAlignment.Near;
			_tempStringFormat.LineAlignment		= StringAlignment.Far;

			float fieldNameMaxWidth				= 0;
			float fieldNameHeight				= 0;

			for (int firstAndSecondPass = 0; firstAndSecondPass < 2; firstAndSecondPass++)
			{
				for (int fieldInd = 0; fieldInd < fieldLabels.Length; fieldInd++)
				{
					fieldLabel						= fieldLabels[fieldInd];
					fieldValue						= fieldValues[fieldInd];
					size							= g.MeasureString(fieldLabel, labelStyle.Font);
					
					if (firstAndSecondPass == 0)
					{
						fieldNameMaxWidth				= Math.Max(size.Width, fieldNameMaxWidth);

						if (fieldInd == 0)
							fieldNameHeight = size.Height;
					}
					else
					{	
						if (fieldInd > 0)
							curr_Y = curr_Y + _vertDistBetweenSummaryFieldsLines;
						

						_tempRectangle_1.X				= summaryFields_X;
						_tempRectangle_1.Y				= curr_Y;
						_tempRectangle_1.Width			= fieldNameMaxWidth;
						_tempRectangle_1.Height			= fieldNameHeight;
					
						g.DrawString(fieldLabel, labelStyle.Font, Base_Lib.Drawing.DrawingObjects.BlackBrush, _tempRectangle_1, _tempStringFormat);

						// Values are skipped for templates and for null entries, so a template
						// prints labels only.
						if (!IsIntervPlanQuestTemplate && fieldValue != null)
						{
							_tempRectangle_1.X				+= (fieldNameMaxWidth + 5);
							_tempRectangle_1.Width			= _printPageEventArgs_CurrPage.MarginBounds.Right - _tempRectangle_1.X;
							g.DrawString(fieldValue, valueStyle.Font, Base_Lib.Drawing.DrawingObjects.BlackBrush, _tempRectangle_1, _tempStringFormat);
						}

						curr_Y				+= fieldNameHeight;
					}
				}
			}
			
			// ****  Draw Comments
			if (drawComments)
			{
				curr_Y = curr_Y + _vertDistBetweenSummaryFieldsLines;

				fieldLabel				= "Comments:";
				
				if (!IsIntervPlanQuestTemplate)
				{
					fieldValue			= _intervPlanQuestSchema.MappedIntervPlanQuest.Comments;
				}
				else
				{
					fieldValue			= null;
				}

				_tempRectangle_1.X				= _printPageEventArgs_CurrPage.MarginBounds.X;
				_tempRectangle_1.Y				= curr_Y;
				_tempRectangle_1.Width			= _printPageEventArgs_CurrPage.MarginBounds.Width;
				_tempRectangle_1.Height			= fieldNameHeight;
					
				g.DrawString(fieldLabel, labelStyle.Font, Base_Lib.Drawing.DrawingObjects.BlackBrush, _tempRectangle_1, _tempStringFormat);

				curr_Y							+= (fieldNameHeight + 5);

				if (fieldValue != null)
				{
					_tempRectangle_1.Y			= curr_Y;
					// The comment text box reaches down to half the margin height, measured from
					// curr_Y.
					_tempRectangle_1.Height		= 0.5f * _printPageEventArgs_CurrPage.MarginBounds.Height - curr_Y;

					_tempStringFormat.LineAlignment = StringAlignment.Near;
					size = g.MeasureString(fieldValue, valueStyle.Font, (int) Math.Floor(_tempRectangle_1.Width), _tempStringFormat);
					g.DrawString(fieldValue, valueStyle.Font, Base_Lib.Drawing.DrawingObjects.BlackBrush, _tempRectangle_1, _tempStringFormat);

					curr_Y							+= size.Height;
				}
			}

			// **** Draw Horizontal Line
			if (drawHorLineAfterSummaryFields)
			{
				// The line is placed 5 below the last drawn row, and curr_Y ends 5 below the line.
				curr_Y						= _tempRectangle_1.Bottom + 5;
				g.DrawLine(Pens.Black, _printPageEventArgs_CurrPage.MarginBounds.X + 3, curr_Y, _printPageEventArgs_CurrPage.MarginBounds.Right - 3, curr_Y);
				curr_Y						+= 5;
			}
		}

		#endregion Protected Methods
	}

	/// <summary>
	/// Questionnaire printer: categories only, no level-1 numbers, and the title "Questionnaire".
	/// </summary>
	public class PrintDocument_IntervQuestionnaire : PrintDocument_IntervPlanQuestionnaire
	{	
		public PrintDocument_IntervQuestionnaire(SPIROLA_Lib.Printing.PrintManager spirolaPrintManager) : base(spirolaPrintManager)
		{
		}

		public override void InitBeforePrinting(IntervPlanQuestSchema intervPlanQuestSchema)
		{
			base.InitBeforePrinting(intervPlanQuestSchema);
			_printedObjects					= PrintedObjects.PrintCategories;
			// Every root category becomes a printed level-1 category. The foreach cast throws if a
			// root entry is not an IntervQuestionnaireCategorySchema.
			foreach (IntervQuestionnaireCategorySchema subcategory in _intervPlanQuestSchema.RootCategorySchema)
				_printedLevel_1_CategorySchemas.Add(subcategory);
		}

		public override string PageTitle
		{
			get { return "Questionnaire"; }
		}

		/// <summary>
		/// Always reserves no space, so level-1 numbers are never drawn for questionnaires.
		/// </summary>
		protected override int CalculateHorSpaceForLevel1CategoryNumbers()
		{
			return 0;
		}
	}
}

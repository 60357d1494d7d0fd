/*
 * Reads and writes rows of the tblQuestionnaire table in the admin database named by
 * Settings.ConnectionStrForAdminDb, converting between Questionnaire objects and SQL text. Each
 * method builds one complete statement in a StringBuilder, with the values written straight into
 * the text, and hands it to HelperDBFunctions. The four SELECT methods use GetDataset and return
 * its first DataTable, while Insert, Update and Delete use ExecSQLUpdateStatements and return its
 * bool. The column list is written out separately in each method, so a column change must be made
 * in all of them, and Insert's column and value lists must stay in the same order. No state is
 * shared between calls and no call order is required.
 */
using System;
using System.Globalization;
using System.Text;
using System.Text.RegularExpressions;
using System.Data;
using System.Data.SqlClient;

using CYLADOR.Library;
using CYLADOR.SpirolaSettings;
using CYLADOR.Intervention.Questionnaires;

namespace CYLADOR.Intervention.DAL
{
    /// <summary>
    /// Every member apart from the empty constructor is static, so an instance carries nothing and
    /// calls go through the type name.
    /// </summary>
    public class QuestionnaireDao
    {
        /// <summary>
        /// Has no work to do; none of the methods below need an instance.
        /// </summary>
        public QuestionnaireDao()
        {

        }

		/// <summary>
		/// Returns every questionnaire row, optionally sorted. The sort column is added to the SQL
		/// only when it passes the pattern check below; otherwise the query runs with no ORDER BY
		/// and row order is whatever the database returns. A rejected sortDirection on its own is
		/// dropped silently while the column is still used.
		/// </summary>
		public static DataTable SelectAll(string sortColumn, string sortDirection)
		{
			StringBuilder sbSql = new StringBuilder();

			// This column list is repeated word for word in SelectList, SelectByQuestionnaireId
			// and SelectByInterventionId. The DataTable columns take these names in this order, so
			// editing only one copy makes the methods return tables of different shapes.
			sbSql.Append("SELECT  [QuestionnaireId],[InterventionId],[HadAsthma],[DiagnosedByDoctor],[StillHaveAsthma],[PrescribedAasthmaMedication],[UseAsthmaInhaler], ");
			sbSql.Append(" [HaveCough],[HaveCoughMostDays],[HaveCoughYears], ");
			sbSql.Append(" [BroughtUpPhlegm],[BroughtUpPhlegmInMorning],[BroughtUpPhlegmMostDays],[BroughtUpPhlegmYears],[ShortnessOfBreath],[WalkSlow], ");
			sbSql.Append(" [StopForBreath],[ChestWheezing],[PersistentWheezing],[ExposureAtWork],[ExposureAtWorkComment],[LungProblem],[Asbestosis], ");
			sbSql.Append(" [Pneumonia],[Tuberculosis],[Silicosis],[Pneumoconiosis],[LungCancer],[ChronicObstructivePulmonary], ");
			sbSql.Append(" [ChestInjury],[ChestSurgery],[OthersDisease],[TreatmentLungProblem],[TreatmentLungProblemComment],[ExposedMineralDusts], ");
			sbSql.Append(" [CurrentlyExposedKindOfDust],[KindOfDustYearsExposed],[ExposedOrganicDust], ");
			sbSql.Append(" [CurrentlyExposedOrganicDust],[KindOfOrganicDustYearsExposed],[ChemicalFumes],[CurrentlyExposedChemicalFumes], ");
			sbSql.Append(" [ChemicalFumesYearsExposed],[DoneWelding],[DoingWelding],[DoneWeldingYears],[WorkedInFoundry],[WorkedInFoundryYears], ");
			sbSql.Append(" [CurrentJob],[ExposedGasesAtWork],[WearRespiratorAtWork],[RespiratorProgramAtWork], ");
			sbSql.Append(" [ParticipateProgram],[ParticipateProgramComment],[SmokedCigarettes],[AgeStartedSmokingCigarettes], ");
			sbSql.Append(" [CurrentlySmokeCigarettes], [AgeQuitSmokingCigarettes], [YearsSmoked],[CigarettesPerDay],[SmokingCessationProgram], ");
			sbSql.Append(" [Comments],[DateAdded],[DateLastModified] ");
			// The leading and trailing spaces on each fragment keep tokens apart when the pieces
			// are joined. No WHERE clause follows, so all rows come back.
			sbSql.Append(" FROM tblQuestionnaire ");


			// The column name is written into the SQL as text, so it may hold only letters,
			// digits, underscores, square brackets and dots. For example, "DateAdded",
			// "[DateAdded]" and "tblQuestionnaire.DateAdded" pass. "DateAdded DESC" fails because
			// of the space, which drops the whole ORDER BY and not just the direction. A null or
			// empty value also skips sorting.
			if (!string.IsNullOrEmpty(sortColumn) && Regex.IsMatch(sortColumn, @"^[\w\[\]\.]+$"))
			{
				sbSql.Append(" ORDER BY " + sortColumn);
				// The direction is checked only after a column was accepted, and it must be
				// exactly ASC or DESC in any letter case. "desc" passes, but "descending" or "
				// DESC" fails and is left off, which leaves the default ascending order.
				if (!string.IsNullOrEmpty(sortDirection) && Regex.IsMatch(sortDirection, @"^(?i)(ASC|DESC)$"))
				{
					sbSql.Append(" " + sortDirection);
				}
			}

			// GetDataset receives the statement inside an array, and Tables[0] takes the first
			// result table. The DataSet is indexed here without a null check, unlike in
			// SelectByInterventionId.
			return HelperDBFunctions.GetDataset(Settings.ConnectionStrForAdminDb, CommandType.Text, new[] { sbSql.ToString() }).Tables[0];
		}
	
		/// <summary>
		/// Runs the same query and column list as SelectAll but takes no sorting parameters and
		/// adds no ORDER BY, so callers cannot rely on any row order.
		/// </summary>
		public static DataTable SelectList()
		{
			StringBuilder sbSql = new StringBuilder();

			sbSql.Append("SELECT  [QuestionnaireId],[InterventionId],[HadAsthma],[DiagnosedByDoctor],[StillHaveAsthma],[PrescribedAasthmaMedication],[UseAsthmaInhaler], ");
			sbSql.Append(" [HaveCough],[HaveCoughMostDays],[HaveCoughYears], ");
			sbSql.Append(" [BroughtUpPhlegm],[BroughtUpPhlegmInMorning],[BroughtUpPhlegmMostDays],[BroughtUpPhlegmYears],[ShortnessOfBreath],[WalkSlow], ");
			sbSql.Append(" [StopForBreath],[ChestWheezing],[PersistentWheezing],[ExposureAtWork],[ExposureAtWorkComment],[LungProblem],[Asbestosis], ");
			sbSql.Append(" [Pneumonia],[Tuberculosis],[Silicosis],[Pneumoconiosis],[LungCancer],[ChronicObstructivePulmonary], ");
			sbSql.Append(" [ChestInjury],[ChestSurgery],[OthersDisease],[TreatmentLungProblem],[TreatmentLungProblemComment],[ExposedMineralDusts], ");
			sbSql.Append(" [CurrentlyExposedKindOfDust],[KindOfDustYearsExposed],[ExposedOrganicDust], ");
			sbSql.Append(" [CurrentlyExposedOrganicDust],[KindOfOrganicDustYearsExposed],[ChemicalFumes],[CurrentlyExposedChemicalFumes], ");
			sbSql.Append(" [ChemicalFumesYearsExposed],[DoneWelding],[DoingWelding],[DoneWeldingYears],[WorkedInFoundry],[WorkedInFoundryYears], ");
			sbSql.Append(" [CurrentJob],[ExposedGasesAtWork],[WearRespiratorAtWork],[RespiratorProgramAtWork], ");
			sbSql.Append(" [ParticipateProgram],[ParticipateProgramComment],[SmokedCigarettes],[AgeStartedSmokingCigarettes], ");
			sbSql.Append(" [CurrentlySmokeCigarettes], [AgeQuitSmokingCigarettes], [YearsSmoked],[CigarettesPerDay],[SmokingCessationProgram], ");
			sbSql.Append(" [Comments],[DateAdded],[DateLastModified] ");
			sbSql.Append(" FROM tblQuestionnaire ");

			return HelperDBFunctions.GetDataset(Settings.ConnectionStrForAdminDb, CommandType.Text, new[] { sbSql.ToString() }).Tables[0];
		}
		
        /// <summary>
        /// Looks up rows whose QuestionnaireId equals the argument. The returned table is empty
        /// when nothing matches, so callers must check Rows.Count before reading row 0.
        /// </summary>
        public static DataTable SelectByQuestionnaireId(int questionnaireId)
        {
			StringBuilder sbSql = new StringBuilder();

			sbSql.Append("SELECT  [QuestionnaireId],[InterventionId],[HadAsthma],[DiagnosedByDoctor],[StillHaveAsthma],[PrescribedAasthmaMedication],[UseAsthmaInhaler], ");
			sbSql.Append(" [HaveCough],[HaveCoughMostDays],[HaveCoughYears], ");
			sbSql.Append(" [BroughtUpPhlegm],[BroughtUpPhlegmInMorning],[BroughtUpPhlegmMostDays],[BroughtUpPhlegmYears],[ShortnessOfBreath],[WalkSlow], ");
			sbSql.Append(" [StopForBreath],[ChestWheezing],[PersistentWheezing],[ExposureAtWork],[ExposureAtWorkComment],[LungProblem],[Asbestosis], ");
			sbSql.Append(" [Pneumonia],[Tuberculosis],[Silicosis],[Pneumoconiosis],[LungCancer],[ChronicObstructivePulmonary], ");
			sbSql.Append(" [ChestInjury],[ChestSurgery],[OthersDisease],[TreatmentLungProblem],[TreatmentLungProblemComment],[ExposedMineralDusts], ");
			sbSql.Append(" [CurrentlyExposedKindOfDust],[KindOfDustYearsExposed],[ExposedOrganicDust], ");
			sbSql.Append(" [CurrentlyExposedOrganicDust],[KindOfOrganicDustYearsExposed],[ChemicalFumes],[CurrentlyExposedChemicalFumes], ");
			sbSql.Append(" [ChemicalFumesYearsExposed],[DoneWelding],[DoingWelding],[DoneWeldingYears],[WorkedInFoundry],[WorkedInFoundryYears], ");
			sbSql.Append(" [CurrentJob],[ExposedGasesAtWork],[WearRespiratorAtWork],[RespiratorProgramAtWork], ");
			sbSql.Append(" [ParticipateProgram],[ParticipateProgramComment],[SmokedCigarettes],[AgeStartedSmokingCigarettes], ");
			sbSql.Append(" [CurrentlySmokeCigarettes], [AgeQuitSmokingCigarettes], [YearsSmoked],[CigarettesPerDay],[SmokingCessationProgram], ");
			sbSql.Append(" [Comments],[DateAdded],[DateLastModified] ");
			sbSql.Append(" FROM tblQuestionnaire ");
            // The int is concatenated as its digits without quotes, which suits a numeric column:
            // 42 gives " WHERE QuestionnaireId = 42 ". The surrounding spaces keep it apart from
            // the FROM fragment.
            sbSql.Append(" WHERE QuestionnaireId = " + questionnaireId + " ");

            return HelperDBFunctions.GetDataset(Settings.ConnectionStrForAdminDb, CommandType.Text, new[] { sbSql.ToString() }).Tables[0];
        }

		/// <summary>
		/// Returns the questionnaires of one intervention, with the same optional sorting rules as
		/// SelectAll. It is the only select method here that returns null rather than indexing a
		/// missing DataSet.
		/// </summary>
		public static DataTable SelectByInterventionId(int interventionId, string sortColumn, string sortDirection)
		{
			StringBuilder sbSql = new StringBuilder();

			sbSql.Append("SELECT  [QuestionnaireId],[InterventionId],[HadAsthma],[DiagnosedByDoctor],[StillHaveAsthma],[PrescribedAasthmaMedication],[UseAsthmaInhaler], ");
			sbSql.Append(" [HaveCough],[HaveCoughMostDays],[HaveCoughYears], ");
			sbSql.Append(" [BroughtUpPhlegm],[BroughtUpPhlegmInMorning],[BroughtUpPhlegmMostDays],[BroughtUpPhlegmYears],[ShortnessOfBreath],[WalkSlow], ");
			sbSql.Append(" [StopForBreath],[ChestWheezing],[PersistentWheezing],[ExposureAtWork],[ExposureAtWorkComment],[LungProblem],[Asbestosis], ");
			sbSql.Append(" [Pneumonia],[Tuberculosis],[Silicosis],[Pneumoconiosis],[LungCancer],[ChronicObstructivePulmonary], ");
			sbSql.Append(" [ChestInjury],[ChestSurgery],[OthersDisease],[TreatmentLungProblem],[TreatmentLungProblemComment],[ExposedMineralDusts], ");
			sbSql.Append(" [CurrentlyExposedKindOfDust],[KindOfDustYearsExposed],[ExposedOrganicDust], ");
			sbSql.Append(" [CurrentlyExposedOrganicDust],[KindOfOrganicDustYearsExposed],[ChemicalFumes],[CurrentlyExposedChemicalFumes], ");
			sbSql.Append(" [ChemicalFumesYearsExposed],[DoneWelding],[DoingWelding],[DoneWeldingYears],[WorkedInFoundry],[WorkedInFoundryYears], ");
			sbSql.Append(" [CurrentJob],[ExposedGasesAtWork],[WearRespiratorAtWork],[RespiratorProgramAtWork], ");
			sbSql.Append(" [ParticipateProgram],[ParticipateProgramComment],[SmokedCigarettes],[AgeStartedSmokingCigarettes], ");
			sbSql.Append(" [CurrentlySmokeCigarettes], [AgeQuitSmokingCigarettes], [YearsSmoked],[CigarettesPerDay],[SmokingCessationProgram], ");
			sbSql.Append(" [Comments],[DateAdded],[DateLastModified] ");
			sbSql.Append(" FROM tblQuestionnaire ");
			// The WHERE fragment has to come before the ORDER BY below, because SQL requires that
			// clause order. The int goes in unquoted, so 7 gives " WHERE InterventionId = 7 ".
			sbSql.Append(" WHERE InterventionId = " + interventionId + " ");

			// This is the same pattern test as SelectAll: only word characters, brackets and dots
			// are allowed. A column such as "[DateAdded]" is accepted, while anything containing
			// spaces or quotes turns sorting off.
			if (!string.IsNullOrEmpty(sortColumn) && Regex.IsMatch(sortColumn, @"^[\w\[\]\.]+$"))
			{
                sbSql.Append(" ORDER BY " + sortColumn);
                if (!string.IsNullOrEmpty(sortDirection) && Regex.IsMatch(sortDirection, @"^(?i)(ASC|DESC)$"))
				{
					sbSql.Append(" " + sortDirection);
				}
			}

            // The DataSet is held in a variable so it can be checked for null before its first
            // table is taken.
            DataSet ds = HelperDBFunctions.GetDataset(Settings.ConnectionStrForAdminDb, CommandType.Text, new[] { sbSql.ToString() });
            if (ds != null)
                return ds.Tables[0];
            else
                return null;
        }
		
		/// <summary>
		/// Adds one row built from the given Questionnaire and returns the helper's success flag.
		/// QuestionnaireId is not in the column list, so the database supplies it and this method
		/// does not read it back. A caller that needs the new id must query again, for example
		/// through SelectByInterventionId.
		/// </summary>
		public static bool Insert(Questionnaire questionnaire)
        {
			StringBuilder sbSql = new StringBuilder();

			// The VALUES clause below matches values to these columns by position only. A column
			// added or moved here must be added or moved at the same place there; otherwise data
			// lands in the wrong column, or the counts differ and the statement fails.
			sbSql.Append("INSERT INTO  tblQuestionnaire(");
			sbSql.Append(" [InterventionId],[HadAsthma],[DiagnosedByDoctor],[StillHaveAsthma],[PrescribedAasthmaMedication],[UseAsthmaInhaler],[HaveCough],[HaveCoughMostDays], ");
			sbSql.Append(" [HaveCoughYears],[BroughtUpPhlegm],[BroughtUpPhlegmInMorning],[BroughtUpPhlegmMostDays],[BroughtUpPhlegmYears],[ShortnessOfBreath],[WalkSlow],[StopForBreath], ");
			sbSql.Append(" [ChestWheezing],[PersistentWheezing],[ExposureAtWork],[ExposureAtWorkComment],[LungProblem],[Asbestosis],[Pneumonia],[Tuberculosis],[Silicosis],[Pneumoconiosis], ");
			sbSql.Append(" [LungCancer],[ChronicObstructivePulmonary],[ChestInjury],[ChestSurgery],[OthersDisease],[TreatmentLungProblem],[TreatmentLungProblemComment],[ExposedMineralDusts], ");
			sbSql.Append(" [CurrentlyExposedKindOfDust],[KindOfDustYearsExposed],[ExposedOrganicDust],[CurrentlyExposedOrganicDust],[KindOfOrganicDustYearsExposed],[ChemicalFumes], ");
			sbSql.Append(" [CurrentlyExposedChemicalFumes],[ChemicalFumesYearsExposed],[DoneWelding],[DoingWelding],[DoneWeldingYears],[WorkedInFoundry],[WorkedInFoundryYears], ");
			sbSql.Append(" [CurrentJob],[ExposedGasesAtWork],[WearRespiratorAtWork],[RespiratorProgramAtWork],[ParticipateProgram],[ParticipateProgramComment],[SmokedCigarettes], ");
			sbSql.Append(" [AgeStartedSmokingCigarettes],[CurrentlySmokeCigarettes],[AgeQuitSmokingCigarettes],[YearsSmoked],[CigarettesPerDay],[SmokingCessationProgram], ");
			sbSql.Append(" [Comments],[DateAdded],[DateLastModified]) ");

			sbSql.Append(" VALUES(  ");
			// InterventionId is an int written as plain digits. Every value after it ends with a
			// comma, except the last one before the closing parenthesis.
			sbSql.Append(" " + questionnaire.InterventionId + ","); 
			// Yes/no answers go through YesNoValueFunctions.ToDBStringValue, and its output is
			// placed into the SQL unchanged, so it must already be valid SQL literal text.
			sbSql.Append(" " + YesNoValueFunctions.ToDBStringValue(questionnaire.HadAsthma) + ","); 
			sbSql.Append(" " + YesNoValueFunctions.ToDBStringValue(questionnaire.DiagnosedByDoctor) + ","); 
			sbSql.Append(" " + YesNoValueFunctions.ToDBStringValue(questionnaire.StillHaveAsthma) + ","); 
			sbSql.Append(" " + YesNoValueFunctions.ToDBStringValue(questionnaire.PrescribedAasthmaMedication) + ","); 
			sbSql.Append(" " + YesNoValueFunctions.ToDBStringValue(questionnaire.UseAsthmaInhaler) + ","); 
			sbSql.Append(" " + YesNoValueFunctions.ToDBStringValue(questionnaire.HaveCough) + ","); 
			sbSql.Append(" " + YesNoValueFunctions.ToDBStringValue(questionnaire.HaveCoughMostDays) + ","); 
			// Year counts, ages and per-day counts use HelperDBFunctions.ToDBValue instead, and
			// whatever text it returns becomes the value in the statement.
			sbSql.Append(" " + HelperDBFunctions.ToDBValue(questionnaire.HaveCoughYears) + ","); 
			sbSql.Append(" " + YesNoValueFunctions.ToDBStringValue(questionnaire.BroughtUpPhlegm) + ","); 
			sbSql.Append(" " + YesNoValueFunctions.ToDBStringValue(questionnaire.BroughtUpPhlegmInMorning) + ","); 
			sbSql.Append(" " + YesNoValueFunctions.ToDBStringValue(questionnaire.BroughtUpPhlegmMostDays) + ","); 
			sbSql.Append(" " + HelperDBFunctions.ToDBValue(questionnaire.BroughtUpPhlegmYears) + ","); 
			sbSql.Append(" " + YesNoValueFunctions.ToDBStringValue(questionnaire.ShortnessOfBreath) + ","); 
			sbSql.Append(" " + YesNoValueFunctions.ToDBStringValue(questionnaire.WalkSlow) + ","); 
			sbSql.Append(" " + YesNoValueFunctions.ToDBStringValue(questionnaire.StopForBreath) + ","); 
			sbSql.Append(" " + YesNoValueFunctions.ToDBStringValue(questionnaire.ChestWheezing) + ","); 
			sbSql.Append(" " + YesNoValueFunctions.ToDBStringValue(questionnaire.PersistentWheezing) + ","); 
			sbSql.Append(" " + YesNoValueFunctions.ToDBStringValue(questionnaire.ExposureAtWork) + ","); 
			// Free-text fields are passed through ToString() before ToDBValue, so a null
			// ExposureAtWorkComment throws a NullReferenceException here and no SQL is sent. The
			// same holds for OthersDisease, TreatmentLungProblemComment, CurrentJob,
			// ParticipateProgramComment and Comments.
			sbSql.Append(" " + HelperDBFunctions.ToDBValue(questionnaire.ExposureAtWorkComment.ToString()) + ","); 
			sbSql.Append(" " + YesNoValueFunctions.ToDBStringValue(questionnaire.LungProblem) + ","); 
			sbSql.Append(" " + YesNoValueFunctions.ToDBStringValue(questionnaire.Asbestosis) + ","); 
			sbSql.Append(" " + YesNoValueFunctions.ToDBStringValue(questionnaire.Pneumonia) + ","); 
			sbSql.Append(" " + YesNoValueFunctions.ToDBStringValue(questionnaire.Tuberculosis) + ","); 
			sbSql.Append(" " + YesNoValueFunctions.ToDBStringValue(questionnaire.Silicosis) + ","); 
			sbSql.Append(" " + YesNoValueFunctions.ToDBStringValue(questionnaire.Pneumoconiosis) + ","); 
			sbSql.Append(" " + YesNoValueFunctions.ToDBStringValue(questionnaire.LungCancer) + ","); 
			sbSql.Append(" " + YesNoValueFunctions.ToDBStringValue(questionnaire.ChronicObstructivePulmonary) + ","); 
			sbSql.Append(" " + YesNoValueFunctions.ToDBStringValue(questionnaire.ChestInjury) + ","); 
			sbSql.Append(" " + YesNoValueFunctions.ToDBStringValue(questionnaire.ChestSurgery) + ","); 
			sbSql.Append(" " + HelperDBFunctions.ToDBValue(questionnaire.OthersDisease.ToString()) + ","); 
			sbSql.Append(" " + YesNoValueFunctions.ToDBStringValue(questionnaire.TreatmentLungProblem) + ","); 
			sbSql.Append(" " + HelperDBFunctions.ToDBValue(questionnaire.TreatmentLungProblemComment.ToString()) + ","); 
			sbSql.Append(" " + YesNoValueFunctions.ToDBStringValue(questionnaire.ExposedMineralDusts) + ","); 
			sbSql.Append(" " + YesNoValueFunctions.ToDBStringValue(questionnaire.CurrentlyExposedKindOfDust) + ","); 
			sbSql.Append(" " + HelperDBFunctions.ToDBValue(questionnaire.KindOfDustYearsExposed) + ","); 
			sbSql.Append(" " + YesNoValueFunctions.ToDBStringValue(questionnaire.ExposedOrganicDust) + ","); 
			sbSql.Append(" " + YesNoValueFunctions.ToDBStringValue(questionnaire.CurrentlyExposedOrganicDust) + ","); 
			sbSql.Append(" " + HelperDBFunctions.ToDBValue(questionnaire.KindOfOrganicDustYearsExposed) + ","); 
			sbSql.Append(" " + YesNoValueFunctions.ToDBStringValue(questionnaire.ChemicalFumes) + ","); 
			sbSql.Append(" " + YesNoValueFunctions.ToDBStringValue(questionnaire.CurrentlyExposedChemicalFumes) + ","); 
			sbSql.Append(" " + HelperDBFunctions.ToDBValue(questionnaire.ChemicalFumesYearsExposed) + ","); 
			sbSql.Append(" " + YesNoValueFunctions.ToDBStringValue(questionnaire.DoneWelding) + ","); 
			sbSql.Append(" " + YesNoValueFunctions.ToDBStringValue(questionnaire.DoingWelding) + ","); 
			sbSql.Append(" " + HelperDBFunctions.ToDBValue(questionnaire.DoneWeldingYears) + ","); 
			sbSql.Append(" " + YesNoValueFunctions.ToDBStringValue(questionnaire.WorkedInFoundry) + ","); 
			sbSql.Append(" " + HelperDBFunctions.ToDBValue(questionnaire.WorkedInFoundryYears) + ","); 
			sbSql.Append(" " + HelperDBFunctions.ToDBValue(questionnaire.CurrentJob.ToString()) + ","); 
			sbSql.Append(" " + YesNoValueFunctions.ToDBStringValue(questionnaire.ExposedGasesAtWork) + ","); 
			sbSql.Append(" " + YesNoValueFunctions.ToDBStringValue(questionnaire.WearRespiratorAtWork) + ","); 
			sbSql.Append(" " + YesNoValueFunctions.ToDBStringValue(questionnaire.RespiratorProgramAtWork) + ","); 
			sbSql.Append(" " + YesNoValueFunctions.ToDBStringValue(questionnaire.ParticipateProgram) + ","); 
			sbSql.Append(" " + HelperDBFunctions.ToDBValue(questionnaire.ParticipateProgramComment.ToString()) + ","); 
			sbSql.Append(" " + YesNoValueFunctions.ToDBStringValue(questionnaire.SmokedCigarettes) + ","); 
			sbSql.Append(" " + HelperDBFunctions.ToDBValue(questionnaire.AgeStartedSmokingCigarettes) + ","); 
			sbSql.Append(" " + YesNoValueFunctions.ToDBStringValue(questionnaire.CurrentlySmokeCigarettes) + ","); 
			sbSql.Append(" " + HelperDBFunctions.ToDBValue(questionnaire.AgeQuitSmokingCigarettes) + ","); 
			sbSql.Append(" " + HelperDBFunctions.ToDBValue(questionnaire.YearsSmoked) + ","); 
			sbSql.Append(" " + HelperDBFunctions.ToDBValue(questionnaire.CigarettesPerDay) + ","); 
			sbSql.Append(" " + YesNoValueFunctions.ToDBStringValue(questionnaire.SmokingCessationProgram) + ","); 
			sbSql.Append(" " + HelperDBFunctions.ToDBValue(questionnaire.Comments.ToString()) + ","); 
			// Both dates are formatted with the invariant culture as "yyyy-MM-dd HH:mm:ss" and
			// wrapped in '#' marks, so the text is the same whatever the running process's current
			// culture. Seconds are kept, but fractions of a second are dropped.
			sbSql.Append(" #" + questionnaire.DateAdded.ToString("yyyy-MM-dd HH:mm:ss", CultureInfo.InvariantCulture) + "#,"); 
			// This is the last value, so it has no trailing comma, only a space before the closing
			// parenthesis.
			sbSql.Append(" #" + questionnaire.DateLastModified.ToString("yyyy-MM-dd HH:mm:ss", CultureInfo.InvariantCulture) + "# "); 
 			sbSql.Append(" ) ");
	
			// The single statement is passed in an array and the helper's bool is returned. The
			// Questionnaire object itself is not changed.
			return HelperDBFunctions.ExecSQLUpdateStatements(Settings.ConnectionStrForAdminDb, new [] { sbSql.ToString() });
        }
        /// <summary>
        /// Removes rows whose QuestionnaireId equals the argument and returns the helper's success
        /// flag. The id is appended as digits, so 42 produces "DELETE FROM tblQuestionnaire WHERE
        /// [QuestionnaireId]= 42".
        /// </summary>
        public static bool Delete(int questionnaireId)
        {
            StringBuilder sbSql = new StringBuilder();
            sbSql.Append("DELETE FROM tblQuestionnaire WHERE [QuestionnaireId]= ");
            sbSql.Append(questionnaireId);

            return HelperDBFunctions.ExecSQLUpdateStatements(Settings.ConnectionStrForAdminDb, new[] { sbSql.ToString() });
        }
		
		
		/// <summary>
		/// Overwrites every stored field of the row identified by questionnaire.QuestionnaireId
		/// with the object's values. On success it then stamps the object's DateLastModified with
		/// the current local time.
		/// </summary>
		public static bool Update(Questionnaire questionnaire)
        {
            StringBuilder sbSql = new StringBuilder();
            
			sbSql.Append("UPDATE tblQuestionnaire ");
            sbSql.Append(" SET  "); 
			// InterventionId is in the SET list too, so saving an object whose InterventionId has
			// changed moves the row to that intervention.
			sbSql.Append(" [InterventionId]=" + questionnaire.InterventionId + ",");
			sbSql.Append(" [HadAsthma]=" + YesNoValueFunctions.ToDBStringValue(questionnaire.HadAsthma) +","); 
			sbSql.Append(" [DiagnosedByDoctor]=" + YesNoValueFunctions.ToDBStringValue(questionnaire.DiagnosedByDoctor) +","); 
			sbSql.Append(" [StillHaveAsthma]=" + YesNoValueFunctions.ToDBStringValue(questionnaire.StillHaveAsthma) +","); 
			sbSql.Append(" [PrescribedAasthmaMedication]=" + YesNoValueFunctions.ToDBStringValue(questionnaire.PrescribedAasthmaMedication) +","); 
			sbSql.Append(" [UseAsthmaInhaler]=" + YesNoValueFunctions.ToDBStringValue(questionnaire.UseAsthmaInhaler) +","); 
			sbSql.Append(" [HaveCough]=" + YesNoValueFunctions.ToDBStringValue(questionnaire.HaveCough) +","); 
			sbSql.Append(" [HaveCoughMostDays]=" + YesNoValueFunctions.ToDBStringValue(questionnaire.HaveCoughMostDays) +","); 
			sbSql.Append(" [HaveCoughYears]=" + HelperDBFunctions.ToDBValue(questionnaire.HaveCoughYears) +","); 
			sbSql.Append(" [BroughtUpPhlegm]=" + YesNoValueFunctions.ToDBStringValue(questionnaire.BroughtUpPhlegm) +","); 
			sbSql.Append(" [BroughtUpPhlegmInMorning]=" + YesNoValueFunctions.ToDBStringValue(questionnaire.BroughtUpPhlegmInMorning) +","); 
			sbSql.Append(" [BroughtUpPhlegmMostDays]=" + YesNoValueFunctions.ToDBStringValue(questionnaire.BroughtUpPhlegmMostDays) +","); 
			sbSql.Append(" [BroughtUpPhlegmYears]=" + HelperDBFunctions.ToDBValue(questionnaire.BroughtUpPhlegmYears) +","); 
			sbSql.Append(" [ShortnessOfBreath]=" + YesNoValueFunctions.ToDBStringValue(questionnaire.ShortnessOfBreath) +","); 
			sbSql.Append(" [WalkSlow]=" + YesNoValueFunctions.ToDBStringValue(questionnaire.WalkSlow) +","); 
			sbSql.Append(" [StopForBreath]=" + YesNoValueFunctions.ToDBStringValue(questionnaire.StopForBreath) +","); 
			sbSql.Append(" [ChestWheezing]=" + YesNoValueFunctions.ToDBStringValue(questionnaire.ChestWheezing) +","); 
			sbSql.Append(" [PersistentWheezing]=" + YesNoValueFunctions.ToDBStringValue(questionnaire.PersistentWheezing) +","); 
			sbSql.Append(" [ExposureAtWork]=" + YesNoValueFunctions.ToDBStringValue(questionnaire.ExposureAtWork) +","); 
			// Unlike Insert, the text fields here are passed to ToDBValue directly without
			// ToString(), so a null member reaches the helper instead of throwing in this method.
			sbSql.Append(" [ExposureAtWorkComment]=" + HelperDBFunctions.ToDBValue(questionnaire.ExposureAtWorkComment) +","); 
			sbSql.Append(" [LungProblem]=" + YesNoValueFunctions.ToDBStringValue(questionnaire.LungProblem) +","); 
			sbSql.Append(" [Asbestosis]=" + YesNoValueFunctions.ToDBStringValue(questionnaire.Asbestosis) +","); 
			sbSql.Append(" [Pneumonia]=" + YesNoValueFunctions.ToDBStringValue(questionnaire.Pneumonia) +","); 
			sbSql.Append(" [Tuberculosis]=" + YesNoValueFunctions.ToDBStringValue(questionnaire.Tuberculosis) +","); 
			sbSql.Append(" [Silicosis]=" + YesNoValueFunctions.ToDBStringValue(questionnaire.Silicosis) +","); 
			sbSql.Append(" [Pneumoconiosis]=" + YesNoValueFunctions.ToDBStringValue(questionnaire.Pneumoconiosis) +","); 
			sbSql.Append(" [LungCancer]=" + YesNoValueFunctions.ToDBStringValue(questionnaire.LungCancer) +","); 
			sbSql.Append(" [ChronicObstructivePulmonary]=" + YesNoValueFunctions.ToDBStringValue(questionnaire.ChronicObstructivePulmonary) +","); 
			sbSql.Append(" [ChestInjury]=" + YesNoValueFunctions.ToDBStringValue(questionnaire.ChestInjury) +","); 
			sbSql.Append(" [ChestSurgery]=" + YesNoValueFunctions.ToDBStringValue(questionnaire.ChestSurgery) +","); 
			sbSql.Append(" [OthersDisease]=" + HelperDBFunctions.ToDBValue(questionnaire.OthersDisease) +","); 
			sbSql.Append(" [TreatmentLungProblem]=" + YesNoValueFunctions.ToDBStringValue(questionnaire.TreatmentLungProblem) +","); 
			sbSql.Append(" [TreatmentLungProblemComment]=" + HelperDBFunctions.ToDBValue(questionnaire.TreatmentLungProblemComment) +","); 
			sbSql.Append(" [ExposedMineralDusts]=" + YesNoValueFunctions.ToDBStringValue(questionnaire.ExposedMineralDusts) +","); 
			sbSql.Append(" [CurrentlyExposedKindOfDust]=" + YesNoValueFunctions.ToDBStringValue(questionnaire.CurrentlyExposedKindOfDust) +","); 
			sbSql.Append(" [KindOfDustYearsExposed]=" + HelperDBFunctions.ToDBValue(questionnaire.KindOfDustYearsExposed) +","); 
			sbSql.Append(" [ExposedOrganicDust]=" + YesNoValueFunctions.ToDBStringValue(questionnaire.ExposedOrganicDust) +","); 
			sbSql.Append(" [CurrentlyExposedOrganicDust]=" + YesNoValueFunctions.ToDBStringValue(questionnaire.CurrentlyExposedOrganicDust) +","); 
			sbSql.Append(" [KindOfOrganicDustYearsExposed]=" + HelperDBFunctions.ToDBValue(questionnaire.KindOfOrganicDustYearsExposed) +","); 
			sbSql.Append(" [ChemicalFumes]=" + YesNoValueFunctions.ToDBStringValue(questionnaire.ChemicalFumes) +","); 
			sbSql.Append(" [CurrentlyExposedChemicalFumes]=" + YesNoValueFunctions.ToDBStringValue(questionnaire.CurrentlyExposedChemicalFumes) +","); 
			sbSql.Append(" [ChemicalFumesYearsExposed]=" + HelperDBFunctions.ToDBValue(questionnaire.ChemicalFumesYearsExposed) +","); 
			sbSql.Append(" [DoneWelding]=" + YesNoValueFunctions.ToDBStringValue(questionnaire.DoneWelding) +","); 
			sbSql.Append(" [DoingWelding]=" + YesNoValueFunctions.ToDBStringValue(questionnaire.DoingWelding) +","); 
			sbSql.Append(" [DoneWeldingYears]=" + HelperDBFunctions.ToDBValue(questionnaire.DoneWeldingYears) +","); 
			sbSql.Append(" [WorkedInFoundry]=" + YesNoValueFunctions.ToDBStringValue(questionnaire.WorkedInFoundry) +","); 
			sbSql.Append(" [WorkedInFoundryYears]=" + HelperDBFunctions.ToDBValue(questionnaire.WorkedInFoundryYears) +","); 
			sbSql.Append(" [CurrentJob]=" + HelperDBFunctions.ToDBValue(questionnaire.CurrentJob) +","); 
			sbSql.Append(" [ExposedGasesAtWork]=" + YesNoValueFunctions.ToDBStringValue(questionnaire.ExposedGasesAtWork) +","); 
			sbSql.Append(" [WearRespiratorAtWork]=" + YesNoValueFunctions.ToDBStringValue(questionnaire.WearRespiratorAtWork) +","); 
			sbSql.Append(" [RespiratorProgramAtWork]=" + YesNoValueFunctions.ToDBStringValue(questionnaire.RespiratorProgramAtWork) +","); 
			sbSql.Append(" [ParticipateProgram]=" + YesNoValueFunctions.ToDBStringValue(questionnaire.ParticipateProgram) +","); 
			sbSql.Append(" [ParticipateProgramComment]=" + HelperDBFunctions.ToDBValue(questionnaire.ParticipateProgramComment) +","); 
			sbSql.Append(" [SmokedCigarettes]=" + YesNoValueFunctions.ToDBStringValue(questionnaire.SmokedCigarettes) +","); 
			sbSql.Append(" [AgeStartedSmokingCigarettes]=" + HelperDBFunctions.ToDBValue(questionnaire.AgeStartedSmokingCigarettes) +","); 
			sbSql.Append(" [CurrentlySmokeCigarettes]=" + YesNoValueFunctions.ToDBStringValue(questionnaire.CurrentlySmokeCigarettes) +","); 
			sbSql.Append(" [AgeQuitSmokingCigarettes]=" + HelperDBFunctions.ToDBValue(questionnaire.AgeQuitSmokingCigarettes) +","); 
			sbSql.Append(" [YearsSmoked]=" + HelperDBFunctions.ToDBValue(questionnaire.YearsSmoked) +","); 
			sbSql.Append(" [CigarettesPerDay]=" + HelperDBFunctions.ToDBValue(questionnaire.CigarettesPerDay) +","); 
			sbSql.Append(" [SmokingCessationProgram]=" + YesNoValueFunctions.ToDBStringValue(questionnaire.SmokingCessationProgram) +","); 
			sbSql.Append(" [Comments]=" + HelperDBFunctions.ToDBValue(questionnaire.Comments) +","); 
			// DateAdded is left out of SET, so the creation time stored by Insert is kept.
			// DateLastModified is written from the object's value as it stood before this call, in
			// the same invariant '#'-wrapped format as Insert. As the last assignment, it has no
			// trailing comma.
			sbSql.Append(" [DateLastModified]= #" + questionnaire.DateLastModified.ToString("yyyy-MM-dd HH:mm:ss", CultureInfo.InvariantCulture) + "# "); 
            // The WHERE clause limits the update to the given QuestionnaireId; without it, every
            // row in the table would receive these values.
            sbSql.Append(" WHERE [QuestionnaireId]= " + questionnaire.QuestionnaireId + " "); 

            // The object is stamped with DateTime.Now only after the statement succeeds. After a
            // save, its DateLastModified is therefore later than the value just stored, and a
            // failed save leaves the object as it was.
            if (HelperDBFunctions.ExecSQLUpdateStatements(Settings.ConnectionStrForAdminDb, new[] { sbSql.ToString() }))
            {
                questionnaire.DateLastModified = DateTime.Now;
                return true;
            }
            return false;
        }
    }
}

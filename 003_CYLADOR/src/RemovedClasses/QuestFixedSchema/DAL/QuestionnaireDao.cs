/*
 * Reads and writes rows of the Questionnaire table by reflection over a fixed column map. Each
 * QuestColInfo entry pairs a database column with a property name, a DBDataType, and whether the
 * property is looked up on Questionnaire or on its IntervQuestionnaire. The map is built lazily
 * into a static array on first use and then shared. CreateQuestionnaire syncs the participant,
 * builds a new IntervQuestionnaire and inserts it through the SelectInsertUpdateQuestionnaire
 * overload that opens its own connection. That overload delegates to the connection-taking
 * overload, which builds a SELECT, INSERT or UPDATE statement and copies values between a data row
 * and the objects. Delete removes one row by id.
 */
using System;
using System.Reflection;
using System.Text;
using SpirolaDataProviderBase.DB;
using Base_Lib;
using Base_Lib.ExceptionHandling;
using Base_Lib.DB;
using Base_Lib.HelperObjects;
using Base_Lib.UserControls;
using CYLADOR.RemovedClasses.QuestFixedSchema.BOL;
using SPIROLA_Lib.Participant.BOL;
using SPIROLA_Lib.DB;
using SPIROLA_Lib.Participant.DAL;
using SPIROLA_Lib.MultiTenant;
using SPIROLA_Lib.Intervention.BOL;
using System.Data;
using SPIROLA_Lib.Intervention.BOL.Questionnaires;

namespace CYLADOR.RemovedClasses.QuestFixedSchema.DAL
{
    public class QuestionnaireDao
    {
        /// <summary>
        /// Select copies a stored row into the objects, while Insert and Update write the objects'
        /// values into SQL text.
        /// </summary>
        public enum SelInsUpdQuestOperType { Select, Insert, Update }

        /// <summary>
        /// One entry of the column map used by SelectInsertUpdateQuestionnaire.
        /// </summary>
        private class QuestColInfo
        {
            /// <summary>
            /// True means the property is read from Questionnaire itself; false means it is read
            /// from the wrapped IntervQuestionnaire.
            /// </summary>
            private bool _isSimpleProperty;
            private string _colNameInDB;     //DB column name
            private string _propertyName;    //Name of the property in Questionnaire either a simple one or the one in IntervQuestionaire
            private DBDataType _colDBDataType; //DB datatype
            /// <summary>
            /// Fixed at YesNoValue for every entry. The conversions in
            /// SelectInsertUpdateQuestionnaire are chosen from the reflected property type instead.
            /// </summary>
            private Type _propertyType = typeof(YesNoValue);

            /// <summary>
            /// The three-argument form marks the property as one on Questionnaire itself.
            /// </summary>
            public QuestColInfo(string colNameInDB, string propertyName, DBDataType colDBDataType)
                : this(colNameInDB, propertyName, colDBDataType, true)
            { }

            public QuestColInfo(string colNameInDB, string propertyName, DBDataType colDBDataType, bool isSimpleProperty)
            {
                _colNameInDB = colNameInDB;
                _propertyName = propertyName;
                _colDBDataType = colDBDataType;
                _isSimpleProperty = isSimpleProperty;
            }

            public bool IsSimpleProperty { get { return _isSimpleProperty; } }
            public string ColNameInDB { get { return _colNameInDB; } }
            public string PropertyName { get { return _propertyName; } }
            public DBDataType ColDBDataType { get { return _colDBDataType; } }
            public Type PropertyType { get { return _propertyType; } }
        }

        /// <summary>
        /// Filled on the first call to the connection-taking SelectInsertUpdateQuestionnaire and
        /// reused by every later call, since it is static.
        /// </summary>
        private static QuestColInfo[] _questColInfos = null;

        public QuestionnaireDao() 
        {

        }

        /// <summary>
        /// The id is appended as a number into the statement, and the database type is fixed to
        /// SQLServer2008. The return value is whatever ExecSQLUpdateStatements reports.
        /// </summary>
        public static bool Delete(DBConnectionOptions dbConnOptions, long questionnaireId)
        {
            StringBuilder deleteQuestionnaireSQL = new StringBuilder();
            deleteQuestionnaireSQL.Append("DELETE FROM Questionnaire WHERE [QuestionnaireId]=");
            deleteQuestionnaireSQL.Append(questionnaireId);

            return HelperDBFunctions.ExecSQLUpdateStatements(dbConnOptions, Base_Lib.DB.SpirolaDBConnection.DatabaseType.SQLServer2008,
                    new string[] { deleteQuestionnaireSQL.ToString() });
        }

        /// <summary>
        /// Creates a new Questionnaire for participant
        /// </summary>
        public static Questionnaire CreateQuestionnaire(DBConnectionOptions dbConnOptions, SpirolaDBConnection.DatabaseType databaseType,
                                                            ParticipantInfoBasic participantInfo, DateTime questionnaireCompletionDeadline)
        {
            // The participant is synced with the admin database before its name is generated and
            // before it is handed to the new IntervQuestionnaire.
            participantInfo.SynchParticipantInfoWithAdminDB(dbConnOptions, databaseType, true);
            string participantFullName = participantInfo.GenerateParticipantName();

            // create new intervention questionnaire:
            IntervQuestionnaire intervQuestionnaire = new IntervQuestionnaire(-1, participantInfo);
            // The new IntervQuestionnaire was created with id -1; only its completion deadline is
            // set before the insert.
            intervQuestionnaire.DateToBeCompleted = questionnaireCompletionDeadline;

            // create new questionnaire:
            Questionnaire questionnaire = new Questionnaire(intervQuestionnaire);

            // save the questionnaire:
            if (SelectInsertUpdateQuestionnaire(dbConnOptions, databaseType, questionnaire, SelInsUpdQuestOperType.Insert))
            {             
                StringBuilder userMsg = new StringBuilder(2000);
                userMsg.Append("Questionnaire was successfully created for participant ");

                // With a name, the text reads "...for participant NAME (Participant ID=X)!".
                // Without one, it reads "...for participant with ID=X!".
                if (participantFullName != null && participantFullName.Length > 0)
                {
                    userMsg.Append(participantFullName);
                    userMsg.Append(" (Participant ID=");
                    userMsg.Append(participantInfo.Id_Company);
                    userMsg.Append(")");
                }
                else
                {
                    userMsg.Append("with ID=");
                    userMsg.Append(participantInfo.Id_Company);
                }
                userMsg.Append("!");

                // The confirmation box appears only after a successful insert. A failed insert
                // shows nothing here and the method returns null.
                CustomMessageBox.Show(userMsg.ToString(), "Questionnaire saved", System.Windows.Forms.MessageBoxButtons.OK, System.Windows.Forms.MessageBoxIcon.Information);

                return questionnaire;
            }

            return null;
        }

        /// <summary>
        /// Owns the connection: it opens one, runs the worker overload on it, and turns any
        /// exception into a false result.
        /// </summary>
        public static bool SelectInsertUpdateQuestionnaire(DBConnectionOptions dbConnOptions, SpirolaDBConnection.DatabaseType databaseType, 
                                                                Questionnaire questionnaire, SelInsUpdQuestOperType questDBOperationType)
        {
            SpirolaDBConnection spirolaDBConnection = null;

            try
            {
                spirolaDBConnection = SpirolaDBConnection.OpenSpirolaDBConnection(dbConnOptions, databaseType, true, false);
                // The connection is closed on both the success and the failure path.
                bool result = SelectInsertUpdateQuestionnaire(questionnaire, questDBOperationType, spirolaDBConnection);
                SpirolaDBConnection.CloseConnection(spirolaDBConnection);
                // Cleared after closing so that the null check in the catch block does not close
                // the same connection twice.
                spirolaDBConnection = null;

                return result;
            }
            catch (Exception ex)
            {
                // The exception is handed to ExceptionProcessor and not rethrown, so callers only
                // see false.
                ExceptionProcessor.ProcessException(ex, false);
                if (spirolaDBConnection != null)
                {
                    SpirolaDBConnection.CloseConnection(spirolaDBConnection);
                }
                return false;
            }
        }

        /// <summary>
        /// Uses a connection owned by the caller and does not close it. It returns false when
        /// Select finds no row or when the write fails, and true otherwise. Exceptions from parsing
        /// or reflection propagate to the caller.
        /// </summary>
        public static bool SelectInsertUpdateQuestionnaire(Questionnaire questionnaire, SelInsUpdQuestOperType questDBOperationType,
                                                                SpirolaDBConnection spirolaDBConnection)
        {
            Type tNullInt = typeof(System.Nullable<int>);
            Type tNullDate = typeof(System.Nullable<DateTime>);
            // One timestamp serves as DateAdded and DateLastModified in the SQL and is written
            // back to the object after success, so the object and the row carry the same time.
            DateTime currTime = DateTime.Now;
            Type tYesNo = typeof(YesNoValue);
            StringBuilder sqlStatement = new StringBuilder(5000);
            StringBuilder sqlStatementValues = new StringBuilder(5000);
            string tableName = AdminDBTables.GetTableName(AdminDBTables.TablesList.Questionnaire);
            DataRow dataRow = null;
            Type typeQuestionnaire = questionnaire.GetType();
            // IntervQuestionnaire must be non-null; it is dereferenced here and in every operation
            // below.
            Type typeIntervQuest = questionnaire.IntervQuestionnaire.GetType();

            if (questDBOperationType == QuestionnaireDao.SelInsUpdQuestOperType.Select)
            {
                sqlStatement.Append("SELECT * FROM ");
                sqlStatement.Append(tableName);
                // The id is appended as a number straight into the SQL text.
                sqlStatement.Append(" WHERE QuestionnaireId=");
                sqlStatement.Append(questionnaire.IntervQuestionnaire.Id);

                DataTable dataTable = HelperDBFunctions.GetDataTable(spirolaDBConnection, System.Data.CommandType.Text, sqlStatement.ToString());
                // With no matching row the method returns false and leaves the objects untouched.
                if (dataTable == null || dataTable.Rows.Count == 0)
                {
                    return false;
                }
                else
                {
                    // Only the first row is used.
                    dataRow = dataTable.Rows[0];
                }
            }
            else if (questDBOperationType == SelInsUpdQuestOperType.Update)
            {
                // UPDATE collects column=value pairs in the loop, and the WHERE clause is added
                // after it.
                sqlStatement.Append("UPDATE ");
                sqlStatement.Append(tableName);
                sqlStatement.Append(" SET ");
            }
            else // INSERT
            {
                // INSERT collects column names in sqlStatement and values in sqlStatementValues,
                // joining the two after the loop.
                sqlStatement.Append("INSERT INTO ");
                sqlStatement.Append(tableName);
                sqlStatement.Append("(");
                sqlStatementValues.Append(" VALUES(");
            }

            object colValueInDB;
            object colValueInType;
            Type colType;
            object colValue = null;
            if (_questColInfos == null)
            {
                // The entry order is the column order in the generated SQL. The first 59 entries
                // are read from Questionnaire. The last seven are read from IntervQuestionnaire,
                // two of them under different names: QuestionnaireId maps to Id, and DateAdded
                // maps to DateCreated.
                _questColInfos = new QuestColInfo[]{
                    new QuestColInfo("HadAsthma","HadAsthma",DBDataType.Status),
                    new QuestColInfo("DiagnosedByDoctor","DiagnosedByDoctor",DBDataType.Status),
                    new QuestColInfo("StillHaveAsthma","StillHaveAsthma",DBDataType.Status),
                    new QuestColInfo("PrescribedAasthmaMedication","PrescribedAasthmaMedication",DBDataType.Status),
                    new QuestColInfo("UseAsthmaInhaler","UseAsthmaInhaler",DBDataType.Status),
                    new QuestColInfo("HaveCough","HaveCough",DBDataType.Status),
                    new QuestColInfo("HaveCoughMostDays","HaveCoughMostDays",DBDataType.Status),
                    new QuestColInfo("HaveCoughYears","HaveCoughYears",DBDataType.Numeric),
                    new QuestColInfo("BroughtUpPhlegm","BroughtUpPhlegm",DBDataType.Status),
                    new QuestColInfo("BroughtUpPhlegmInMorning","BroughtUpPhlegmInMorning",DBDataType.Status),
                    new QuestColInfo("BroughtUpPhlegmMostDays","BroughtUpPhlegmMostDays",DBDataType.Status),
                    new QuestColInfo("BroughtUpPhlegmYears","BroughtUpPhlegmYears",DBDataType.Numeric),
                    new QuestColInfo("ShortnessOfBreath","ShortnessOfBreath",DBDataType.Status),
                    new QuestColInfo("WalkSlow","WalkSlow",DBDataType.Status),
                    new QuestColInfo("StopForBreath","StopForBreath",DBDataType.Status),
                    new QuestColInfo("ChestWheezing","ChestWheezing",DBDataType.Status),
                    new QuestColInfo("PersistentWheezing","PersistentWheezing",DBDataType.Status),
                    new QuestColInfo("ExposureAtWork","ExposureAtWork",DBDataType.Status),
                    new QuestColInfo("ExposureAtWorkComment","ExposureAtWorkComment",DBDataType.String),
                    new QuestColInfo("LungProblem","LungProblem",DBDataType.Status),
                    new QuestColInfo("Asbestosis","Asbestosis",DBDataType.Status),
                    new QuestColInfo("Pneumonia","Pneumonia",DBDataType.Status),
                    new QuestColInfo("ChronicObstructivePulmonary","ChronicObstructivePulmonary",DBDataType.Status),
                    new QuestColInfo("Tuberculosis","Tuberculosis",DBDataType.Status),
                    new QuestColInfo("Silicosis","Silicosis",DBDataType.Status),
                    new QuestColInfo("Pneumoconiosis","Pneumoconiosis",DBDataType.Status),
                    new QuestColInfo("LungCancer","LungCancer",DBDataType.Status),
                    new QuestColInfo("ChestInjury","ChestInjury",DBDataType.Status),
                    new QuestColInfo("ChestSurgery","ChestSurgery",DBDataType.Status),
                    new QuestColInfo("OthersDisease","OthersDisease",DBDataType.String),
                    new QuestColInfo("TreatmentLungProblem","TreatmentLungProblem",DBDataType.Status),
                    new QuestColInfo("TreatmentLungProblemComment","TreatmentLungProblemComment",DBDataType.String),
                    new QuestColInfo("ExposedMineralDusts","ExposedMineralDusts",DBDataType.Status),
                    new QuestColInfo("CurrentlyExposedKindOfDust","CurrentlyExposedKindOfDust",DBDataType.Status),
                    new QuestColInfo("KindOfDustYearsExposed","KindOfDustYearsExposed",DBDataType.Numeric),
                    new QuestColInfo("ExposedOrganicDust","ExposedOrganicDust",DBDataType.Status),
                    new QuestColInfo("CurrentlyExposedOrganicDust","CurrentlyExposedOrganicDust",DBDataType.Status),
                    new QuestColInfo("KindOfOrganicDustYearsExposed","KindOfOrganicDustYearsExposed",DBDataType.Numeric),
                    new QuestColInfo("ChemicalFumes","ChemicalFumes",DBDataType.Status),
                    new QuestColInfo("CurrentlyExposedChemicalFumes","CurrentlyExposedChemicalFumes",DBDataType.Status),
                    new QuestColInfo("ChemicalFumesYearsExposed","ChemicalFumesYearsExposed",DBDataType.Numeric),
                    new QuestColInfo("DoneWelding","DoneWelding",DBDataType.Status),
                    new QuestColInfo("DoingWelding","DoingWelding",DBDataType.Status),
                    new QuestColInfo("DoneWeldingYears","DoneWeldingYears",DBDataType.Numeric),
                    new QuestColInfo("WorkedInFoundry","WorkedInFoundry",DBDataType.Status),
                    new QuestColInfo("WorkedInFoundryYears","WorkedInFoundryYears",DBDataType.Numeric),
                    new QuestColInfo("CurrentJob","CurrentJob",DBDataType.String),
                    new QuestColInfo("ExposedGasesAtWork","ExposedGasesAtWork",DBDataType.Status),
                    new QuestColInfo("WearRespiratorAtWork","WearRespiratorAtWork",DBDataType.Status),
                    new QuestColInfo("RespiratorProgramAtWork","RespiratorProgramAtWork",DBDataType.Status),
                    new QuestColInfo("ParticipateProgram","ParticipateProgram",DBDataType.Status),
                    new QuestColInfo("ParticipateProgramComment","ParticipateProgramComment",DBDataType.String),
                    new QuestColInfo("SmokedCigarettes","SmokedCigarettes",DBDataType.Status),
                    new QuestColInfo("AgeStartedSmokingCigarettes","AgeStartedSmokingCigarettes",DBDataType.Numeric),
                    new QuestColInfo("CurrentlySmokeCigarettes","CurrentlySmokeCigarettes",DBDataType.Status),
                    new QuestColInfo("AgeQuitSmokingCigarettes","AgeQuitSmokingCigarettes",DBDataType.Numeric),
                    new QuestColInfo("YearsSmoked","YearsSmoked",DBDataType.Numeric),
                    new QuestColInfo("CigarettesPerDay","CigarettesPerDay",DBDataType.Numeric),
                    new QuestColInfo("SmokingCessationProgram","SmokingCessationProgram",DBDataType.Status),
                    new QuestColInfo(@"QuestionnaireId","Id", DBDataType.Numeric, false),
                    new QuestColInfo(@"ParticipantId","ParticipantId", DBDataType.String, false),
                    new QuestColInfo(@"DateAdded","DateCreated", DBDataType.DateTime, false),
                    new QuestColInfo(@"DateLastModified","DateLastModified", DBDataType.DateTime, false),
                    new QuestColInfo(@"DateCompleted","DateCompleted", DBDataType.DateTime, false),
                    new QuestColInfo(@"DateToBeCompleted","DateToBeCompleted", DBDataType.DateTime, false),
                    new QuestColInfo(@"Comments","Comments", DBDataType.String, false)
                };
            }

            // Each map entry is either copied into an object (Select) or turned into SQL text
            // (Insert and Update).
            for (int colInd = 0; colInd < _questColInfos.Length; colInd++)
            {
                QuestColInfo questColInfo = _questColInfos[colInd];
                PropertyInfo propertyInfo;                

                // colValue first holds the object that owns the property. In the write branch it
                // is later replaced by the property's value.
                if (questColInfo.IsSimpleProperty)
                {
                        colValue = questionnaire;
                        propertyInfo = typeQuestionnaire.GetProperty(questColInfo.PropertyName);
                }
                else
                {
                        colValue = questionnaire.IntervQuestionnaire;
                        propertyInfo = typeIntervQuest.GetProperty(questColInfo.PropertyName);                        
                }
                // Every PropertyName must be a public property on its target type, because
                // GetProperty returns null for an unknown name and this line then throws.
                colType = propertyInfo.PropertyType;                

                if (questDBOperationType == QuestionnaireDao.SelInsUpdQuestOperType.Select)
                {
                    // DB NULLs skip conversion and get a default chosen by the property type.
                    if (!dataRow.IsNull(questColInfo.ColNameInDB))
                    {
                        colValueInDB = dataRow[questColInfo.ColNameInDB];

                        if (colType == tYesNo)
                        {
                            colValueInType = HelperDBFunctions.GenerateFromDBStringValue(colValueInDB);
                        }
                        else if (colType == tNullInt) //NULL type
                        {
                            // Nullable ints are parsed from the value's text, so a stored 12
                            // becomes the string "12" and then 12. Non-numeric text throws
                            // FormatException.
                            colValueInType = int.Parse(colValueInDB.ToString());
                        }
                        else if (colType == tNullDate) //NULL type
                        {
                            DateTime dateValue;
                            // Nullable dates also go through their text form and
                            // HelperFunctions.TryParseDate; the parse result flag is not checked.
                            HelperFunctions.TryParseDate(colValueInDB.ToString(), out dateValue);
                            colValueInType = dateValue;
                        }
                        else
                        {
                            // Any other property type, such as string, is converted with
                            // Convert.ChangeType to the reflected type.
                            colValueInType = Convert.ChangeType(colValueInDB, colType);
                        }
                    }
                    else
                    {
                        if (colType == tYesNo)
                        {
                            // A NULL answer becomes NO_ANSWER rather than null for YesNoValue
                            // properties.
                            colValueInType = YesNoValue.NO_ANSWER;
                        }
                        else //NULL type
                        {
                            colValueInType = null;
                        }
                    }

                    // Properties without a setter are skipped on Select.
                    if (propertyInfo.CanWrite)
                    {
                        propertyInfo.SetValue(colValue, colValueInType, null);
                    }
                }
                else // special statements for UPDATE and INSERT
                {
                    bool isValueForced = false;
                    // The id and participant columns are written only on Insert; Update leaves
                    // them as they are in the row.
                    if (questColInfo.ColNameInDB == @"QuestionnaireId" || questColInfo.ColNameInDB == @"ParticipantId")
                    {
                        if (questDBOperationType != SelInsUpdQuestOperType.Insert)
                        {
                            continue;
                        }
                    }
                    else if (questColInfo.ColNameInDB == @"DateAdded" || questColInfo.ColNameInDB == @"DateLastModified")
                    {
                        // DateAdded is written only on Insert. DateLastModified is written on both
                        // Insert and Update, and both take currTime instead of the object's value.
                        if (questColInfo.ColNameInDB == @"DateAdded" && questDBOperationType != SelInsUpdQuestOperType.Insert)
                        {
                            continue;
                        }

                        colValue = currTime;
                        isValueForced = true;
                    }

                    if (!isValueForced)
                    {
                        // Unforced values are read from the owning object picked above.
                        colValue = propertyInfo.GetValue(colValue, null);
                    }                    

                    HelperDBFunctions.ToDBValue(colValue, questColInfo.ColDBDataType);

                    // The first entry (HadAsthma) is never skipped by the continue statements, so
                    // every later column gets a leading comma and the list never starts with one.
                    if (colInd > 0)
                    {
                        sqlStatement.Append(@",");
                    }

                    sqlStatement.Append(questColInfo.ColNameInDB);

                    if (questDBOperationType == SelInsUpdQuestOperType.Insert)
                    {
                        if (colInd > 0)
                        {
                            sqlStatementValues.Append(@",");
                        }
                        // The value is written at the same position as its column name, keeping
                        // the two INSERT lists aligned.
                        sqlStatementValues.Append(HelperDBFunctions.ToDBValue(colValue, questColInfo.ColDBDataType));
                    }
                    else
                    {
                        // Update writes each column as Name=value, for example
                        // HadAsthma=...,DiagnosedByDoctor=....
                        sqlStatement.Append(@"=");
                        sqlStatement.Append(HelperDBFunctions.ToDBValue(colValue, questColInfo.ColDBDataType));
                    }
                }
            }

            if (questDBOperationType == SelInsUpdQuestOperType.Insert || questDBOperationType == SelInsUpdQuestOperType.Update)
            {
                if (questDBOperationType == SelInsUpdQuestOperType.Insert)
                {
                    sqlStatement.Append(")");
                    sqlStatementValues.Append(")");
                    // This joins the two halves into INSERT INTO table(col1,col2,...)
                    // VALUES(v1,v2,...).
                    sqlStatement.Append(sqlStatementValues.ToString());
                }
                else
                {
                    sqlStatement.Append(" WHERE QuestionnaireId=");
                    sqlStatement.Append(questionnaire.IntervQuestionnaire.Id);
                }

                // A failed write returns false before the object's dates or dirty flag are
                // touched.
                if (!HelperDBFunctions.ExecSQLUpdateStatements(spirolaDBConnection, new string[] { sqlStatement.ToString() }))
                {
                    return false;
                }
                // Writes currTime back so the object matches what was just stored. DateCreated is
                // updated only for Insert.
                questionnaire.IntervQuestionnaire.DateLastModified = currTime;
                if (questDBOperationType == SelInsUpdQuestOperType.Insert)
                {
                    questionnaire.IntervQuestionnaire.DateCreated = currTime;
                }
            }

            // Reached after a successful Select, Insert or Update, where the object is taken to be
            // in sync with the row.
            questionnaire.IntervQuestionnaire.IsDirty = false;
            return true;
        }
    }
}

-- The blank administrative database (an SQLite file for the MS Access stand-in, see README): the
-- tables the intervention, questionnaire, worksite and session DAO classes read and write, with the
-- rows a new database starts with. The build makes SPIROLA_Admin.mdb in the program's folder (the
-- default administrative database) and Template Files/SPIROLA_Admin.mdb, whose tables
-- AdminDBTables.FillAdminDBSchema reads when a blank administrative database is generated.
CREATE TABLE DatabaseInfo (
    Id INTEGER NOT NULL,
    DB_TYPE_ID DECIMAL(20,0),
    DB_VERSION_ID DECIMAL(20,0),
    DB_SUBVERSION INTEGER,
    CONSTRAINT DatabaseInfo_PK PRIMARY KEY (Id)
);
INSERT INTO DatabaseInfo VALUES (1, 633832505370726405, -1, -1);
CREATE TABLE Images_Admin (
    Id INTEGER NOT NULL,
    ImageData BLOB,
    CONSTRAINT Images_Admin_PK PRIMARY KEY (Id)
);
CREATE TABLE Participants (
    ParticipantId_Spirola INTEGER NOT NULL,
    ParticipantId_Company CHAR(50) NOT NULL,
    FirstName CHAR(50),
    MiddleName CHAR(50),
    LastName CHAR(50),
    DateOfBirth DATETIME,
    Sex CHAR(10),
    Race CHAR(10),
    CONSTRAINT Participants_PK PRIMARY KEY (ParticipantId_Spirola)
);
CREATE TABLE Worksites (
    WorksiteId DECIMAL(20,0) NOT NULL,
    Name CHAR(100),
    Description TEXT,
    CONSTRAINT Worksites_PK PRIMARY KEY (WorksiteId)
);
CREATE TABLE QuestionnaireSurveys (
    SurveyId DECIMAL(20,0) NOT NULL,
    Name CHAR(250),
    Description TEXT,
    DateCreated DATETIME,
    WorksiteId DECIMAL(20,0),
    CONSTRAINT QuestionnaireSurveys_PK PRIMARY KEY (SurveyId)
);
CREATE TABLE Intervention (
    InterventionId INTEGER NOT NULL,
    ParticipantId INTEGER,
    TagTypeId INTEGER,
    Comments TEXT,
    DatabaseName CHAR(250),
    TableName CHAR(250),
    DateCreated DATETIME,
    DateLastModified DATETIME,
    CONSTRAINT Intervention_PK PRIMARY KEY (InterventionId)
);
CREATE TABLE tblDataTypes (
    Id DECIMAL(20,0) NOT NULL,
    DataType TINYINT,
    DisplayName CHAR(100),
    ControlType TINYINT,
    CONSTRAINT tblDataTypes_PK PRIMARY KEY (Id)
);
CREATE TABLE tblListItems (
    Id DECIMAL(20,0) NOT NULL,
    ListItemTypeId DECIMAL(20,0),
    ListItemDisplayName CHAR(100),
    OrderInList TINYINT,
    CONSTRAINT tblListItems_PK PRIMARY KEY (Id)
);
CREATE TABLE tblIntervPlanPreferences (
    Id INTEGER NOT NULL,
    DefaultIntervPlanSchemaId DECIMAL(20,0),
    CONSTRAINT tblIntervPlanPreferences_PK PRIMARY KEY (Id)
);
INSERT INTO tblIntervPlanPreferences VALUES (1, -1);
CREATE TABLE tblIntervPlanSchema (
    Id DECIMAL(20,0) NOT NULL,
    Name CHAR(250),
    Description TEXT,
    DateCreated DATETIME,
    DateLastModified DATETIME,
    CONSTRAINT tblIntervPlanSchema_PK PRIMARY KEY (Id)
);
CREATE TABLE tblIntervPlanCategory1_Schema (
    Id DECIMAL(20,0) NOT NULL,
    Title CHAR(250),
    OrderInList INTEGER,
    HasAdherenceToPlan BIT,
    HasPlanWasSuccessful BIT,
    ValueDataTypeId DECIMAL(20,0),
    ValueRequired BIT,
    HideSubcategoriesIfNo BIT,
    CONSTRAINT tblIntervPlanCategory1_Schema_PK PRIMARY KEY (Id)
);
-- The plan's top-level sections, shared by every plan template (the template designer adds the
-- categories under them); the referrals and interventions the intervention print-out has columns for.
INSERT INTO tblIntervPlanCategory1_Schema (Id, Title, OrderInList, HasAdherenceToPlan, HasPlanWasSuccessful, ValueRequired) VALUES (1, 'Smoking referral', 0, 0, 0, 0);
INSERT INTO tblIntervPlanCategory1_Schema (Id, Title, OrderInList, HasAdherenceToPlan, HasPlanWasSuccessful, ValueRequired) VALUES (2, 'Weight loss referral', 1, 0, 0, 0);
INSERT INTO tblIntervPlanCategory1_Schema (Id, Title, OrderInList, HasAdherenceToPlan, HasPlanWasSuccessful, ValueRequired) VALUES (3, 'Disease management', 2, 0, 0, 0);
INSERT INTO tblIntervPlanCategory1_Schema (Id, Title, OrderInList, HasAdherenceToPlan, HasPlanWasSuccessful, ValueRequired) VALUES (4, 'Clinical intervention', 3, 0, 0, 0);
CREATE TABLE tblIntervPlanCategory2_Schema (
    Id DECIMAL(20,0) NOT NULL,
    Title CHAR(250),
    OrderInList INTEGER,
    HasAdherenceToPlan BIT,
    HasPlanWasSuccessful BIT,
    ValueDataTypeId DECIMAL(20,0),
    ValueRequired BIT,
    HideSubcategoriesIfNo BIT,
    PlanSchemaId DECIMAL(20,0),
    RootCategoryId DECIMAL(20,0),
    CategoryLevel TINYINT,
    ParentCategoryId DECIMAL(20,0),
    OffsetYFromCategoryAbove SMALLINT,
    CONSTRAINT tblIntervPlanCategory2_Schema_PK PRIMARY KEY (Id)
);
CREATE TABLE tblIntervPlan (
    Id DECIMAL(20,0) NOT NULL,
    InterventionId DECIMAL(20,0),
    InterventionPlanSchemaId DECIMAL(20,0),
    Comments TEXT,
    DateCreated DATETIME,
    DateLastModified DATETIME,
    DateCompleted DATETIME,
    CONSTRAINT tblIntervPlan_PK PRIMARY KEY (Id)
);
-- The plans as the plans/questionnaires list, the risk list and Export Intervention Data read them: each plan with its participant (through its Intervention row).
CREATE VIEW IntervPlan AS SELECT tblIntervPlan.Id AS Id, tblIntervPlan.InterventionId AS InterventionId, Intervention.ParticipantId AS ParticipantId,
    tblIntervPlan.DateCreated AS DateCreated, tblIntervPlan.DateLastModified AS DateLastModified, tblIntervPlan.DateCompleted AS DateCompleted,
    NULL AS DateToBeCompleted, tblIntervPlan.Comments AS Comments, NULL AS DateCompleted_Safety, NULL AS DateCompleted_Lifestyle
    FROM tblIntervPlan INNER JOIN Intervention ON tblIntervPlan.InterventionId = Intervention.InterventionId;
CREATE TABLE tblIntervPlanCategory1 (
    Id DECIMAL(20,0) NOT NULL,
    InterventionPlanId DECIMAL(20,0),
    CategorySchemaId DECIMAL(20,0),
    DateLastModified DATETIME,
    DateCompleted DATETIME,
    SelectedSubcategorySchemaId DECIMAL(20,0),
    AdherenceToPlanItemId DECIMAL(20,0),
    PlanWasSuccessfulItemId DECIMAL(20,0),
    ListItemId DECIMAL(20,0),
    TextValueSingleLine CHAR(250),
    TextValueMultiLine TEXT,
    Comment TEXT,
    CONSTRAINT tblIntervPlanCategory1_PK PRIMARY KEY (Id)
);
CREATE TABLE tblIntervPlanCategory2 (
    Id DECIMAL(20,0) NOT NULL,
    InterventionPlanId DECIMAL(20,0),
    CategorySchemaId DECIMAL(20,0),
    DateLastModified DATETIME,
    DateCompleted DATETIME,
    SelectedSubcategorySchemaId DECIMAL(20,0),
    AdherenceToPlanItemId DECIMAL(20,0),
    PlanWasSuccessfulItemId DECIMAL(20,0),
    ListItemId DECIMAL(20,0),
    TextValueSingleLine CHAR(250),
    TextValueMultiLine TEXT,
    Comment TEXT,
    CONSTRAINT tblIntervPlanCategory2_PK PRIMARY KEY (Id)
);
-- A plan's categories and their values as Export Intervention Data reads them.
CREATE VIEW IntervPlanCategory1 AS SELECT Id, InterventionPlanId, CategorySchemaId, ListItemId, SelectedSubcategorySchemaId, AdherenceToPlanItemId, PlanWasSuccessfulItemId FROM tblIntervPlanCategory1;
CREATE VIEW IntervPlanCategory2 AS SELECT Id, InterventionPlanId, CategorySchemaId, ListItemId FROM tblIntervPlanCategory2;
CREATE VIEW IntervPlanCatValue_Numeric AS SELECT Id AS CategoryId, NULL AS NumericValue FROM tblIntervPlanCategory2 WHERE 1=0;
CREATE VIEW IntervPlanCatValue_Text AS SELECT Id AS CategoryId, TextValueSingleLine AS TextValue FROM tblIntervPlanCategory2 WHERE TextValueSingleLine IS NOT NULL
    UNION ALL SELECT Id AS CategoryId, TextValueMultiLine AS TextValue FROM tblIntervPlanCategory2 WHERE TextValueMultiLine IS NOT NULL;
CREATE VIEW IntervPlanCatValue_SubcatId AS SELECT Id AS CategoryId, SelectedSubcategorySchemaId FROM tblIntervPlanCategory2;
CREATE VIEW IntervPlanCatValue_AdherenceLevel AS SELECT Id AS CategoryId, AdherenceToPlanItemId FROM tblIntervPlanCategory2;
CREATE VIEW IntervPlanCatValue_SucessStatus AS SELECT Id AS CategoryId, PlanWasSuccessfulItemId FROM tblIntervPlanCategory2;
CREATE TABLE tblQuestionnaire (
    QuestionnaireId INTEGER NOT NULL,
    InterventionId INTEGER,
    HadAsthma TINYINT, DiagnosedByDoctor TINYINT, StillHaveAsthma TINYINT, PrescribedAasthmaMedication TINYINT,
    UseAsthmaInhaler TINYINT, HaveCough TINYINT, HaveCoughMostDays TINYINT, HaveCoughYears INTEGER,
    BroughtUpPhlegm TINYINT, BroughtUpPhlegmInMorning TINYINT, BroughtUpPhlegmMostDays TINYINT, BroughtUpPhlegmYears INTEGER,
    ShortnessOfBreath TINYINT, WalkSlow TINYINT, StopForBreath TINYINT, ChestWheezing TINYINT, PersistentWheezing TINYINT,
    ExposureAtWork TINYINT, ExposureAtWorkComment TEXT, LungProblem TINYINT, Asbestosis TINYINT, Pneumonia TINYINT,
    Tuberculosis TINYINT, Silicosis TINYINT, Pneumoconiosis TINYINT, LungCancer TINYINT, ChronicObstructivePulmonary TINYINT,
    ChestInjury TINYINT, ChestSurgery TINYINT, OthersDisease TEXT, TreatmentLungProblem TINYINT, TreatmentLungProblemComment TEXT,
    ExposedMineralDusts TINYINT, CurrentlyExposedKindOfDust TINYINT, KindOfDustYearsExposed INTEGER,
    ExposedOrganicDust TINYINT, CurrentlyExposedOrganicDust TINYINT, KindOfOrganicDustYearsExposed INTEGER,
    ChemicalFumes TINYINT, CurrentlyExposedChemicalFumes TINYINT, ChemicalFumesYearsExposed INTEGER,
    DoneWelding TINYINT, DoingWelding TINYINT, DoneWeldingYears INTEGER, WorkedInFoundry TINYINT, WorkedInFoundryYears INTEGER,
    CurrentJob TEXT, ExposedGasesAtWork TINYINT, WearRespiratorAtWork TINYINT, RespiratorProgramAtWork TINYINT,
    ParticipateProgram TINYINT, ParticipateProgramComment TEXT, SmokedCigarettes TINYINT, AgeStartedSmokingCigarettes INTEGER,
    CurrentlySmokeCigarettes TINYINT, AgeQuitSmokingCigarettes INTEGER, YearsSmoked INTEGER, CigarettesPerDay INTEGER,
    SmokingCessationProgram TINYINT, Comments TEXT, DateAdded DATETIME, DateLastModified DATETIME,
    CONSTRAINT tblQuestionnaire_PK PRIMARY KEY (QuestionnaireId)
);
-- The questionnaire schema every new questionnaire of the lists is linked to (IntervPlansQuestListDAO takes the lowest Id).
CREATE TABLE QuestSchema (
    Id DECIMAL(20,0) NOT NULL,
    Name CHAR(250),
    CONSTRAINT QuestSchema_PK PRIMARY KEY (Id)
);
INSERT INTO QuestSchema (Id, Name) VALUES (1, 'Questionnaire');
CREATE TABLE Quest (
    QuestId DECIMAL(20,0) NOT NULL,
    QuestSchemaId DECIMAL(20,0),
    ParticipantId INTEGER,
    DateCreated DATETIME,
    DateLastModified DATETIME,
    DateToBeCompleted DATETIME,
    DateCompleted DATETIME,
    SurveyId DECIMAL(20,0),
    CONSTRAINT Quest_PK PRIMARY KEY (QuestId)
);
-- A questionnaire's answers (one row a category, its value in one of the value tables), as loading
-- completed questionnaires writes them and Export Questionnaire Data reads them.
CREATE TABLE QuestCategory (
    Id DECIMAL(20,0) NOT NULL,
    QuestId DECIMAL(20,0),
    CategorySchemaId DECIMAL(20,0),
    ListItemId DECIMAL(20,0),
    CONSTRAINT QuestCategory_PK PRIMARY KEY (Id)
);
CREATE TABLE QuestCatValue_Numeric (
    CategoryId DECIMAL(20,0) NOT NULL,
    NumericValue DOUBLE,
    CONSTRAINT QuestCatValue_Numeric_PK PRIMARY KEY (CategoryId)
);
CREATE TABLE QuestCatValue_Text (
    CategoryId DECIMAL(20,0) NOT NULL,
    TextValue TEXT,
    CONSTRAINT QuestCatValue_Text_PK PRIMARY KEY (CategoryId)
);
CREATE TABLE QuestCatValue_SubcatId (
    CategoryId DECIMAL(20,0) NOT NULL,
    SelectedSubcategorySchemaId DECIMAL(20,0),
    CONSTRAINT QuestCatValue_SubcatId_PK PRIMARY KEY (CategoryId)
);
CREATE TABLE IntervPlanQuestSession (
    SessionId DECIMAL(20,0) NOT NULL,
    SessionRequestsType INTEGER,
    Description TEXT,
    WorksiteId DECIMAL(20,0),
    IntervPlanQuestDateRangeStart DATETIME,
    IntervPlanQuestDateRangeEnd DATETIME,
    DateCreated DATETIME,
    Status INTEGER,
    CONSTRAINT IntervPlanQuestSession_PK PRIMARY KEY (SessionId)
);

/*
 * Holds one set of answers about asthma, cough, phlegm, breathing, lung conditions, dust and fume
 * exposure, welding, foundry work, the current job and smoking, keyed by QuestionnaireId and tied
 * to an intervention through InterventionId. Each answer sits in a private field behind a
 * property. Only two properties check their input: the smoking start and quit ages accept values
 * from 1 to 99 and ignore anything else. Year counts and ages are nullable ints, so a question can
 * stay unanswered. Free-text fields start as empty strings, except CurrentJob, which starts as
 * null.
 */
using System;
using System.Drawing.Printing;
using CYLADOR.Library;
using System.Windows.Forms;

namespace CYLADOR.Intervention.Questionnaires
{
    /// <summary>
    /// Nothing here links a yes/no answer to its follow-up fields, so HaveCoughYears can hold a
    /// number whatever HaveCough holds, and the same goes for every other group.
    /// </summary>
    public class Questionnaire
    {
        /// <summary>
        /// The constructor sets nothing, so both ids stay 0 until a caller assigns them.
        /// </summary>
        private int _questionnaireId;
        private int _interventionId;
        private YesNoValue _hadAsthma;
        private YesNoValue _diagnosedByDoctor;
        private YesNoValue _stillHaveAsthma;
        private YesNoValue _prescribedAasthmaMedication;
        private YesNoValue _useAsthmaInhaler;
        private YesNoValue _haveCough;
        private YesNoValue _haveCoughMostDays;
        /// <summary>
        /// Year counts are nullable so an unanswered count stays null rather than 0; unlike the two
        /// age fields, no range is applied to them.
        /// </summary>
        private int? _haveCoughYears;
        private YesNoValue _broughtUpPhlegm;
        private YesNoValue _broughtUpPhlegmInMorning;
        private YesNoValue _broughtUpPhlegmMostDays;
        private int? _broughtUpPhlegmYears;
        private YesNoValue _shortnessOfBreath;
        private YesNoValue _walkSlow;
        private YesNoValue _stopForBreath;
        private YesNoValue _chestWheezing;
        private YesNoValue _persistentWheezing;
        private YesNoValue _exposureAtWork;
        /// <summary>
        /// Comment fields start as string.Empty so a fresh instance returns "" rather than null.
        /// </summary>
        private string _exposureAtWorkComment = string.Empty;
        private YesNoValue _lungProblem;
        private YesNoValue _asbestosis;
        private YesNoValue _pneumonia;
        private YesNoValue _chronicObstructivePulmonary;
        private YesNoValue _tuberculosis;
        private YesNoValue _silicosis;
        private YesNoValue _pneumoconiosis;
        private YesNoValue _lungCancer;
        private YesNoValue _chestInjury;
        private YesNoValue _chestSurgery;
        private string _othersDisease = string.Empty;
        private YesNoValue _treatmentLungProblem;
        private string _treatmentLungProblemComment = string.Empty;
        private YesNoValue _exposedMineralDusts;
        private YesNoValue _currentlyExposedKindOfDust;
        private int? _kindOfDustYearsExposed;
        private YesNoValue _exposedOrganicDust;
        private YesNoValue _currentlyExposedOrganicDust;
        private int? _kindOfOrganicDustYearsExposed;
        private YesNoValue _chemicalFumes;
        private YesNoValue _currentlyExposedChemicalFumes;
        private int? _chemicalFumesYearsExposed;
        private YesNoValue _doneWelding;
        private YesNoValue _doingWelding;
        private int? _doneWeldingYears;
        private YesNoValue _workedInFoundry;
        private int? _workedInFoundryYears;
        /// <summary>
        /// Has no initializer, so a new instance reports CurrentJob as null, unlike the other text
        /// fields.
        /// </summary>
        private string _currentJob;
        private YesNoValue _exposedGasesAtWork;
        private YesNoValue _wearRespiratorAtWork;
        private YesNoValue _respiratorProgramAtWork;
        private YesNoValue _participateProgram;
        private string _participateProgramComment = string.Empty;
        private YesNoValue _smokedCigarettes;
        /// <summary>
        /// Backing fields for the two guarded ages; they stay null until a value from 1 to 99 is
        /// assigned through the property.
        /// </summary>
        private int? _ageStartedSmokingCigarettes;
        private YesNoValue _currentlySmokeCigarettes;
        private int? _ageQuitSmokingCigarettes;
        private int? _yearsSmoked;
        private int? _cigarettesPerDay;
        private YesNoValue _smokingCessationProgram;
        private string _comments = string.Empty;
        /// <summary>
        /// Hold DateTime.MinValue until a caller sets them; no property here stamps them when an
        /// answer changes.
        /// </summary>
        private DateTime _dateAdded;
        private DateTime _dateLastModified;

        /// <summary>
        /// Leaves every field at its initializer or type default; callers fill in the answers
        /// through the properties.
        /// </summary>
        public Questionnaire()
        {

        }

        public int QuestionnaireId { get { return _questionnaireId; } set { _questionnaireId = value; } }
        public int InterventionId { get { return _interventionId; } set { _interventionId = value; } }

        /// <summary>
        /// Each accessor in the groups below passes the value straight to its field and back, so
        /// any YesNoValue is stored and returned exactly as given.
        /// </summary>
        public YesNoValue HadAsthma { get { return _hadAsthma; } set { _hadAsthma = value; } }
        public YesNoValue DiagnosedByDoctor { get { return _diagnosedByDoctor; } set { _diagnosedByDoctor = value; } }
        public YesNoValue StillHaveAsthma { get { return _stillHaveAsthma; } set { _stillHaveAsthma = value; } }
        public YesNoValue PrescribedAasthmaMedication { get { return _prescribedAasthmaMedication; } set { _prescribedAasthmaMedication = value; } }
        public YesNoValue UseAsthmaInhaler { get { return _useAsthmaInhaler; } set { _useAsthmaInhaler = value; } }

        public YesNoValue HaveCough { get { return _haveCough; } set { _haveCough = value; } }
        public YesNoValue HaveCoughMostDays { get { return _haveCoughMostDays; } set { _haveCoughMostDays = value; } }
        /// <summary>
        /// Zero, negative and null counts are all stored unchanged.
        /// </summary>
        public int? HaveCoughYears { get { return _haveCoughYears; } set { _haveCoughYears = value; } }

        public YesNoValue BroughtUpPhlegm { get { return _broughtUpPhlegm; } set { _broughtUpPhlegm = value; } }
        public YesNoValue BroughtUpPhlegmInMorning { get { return _broughtUpPhlegmInMorning; } set { _broughtUpPhlegmInMorning = value; } }
        public YesNoValue BroughtUpPhlegmMostDays { get { return _broughtUpPhlegmMostDays; } set { _broughtUpPhlegmMostDays = value; } }
        public int? BroughtUpPhlegmYears { get { return _broughtUpPhlegmYears; } set { _broughtUpPhlegmYears = value; } }

        public YesNoValue ShortnessOfBreath { get { return _shortnessOfBreath; } set { _shortnessOfBreath = value; } }
        public YesNoValue WalkSlow { get { return _walkSlow; } set { _walkSlow = value; } }
        public YesNoValue StopForBreath { get { return _stopForBreath; } set { _stopForBreath = value; } }
        public YesNoValue ChestWheezing { get { return _chestWheezing; } set { _chestWheezing = value; } }
        public YesNoValue PersistentWheezing { get { return _persistentWheezing; } set { _persistentWheezing = value; } }

        /// <summary>
        /// Assigning null here or to any other comment property stores null and replaces the
        /// empty-string default.
        /// </summary>
        public YesNoValue ExposureAtWork { get { return _exposureAtWork; } set { _exposureAtWork = value; } }
        public string ExposureAtWorkComment { get { return _exposureAtWorkComment; } set { _exposureAtWorkComment = value; } }

        public YesNoValue LungProblem { get { return _lungProblem; } set { _lungProblem = value; } }
        public YesNoValue Asbestosis { get { return _asbestosis; } set { _asbestosis = value; } }
        public YesNoValue Pneumonia { get { return _pneumonia; } set { _pneumonia = value; } }
        public YesNoValue ChronicObstructivePulmonary { get { return _chronicObstructivePulmonary; } set { _chronicObstructivePulmonary = value; } }
        public YesNoValue Tuberculosis { get { return _tuberculosis; } set { _tuberculosis = value; } }
        public YesNoValue Silicosis { get { return _silicosis; } set { _silicosis = value; } }
        public YesNoValue Pneumoconiosis { get { return _pneumoconiosis; } set { _pneumoconiosis = value; } }
        public YesNoValue LungCancer { get { return _lungCancer; } set { _lungCancer = value; } }
        public YesNoValue ChestInjury { get { return _chestInjury; } set { _chestInjury = value; } }
        public YesNoValue ChestSurgery { get { return _chestSurgery; } set { _chestSurgery = value; } }
        /// <summary>
        /// Free text stored as given, alongside the yes/no condition answers above.
        /// </summary>
        public string OthersDisease { get { return _othersDisease; } set { _othersDisease = value; } }
        public YesNoValue TreatmentLungProblem { get { return _treatmentLungProblem; } set { _treatmentLungProblem = value; } }
        public string TreatmentLungProblemComment { get { return _treatmentLungProblemComment; } set { _treatmentLungProblemComment = value; } }

        /// <summary>
        /// The dust, fume, welding and foundry groups follow one pattern: a past-exposure answer, a
        /// current-exposure answer, and a nullable year count; the foundry group has no
        /// current-exposure answer.
        /// </summary>
        public YesNoValue ExposedMineralDusts { get { return _exposedMineralDusts; } set { _exposedMineralDusts = value; } }
        public YesNoValue CurrentlyExposedKindOfDust { get { return _currentlyExposedKindOfDust; } set { _currentlyExposedKindOfDust = value; } }
        public int? KindOfDustYearsExposed { get { return _kindOfDustYearsExposed; } set { _kindOfDustYearsExposed = value; } }

        public YesNoValue ExposedOrganicDust { get { return _exposedOrganicDust; } set { _exposedOrganicDust = value; } }
        public YesNoValue CurrentlyExposedOrganicDust { get { return _currentlyExposedOrganicDust; } set { _currentlyExposedOrganicDust = value; } }
        public int? KindOfOrganicDustYearsExposed { get { return _kindOfOrganicDustYearsExposed; } set { _kindOfOrganicDustYearsExposed = value; } }

        public YesNoValue ChemicalFumes { get { return _chemicalFumes; } set { _chemicalFumes = value; } }
        public YesNoValue CurrentlyExposedChemicalFumes { get { return _currentlyExposedChemicalFumes; } set { _currentlyExposedChemicalFumes = value; } }
        public int? ChemicalFumesYearsExposed { get { return _chemicalFumesYearsExposed; } set { _chemicalFumesYearsExposed = value; } }

        public YesNoValue DoneWelding { get { return _doneWelding; } set { _doneWelding = value; } }
        public YesNoValue DoingWelding { get { return _doingWelding; } set { _doingWelding = value; } }
        public int? DoneWeldingYears { get { return _doneWeldingYears; } set { _doneWeldingYears = value; } }

        public YesNoValue WorkedInFoundry { get { return _workedInFoundry; } set { _workedInFoundry = value; } }
        public int? WorkedInFoundryYears { get { return _workedInFoundryYears; } set { _workedInFoundryYears = value; } }

        public string CurrentJob { get { return _currentJob; } set { _currentJob = value; } }
        public YesNoValue ExposedGasesAtWork { get { return _exposedGasesAtWork; } set { _exposedGasesAtWork = value; } }
        public YesNoValue WearRespiratorAtWork { get { return _wearRespiratorAtWork; } set { _wearRespiratorAtWork = value; } }
        public YesNoValue RespiratorProgramAtWork { get { return _respiratorProgramAtWork; } set { _respiratorProgramAtWork = value; } }
        public YesNoValue ParticipateProgram { get { return _participateProgram; } set { _participateProgram = value; } }
        public string ParticipateProgramComment { get { return _participateProgramComment; } set { _participateProgramComment = value; } }

        public YesNoValue SmokedCigarettes { get { return _smokedCigarettes; } set { _smokedCigarettes = value; } }
        /// <summary>
        /// Values outside 1 to 99 are dropped silently and the earlier value stays; setting 15
        /// stores 15, while 0, 100 or -3 leave the old value in place.
        /// </summary>
        public int? AgeStartedSmokingCigarettes
        {
            get { return _ageStartedSmokingCigarettes; }
            set
            {
                // With a null value the lifted comparison is false, so null is ignored too, and an
                // age that has been set cannot be cleared through this property.
                if (value > 0 && value < 100)
                    _ageStartedSmokingCigarettes = value;
            }
        }
        public YesNoValue CurrentlySmokeCigarettes { get { return _currentlySmokeCigarettes; } set { _currentlySmokeCigarettes = value; } }
        /// <summary>
        /// Uses the same 1-to-99 rule as AgeStartedSmokingCigarettes; the quit age is not checked
        /// against the start age, so a quit age of 20 is stored even when the start age is 30.
        /// </summary>
        public int? AgeQuitSmokingCigarettes
        {
            get { return _ageQuitSmokingCigarettes; }
            set
            {
                if (value > 0 && value < 100)
                    _ageQuitSmokingCigarettes = value;
            }
        }
        /// <summary>
        /// YearsSmoked and CigarettesPerDay are stored unchecked and are not derived from the ages;
        /// a start age of 20 and a quit age of 30 leave YearsSmoked as it was rather than setting
        /// it to 10.
        /// </summary>
        public int? YearsSmoked { get { return _yearsSmoked; } set { _yearsSmoked = value; } }
        public int? CigarettesPerDay { get { return _cigarettesPerDay; } set { _cigarettesPerDay = value; } }
        public YesNoValue SmokingCessationProgram { get { return _smokingCessationProgram; } set { _smokingCessationProgram = value; } }

        /// <summary>
        /// DateAdded and DateLastModified below are changed only by whoever assigns them.
        /// </summary>
        public string Comments { get { return _comments; } set { _comments = value; } }
        public DateTime DateAdded { get { return _dateAdded; } set { _dateAdded = value; } }
        public DateTime DateLastModified { get { return _dateLastModified; } set { _dateLastModified = value; } }
    }
}

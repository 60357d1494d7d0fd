/*
 * Holds one respondent's answers to a fixed respiratory and workplace-exposure questionnaire in
 * memory, alongside the IntervQuestionnaire passed to the constructor. Each answer starts as "not
 * given": yes/no answers at YesNoValue.Unset, counts and ages as null, comment texts as empty
 * strings, and the current job as null. Every property is a plain pass-through to its field, with
 * no validation and no link between related answers. The class reads and writes nothing outside
 * its own fields, so callers fill it through the setters and read it back through the getters.
 */
using System;
using Base_Lib.DB;
using SPIROLA_Lib.Intervention.BOL.Questionnaires;

namespace CYLADOR.RemovedClasses.QuestFixedSchema.BOL
{
	/// <summary>
	/// Apart from the constructor argument, an instance has no required setup. Any answer may be
	/// set or read in any order, and an answer never set keeps its initial value.
	/// </summary>
	public class Questionnaire
	{
		#region " Data Members "

		/// <summary>
		/// Protected, so a derived class could replace this reference. The public property only
		/// reads it, and in this class only the constructor assigns it.
		/// </summary>
		protected IntervQuestionnaire _intervQuestionnaire;

		/// <summary>
		/// The explicit Unset initializers let an unanswered question stay distinct from one
		/// answered No, without relying on the enum's default value.
		/// </summary>
		private YesNoValue _hadAsthma = YesNoValue.Unset;
		private YesNoValue _diagnosedByDoctor = YesNoValue.Unset;
		private YesNoValue _stillHaveAsthma = YesNoValue.Unset;
		private YesNoValue _prescribedAasthmaMedication = YesNoValue.Unset;
		private YesNoValue _useAsthmaInhaler = YesNoValue.Unset;

		private YesNoValue _haveCough = YesNoValue.Unset;
		private YesNoValue _haveCoughMostDays = YesNoValue.Unset;
		/// <summary>
		/// This field has no initializer, so it still starts as null, the same as the fields below
		/// set to null explicitly. Null means no figure was given, which is not the same as 0
		/// years.
		/// </summary>
		private Int32? _haveCoughYears;

		private YesNoValue _broughtUpPhlegm = YesNoValue.Unset;
		private YesNoValue _broughtUpPhlegmInMorning = YesNoValue.Unset;
		private YesNoValue _broughtUpPhlegmMostDays = YesNoValue.Unset;
		private Int32? _broughtUpPhlegmYears;

		private YesNoValue _shortnessOfBreath = YesNoValue.Unset;
		private YesNoValue _walkSlow = YesNoValue.Unset;
		private YesNoValue _stopForBreath = YesNoValue.Unset;

		private YesNoValue _chestWheezing = YesNoValue.Unset;
		private YesNoValue _persistentWheezing = YesNoValue.Unset;

		private YesNoValue _exposureAtWork = YesNoValue.Unset;
		/// <summary>
		/// The comment strings start as "" so that reading them before they are set gives an empty
		/// text rather than null. Their setters can still store null.
		/// </summary>
		private string _exposureAtWorkComment = string.Empty;
		private YesNoValue _lungProblem = YesNoValue.Unset;
		private YesNoValue _asbestosis = YesNoValue.Unset;
		private YesNoValue _pneumonia = YesNoValue.Unset;
		private YesNoValue _chronicObstructivePulmonary = YesNoValue.Unset;
		private YesNoValue _tuberculosis = YesNoValue.Unset;
		private YesNoValue _silicosis = YesNoValue.Unset;
		private YesNoValue _pneumoconiosis = YesNoValue.Unset;
		private YesNoValue _lungCancer = YesNoValue.Unset;
		private YesNoValue _chestInjury = YesNoValue.Unset;
		private YesNoValue _chestSurgery = YesNoValue.Unset;
		/// <summary>
		/// Free text rather than a YesNoValue. It holds whatever the caller stores, starting from
		/// "".
		/// </summary>
		private string _othersDisease = string.Empty;
		private YesNoValue _treatmentLungProblem = YesNoValue.Unset;
		private string _treatmentLungProblemComment = string.Empty;
		
		private YesNoValue _exposedMineralDusts = YesNoValue.Unset;
		private YesNoValue _currentlyExposedKindOfDust = YesNoValue.Unset;
		/// <summary>
		/// The "= null" here matches the default for Int32?, so it changes nothing compared with
		/// _haveCoughYears.
		/// </summary>
		private Int32? _kindOfDustYearsExposed = null;

		private YesNoValue _exposedOrganicDust = YesNoValue.Unset;
		private YesNoValue _currentlyExposedOrganicDust = YesNoValue.Unset;
		private Int32? _kindOfOrganicDustYearsExposed=null;

		private YesNoValue _chemicalFumes = YesNoValue.Unset;
		private YesNoValue _currentlyExposedChemicalFumes = YesNoValue.Unset;
		private Int32? _chemicalFumesYearsExposed = null;

		private YesNoValue _doneWelding = YesNoValue.Unset;
		private YesNoValue _doingWelding = YesNoValue.Unset;
		private Int32? _doneWeldingYears = null;

		private YesNoValue _workedInFoundry = YesNoValue.Unset;
		private Int32? _workedInFoundryYears = null;

		/// <summary>
		/// This is the only string field that starts as null rather than "". Code that reads
		/// CurrentJob before it is set must handle null.
		/// </summary>
		private string _currentJob = null;

		private YesNoValue _exposedGasesAtWork = YesNoValue.Unset;
		private YesNoValue _wearRespiratorAtWork = YesNoValue.Unset;
		private YesNoValue _respiratorProgramAtWork = YesNoValue.Unset;
		private YesNoValue _participateProgram = YesNoValue.Unset;
		private string _participateProgramComment = string.Empty;
		
		private YesNoValue _smokedCigarettes = YesNoValue.Unset;
		/// <summary>
		/// None of the smoking figures is derived from another. For example, with a start age of 18
		/// and a quit age of 40 stored, YearsSmoked stays null unless a caller sets it.
		/// </summary>
		private Int32? _ageStartedSmokingCigarettes = null;
		private YesNoValue _currentlySmokeCigarettes = YesNoValue.Unset;
		private Int32? _ageQuitSmokingCigarettes = null;
		private Int32? _yearsSmoked = null;
		private Int32? _cigarettesPerDay = null;
		private YesNoValue _smokingCessationProgram = YesNoValue.Unset;

		#endregion

		#region " Constructor "

		/// <summary>
		/// The constructor only stores the reference, without checking for null. A null argument is
		/// kept and later returned by IntervQuestionnaire. All answer fields keep their initial
		/// values.
		/// </summary>
		public Questionnaire(IntervQuestionnaire intervQuestionnaire)
		{
			_intervQuestionnaire = intervQuestionnaire;
		}
		
		#endregion
		#region " Properties "

		/// <summary>
		/// Read-only from outside, so the linked IntervQuestionnaire stays the one given at
		/// construction unless a derived class reassigns the field.
		/// </summary>
		public IntervQuestionnaire IntervQuestionnaire
		{
			get { return _intervQuestionnaire; }
		}
		/// <summary>
		/// Like every answer property, the setter stores the value unchanged and the getter returns
		/// it as stored.
		/// </summary>
		public YesNoValue HadAsthma
		{
			get { return _hadAsthma; }
			set { _hadAsthma = value; }
		}

		/// <summary>
		/// Nothing ties this property to HadAsthma. Setting HadAsthma to No leaves
		/// DiagnosedByDoctor, StillHaveAsthma and the other asthma answers as they were.
		/// </summary>
		public YesNoValue DiagnosedByDoctor
		{
			get { return _diagnosedByDoctor; }
			set { _diagnosedByDoctor = value; }
		}

		public YesNoValue StillHaveAsthma
		{
			get { return _stillHaveAsthma; }
			set { _stillHaveAsthma = value; }
		}

		public YesNoValue PrescribedAasthmaMedication
		{
			get { return _prescribedAasthmaMedication; }
			set { _prescribedAasthmaMedication = value; }
		}

		public YesNoValue UseAsthmaInhaler
		{
			get { return _useAsthmaInhaler; }
			set { _useAsthmaInhaler = value; }
		}

		public YesNoValue HaveCough
		{
			get { return _haveCough; }
			set { _haveCough = value; }
		}

		/// <summary>
		/// Independent of HaveCough. Setting HaveCough to No does not reset this answer or
		/// HaveCoughYears.
		/// </summary>
		public YesNoValue HaveCoughMostDays
		{
			get { return _haveCoughMostDays; }
			set { _haveCoughMostDays = value; }
		}

		/// <summary>
		/// Any Int32 is accepted, including 0 or a negative number. Null stands for "not answered".
		/// </summary>
		public Int32? HaveCoughYears
		{
			get { return _haveCoughYears; }
			set { _haveCoughYears = value; }
		}

		public YesNoValue BroughtUpPhlegm
		{
			get { return _broughtUpPhlegm; }
			set { _broughtUpPhlegm = value; }
		}

		public YesNoValue BroughtUpPhlegmInMorning
		{
			get { return _broughtUpPhlegmInMorning; }
			set { _broughtUpPhlegmInMorning = value; }
		}

		public YesNoValue BroughtUpPhlegmMostDays
		{
			get { return _broughtUpPhlegmMostDays; }
			set { _broughtUpPhlegmMostDays = value; }
		}

		/// <summary>
		/// The same rules as HaveCoughYears apply: nullable, no range check, and not cleared when
		/// BroughtUpPhlegm changes.
		/// </summary>
		public Int32? BroughtUpPhlegmYears
		{
			get { return _broughtUpPhlegmYears; }
			set { _broughtUpPhlegmYears = value; }
		}

		public YesNoValue ShortnessOfBreath
		{
			get { return _shortnessOfBreath; }
			set { _shortnessOfBreath = value; }
		}

		public YesNoValue WalkSlow
		{
			get { return _walkSlow; }
			set { _walkSlow = value; }
		}
					
		public YesNoValue StopForBreath
		{
			get { return _stopForBreath; }
			set { _stopForBreath = value; }
		}

		public YesNoValue ChestWheezing
		{
			get { return _chestWheezing; }
			set { _chestWheezing = value; }
		}

		public YesNoValue PersistentWheezing
		{
			get { return _persistentWheezing; }
			set { _persistentWheezing = value; }
		}

		/// <summary>
		/// The yes/no answer and its comment are stored separately. A comment stays in place even
		/// if ExposureAtWork is later set to No or Unset.
		/// </summary>
		public YesNoValue ExposureAtWork
		{
			get { return _exposureAtWork; }
			set { _exposureAtWork = value; }
		}

		public string ExposureAtWorkComment
		{
			get { return _exposureAtWorkComment; }
			set { _exposureAtWorkComment = value; }
		}

		/// <summary>
		/// LungProblem and each disease flag below are independent. Marking one disease Yes does
		/// not set LungProblem, and setting LungProblem to No does not clear the disease flags.
		/// </summary>
		public YesNoValue LungProblem
		{
			get { return _lungProblem; }
			set { _lungProblem = value; }
		}

		public YesNoValue Asbestosis
		{
			get { return _asbestosis; }
			set { _asbestosis = value; }
		}

		public YesNoValue Pneumonia
		{
			get { return _pneumonia; }
			set { _pneumonia = value; }
		}

		public YesNoValue ChronicObstructivePulmonary
		{
			get { return _chronicObstructivePulmonary; }
			set { _chronicObstructivePulmonary = value; }
		}

		public YesNoValue Tuberculosis
		{
			get { return _tuberculosis; }
			set { _tuberculosis = value; }
		}

		public YesNoValue Silicosis
		{
			get { return _silicosis; }
			set { _silicosis = value; }
		}

		public YesNoValue Pneumoconiosis
		{
			get { return _pneumoconiosis; }
			set { _pneumoconiosis = value; }
		}

		public YesNoValue LungCancer
		{
			get { return _lungCancer; }
			set { _lungCancer = value; }
		}

		public YesNoValue ChestInjury
		{
			get { return _chestInjury; }
			set { _chestInjury = value; }
		}

		public YesNoValue ChestSurgery
		{
			get { return _chestSurgery; }
			set { _chestSurgery = value; }
		}

		/// <summary>
		/// Free-text list of other conditions, kept apart from the YesNoValue flags above.
		/// </summary>
		public string OthersDisease
		{
			get { return _othersDisease; }
			set { _othersDisease = value; }
		}

		public YesNoValue TreatmentLungProblem
		{
			get { return _treatmentLungProblem; }
			set { _treatmentLungProblem = value; }
		}

		/// <summary>
		/// Starts as "". Like the other comment fields, it accepts null through this setter.
		/// </summary>
		public string TreatmentLungProblemComment
		{
			get { return _treatmentLungProblemComment; }
			set { _treatmentLungProblemComment = value; }
		}

		public YesNoValue ExposedMineralDusts
		{
			get { return _exposedMineralDusts; }
			set { _exposedMineralDusts = value; }
		}

		public YesNoValue CurrentlyExposedKindOfDust
		{
			get { return _currentlyExposedKindOfDust; }
			set { _currentlyExposedKindOfDust = value; }
		}

		/// <summary>
		/// Years of exposure are stored whether or not ExposedMineralDusts or
		/// CurrentlyExposedKindOfDust is Yes.
		/// </summary>
		public Int32? KindOfDustYearsExposed
		{
			get { return _kindOfDustYearsExposed; }
			set { _kindOfDustYearsExposed = value; }
		}

		public YesNoValue ExposedOrganicDust
		{
			get { return _exposedOrganicDust; }
			set { _exposedOrganicDust = value; }
		}

		public YesNoValue CurrentlyExposedOrganicDust
		{
			get { return _currentlyExposedOrganicDust; }
			set { _currentlyExposedOrganicDust = value; }
		}

		public Int32? KindOfOrganicDustYearsExposed
		{
			get { return _kindOfOrganicDustYearsExposed; }
			set { _kindOfOrganicDustYearsExposed = value; }
		}

		public YesNoValue ChemicalFumes
		{
			get { return _chemicalFumes; }
			set { _chemicalFumes = value; }
		}

		public YesNoValue CurrentlyExposedChemicalFumes
		{
			get { return _currentlyExposedChemicalFumes; }
			set { _currentlyExposedChemicalFumes = value; }
		}

		public Int32? ChemicalFumesYearsExposed
		{
			get { return _chemicalFumesYearsExposed; }
			set { _chemicalFumesYearsExposed = value; }
		}

		public YesNoValue DoneWelding
		{
			get { return _doneWelding; }
			set { _doneWelding = value; }
		}

		/// <summary>
		/// DoneWelding and DoingWelding are separate answers. Setting one does not change the
		/// other, and neither one changes DoneWeldingYears.
		/// </summary>
		public YesNoValue DoingWelding
		{
			get { return _doingWelding; }
			set { _doingWelding = value; }
		}

		public Int32? DoneWeldingYears
		{
			get { return _doneWeldingYears; }
			set { _doneWeldingYears = value; }
		}

		public YesNoValue WorkedInFoundry
		{
			get { return _workedInFoundry; }
			set { _workedInFoundry = value; }
		}

		/// <summary>
		/// Nullable year count, stored without reference to the WorkedInFoundry answer.
		/// </summary>
		public Int32? WorkedInFoundryYears
		{
			get { return _workedInFoundryYears; }
			set { _workedInFoundryYears = value; }
		}

		/// <summary>
		/// May return null when no job has been set, because the backing field starts as null.
		/// </summary>
		public string CurrentJob
		{
			get { return _currentJob; }
			set { _currentJob = value; }
		}

		public YesNoValue ExposedGasesAtWork
		{
			get { return _exposedGasesAtWork; }
			set { _exposedGasesAtWork = value; }
		}

		public YesNoValue WearRespiratorAtWork
		{
			get { return _wearRespiratorAtWork; }
			set { _wearRespiratorAtWork = value; }
		}

		public YesNoValue RespiratorProgramAtWork
		{
			get { return _respiratorProgramAtWork; }
			set { _respiratorProgramAtWork = value; }
		}

		public YesNoValue ParticipateProgram
		{
			get { return _participateProgram; }
			set { _participateProgram = value; }
		}

		/// <summary>
		/// Starts as "". It is stored independently of the ParticipateProgram and
		/// RespiratorProgramAtWork answers.
		/// </summary>
		public string ParticipateProgramComment
		{
			get { return _participateProgramComment; }
			set { _participateProgramComment = value; }
		}

		public YesNoValue SmokedCigarettes
		{
			get { return _smokedCigarettes; }
			set { _smokedCigarettes = value; }
		}

		/// <summary>
		/// No check relates this age to AgeQuitSmokingCigarettes. A start age of 30 and a quit age
		/// of 20 are both stored as given.
		/// </summary>
		public Int32? AgeStartedSmokingCigarettes
		{
			get { return _ageStartedSmokingCigarettes; }
			set { _ageStartedSmokingCigarettes = value; }
		}

		/// <summary>
		/// Independent of SmokedCigarettes and AgeQuitSmokingCigarettes. Setting this to Yes does
		/// not clear a stored quit age.
		/// </summary>
		public YesNoValue CurrentlySmokeCigarettes
		{
			get { return _currentlySmokeCigarettes; }
			set { _currentlySmokeCigarettes = value; }
		}

		public Int32? AgeQuitSmokingCigarettes
		{
			get { return _ageQuitSmokingCigarettes; }
			set { _ageQuitSmokingCigarettes = value; }
		}

		public Int32? YearsSmoked
		{
			get { return _yearsSmoked; }
			set { _yearsSmoked = value; }
		}

		/// <summary>
		/// Nullable count with no range check. It is not combined with YearsSmoked into any total
		/// within this class.
		/// </summary>
		public Int32? CigarettesPerDay
		{
			get { return _cigarettesPerDay; }
			set { _cigarettesPerDay = value; }
		}

		/// <summary>
		/// The last answer property. Like the others, it starts as Unset and holds whatever value
		/// is last assigned.
		/// </summary>
		public YesNoValue SmokingCessationProgram
		{
			get { return _smokingCessationProgram; }
			set { _smokingCessationProgram = value; }
		}
		#endregion
	}
}

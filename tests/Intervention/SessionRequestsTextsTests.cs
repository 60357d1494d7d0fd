using SPIROLA_Lib.Intervention.BOL.Session;
using Xunit;
using TextFormat = Base_Lib.HelperFunctions.TextFormat;

public class SessionRequestsTextsTests
{
    [Fact]
    public void TheSessionFormsNameEachKindOfRequestsInTheWordingTheyAskFor()
    {
        Assert.Equal("Workplace Safety Assessment Requests",
            SessionRequestsTexts.GetText(SessionRequestsType.WorkplaceSaftyRequest, TextFormat.TitleCase, true, false));
        Assert.Equal("lifestyle assessment requests",
            SessionRequestsTexts.GetText(SessionRequestsType.LifestyleAssessmentRequest, TextFormat.Normal, true, false));
        Assert.Equal("questionnaire request",
            SessionRequestsTexts.GetText(SessionRequestsType.QuestionnairesRequest, TextFormat.Singular, true, false));
        Assert.Equal("sets of workplace safety assessment requests",
            SessionRequestsTexts.GetText(SessionRequestsType.IntervPlans_WorkplaceSafety, TextFormat.LongPlural, true, true));
        Assert.Equal("set of questionnaire requests",
            SessionRequestsTexts.GetText(SessionRequestsType.Questionnaires, TextFormat.LongSingleLow, true, false));
        Assert.Equal("Set of lifestyle assessment requests",
            SessionRequestsTexts.GetText(SessionRequestsType.IntervPlans_HealthyWorkenv, TextFormat.OnlyFirstLetterUppercase, true, true));
    }
}

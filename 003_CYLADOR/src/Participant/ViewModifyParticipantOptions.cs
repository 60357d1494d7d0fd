namespace SPIROLA_Lib.Participant
{
    /// <summary>
    /// What a participants list lets the user do with a listed participant. The screens name the
    /// same three levels under several names: nothing, view the details, or create/modify/delete.
    /// </summary>
    public enum ViewModifyParticipantOptions
    {
        NoModifyNoView,
        None = NoModifyNoView,
        SeeInformationOnly,
        View = SeeInformationOnly,
        ViewParticipant = SeeInformationOnly,
        CreateAndEditAnyParticipant,
        ViewModify = CreateAndEditAnyParticipant,
        ModifyParticipant = CreateAndEditAnyParticipant
    }
}

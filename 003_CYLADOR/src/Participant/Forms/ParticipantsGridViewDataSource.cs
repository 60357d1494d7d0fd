/*
 * Typed binding list that holds ParticipantInfoDataSourceObj rows for ParticipantsGridView.
 */
namespace CYLADOR.Participant.Forms
{
    public class ParticipantsGridViewDataSource : System.ComponentModel.BindingList<ParticipantInfoDataSourceObj>
    {
        public ParticipantsGridViewDataSource()
            : base()
        {

        }

        
    }

}

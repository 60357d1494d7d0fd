/*
 * Carries the result of a custom dialog: the index and caption of the chosen button, which default
 * to -1 and an empty string and are fixed once constructed.
 */
namespace Base_Lib.UserControls
{
    public class CustomDialogResultInfo
    {
        protected int _selectedButtonIndex = -1;

        public int SelectedButtonIndex
        {
            get { return _selectedButtonIndex; }
        }



        protected string _selectedButtonCaption = string.Empty;

        public string SelectedButtonCaption
        {
            get { return _selectedButtonCaption; }
        }
        
        public CustomDialogResultInfo(int selectedButtonIndex, string selectedButtonCaption)
        {
            _selectedButtonIndex = selectedButtonIndex;
            _selectedButtonCaption = selectedButtonCaption;
        }

        public override string ToString()
        {
            // Formats as "[caption, index]", for example "[OK, 0]".
            return string.Format("[{0}, {1}]", _selectedButtonCaption, _selectedButtonIndex);
        }
    }
}

using System;
using System.Collections.Generic;

using System.Windows.Forms;

namespace CYLADOR
{
    /// 
    /// A class that can be used to get the instance of a form, as long as it is open.
    /// 
    public class OpenForms
    {
        /// 
        /// Helper function that should be called at the beginning and end of each form, for every form you want to enable inter-form access
        /// 
        public static void OnFormOpenedOrClosed(Form openedOrClosedForm, bool isFormOpened)
        {
            // Forms are keyed by the GUID of their runtime type, so at most one instance of each
            // form type is tracked.
            Guid formType = openedOrClosedForm.GetType().GUID;
            Form closedForm = null;
            _openedForms.TryGetValue(formType, out closedForm);

            if (isFormOpened == true)
            {
                // A second open of the same type leaves the first registered instance in place.
                if (closedForm == null)
                {
                    _openedForms.Add(formType, openedOrClosedForm);
                }
            }
            else if (closedForm != null && ReferenceEquals(closedForm, openedOrClosedForm))
            {
                // Only closing the registered instance of the type removes the entry.
                _openedForms.Remove(formType);
            }
        }// end method...

        /// 
        /// Returns a form instance, it the form is currently open. Otherwise returns null.
        /// 
        /// The form data type. The form is looked up by the GUID of this exact type.
        public static Form GetOpenForm(Type formType)
        {
            Form openedForm = null;
            _openedForms.TryGetValue(formType.GUID, out openedForm);
            return openedForm;
        }// end method...

        /// 
        /// Contains all the forms that are currently open, using the form GUID as the Dictionary hash.
        /// 
        protected static Dictionary<Guid, Form> _openedForms = new Dictionary<Guid, Form>(20);

    }// end class...
}

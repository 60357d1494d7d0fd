/*
 * Tracks the order in which FormBase forms were opened, with the most recent on top of a static
 * stack, and offers a lookup and a diagnostic listing over Application.OpenForms.
 * OnFormOpenedOrClosed keeps the stack in step and acts only on the application's main thread.
 */
using System;
using System.Collections.Generic;
using System.Text;
using Base_Lib.Settings;
using System.Threading;
using System.Windows.Forms;

namespace Base_Lib.UserControls
{
   public class OpenForms
   {
        protected static Stack<FormBase> _openedForms = new Stack<FormBase>(15);
        public static FormBase MostRecentlyOpenedForm
        {
            get
            {
                return (_openedForms.Count == 0) ? null : _openedForms.Peek();
            }
        }
        public static void OnFormOpenedOrClosed (FormBase openedOrClosedForm, bool isFormOpened)
        {
            if (Thread.CurrentThread != Settings.Settings.APPLICATION_MAIN_THREAD)
                return;
            FormBase mostRecentlyOpenedForm = MostRecentlyOpenedForm;
            if (isFormOpened)
            {
                // Only a repeat of the top form is filtered out; a form already lower in the stack
                // is pushed again.
                if (openedOrClosedForm != mostRecentlyOpenedForm)
                    _openedForms.Push(openedOrClosedForm);
            }
            else
            {
                // Only the top form is popped. A form that is not on top is removed from its place
                // in the stack, keeping the order of the others.
                if (openedOrClosedForm == mostRecentlyOpenedForm)
                    _openedForms.Pop();
                else if (_openedForms.Contains(openedOrClosedForm))
                {
                    // ToArray lists the top first, and pushing from the end back restores the
                    // order. For example, C,B,A with B closed rebuilds as C over A, and every copy
                    // of the closed form is dropped.
                    FormBase[] remaining = _openedForms.ToArray();
                    _openedForms.Clear();
                    for (int i = remaining.Length - 1; i >= 0; i--)
                        if (remaining[i] != openedOrClosedForm)
                            _openedForms.Push(remaining[i]);
                }
            }
        }
        /// <summary>
        /// Matches the exact runtime type, so a subclass of formType is not returned; gives the
        /// first match, or null when there is none.
        /// </summary>
        public static Form GetOpenForm(Type formType)
        {
            foreach (Form openForm in Application.OpenForms)
            {
                if (openForm.GetType() == formType)
                    return openForm;
            }
            return null;
        }
        /// <summary>
        /// Shows the type and title of each open form, plus the opening-form and owner-form types
        /// for FormBase instances, in one message box.
        /// </summary>
        public static void ListOpenForms()
      {
            StringBuilder sb = new StringBuilder(1000);
            sb.Append("Open forms are:");
            foreach (Form openForm in Application.OpenForms)
            {
               sb.Append(Environment.NewLine);
               sb.Append("Form: Type=");
               sb.Append(openForm.GetType());
               sb.Append("; Title=");
               sb.Append(openForm.Text);
               FormBase fb = openForm as FormBase;
               if (fb != null)
               {
                  Form openingForm = fb.OpeningForm;
                  Form owner = fb.Owner;
                  sb.Append("; OpeningForm=" + (openingForm == null ? "null" : openingForm.GetType().ToString()));
                  sb.Append("; Owner Form=" + (owner == null ? "null" : owner.GetType().ToString()));
               }
            }
            CustomMessageBox.Show(sb.ToString(), "Open Forms");
      }
   }
}

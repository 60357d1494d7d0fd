/*
 * Pairs a Predicate<T> test with a Message, so a check and its text travel together.
 */
using System;
using System.Windows.Forms;

using Base_Lib.UserControls;

using System.Net.NetworkInformation;

namespace CYLADOR.HelperForms
{
    public class Rule<T> where T : class
    {
        public string Message { get; set; }
        public Predicate<T> Predicate { get; set; }        
    }    
}

using System;
using System.Windows.Forms;

using Base_Lib.UserControls;
using Base_Lib.Config;

using CYLADOR.SpirolaSettings.DatabaseSetup;
using SPIROLA_Lib.Settings;
using SPIROLA_Lib.Settings.SpirolaDBSetup;
using SPIROLA_Lib.DB;
using System.Net.NetworkInformation;
using SpirolaDataProviderBase.Core;

namespace CYLADOR.HelperForms
{
    /// <summary>
    /// Pairs a check with the message to report when it fails. T is limited to reference types.
    /// </summary>
    public class Rule<T> where T : class
    {
        public string Message { get; set; }
        public Predicate<T> Predicate { get; set; }        
    }    
}

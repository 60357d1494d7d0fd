using CYLADOR;
using CYLADOR.Localization;
using CYLADOR.G_Module;
using CYLADOR.Network;
using CYLADOR.TestDataExport;
using CYLADOR.Utility;
using CYLADOR.PopulationParam;
using CYLADOR.Topology;
using CYLADOR.SpirolaSettings;
using CYLADOR.HelperForms;

using Base_Lib;
using Base_Lib.PDFProcessing;
using Base_Lib.UserControls;

namespace CYLADOR.QuestionnaireLoading.BOL
{
}

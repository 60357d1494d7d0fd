using CYLADOR;
using CYLADOR.SpirolaSettings;
using CYLADOR.HelperForms;

using Base_Lib;
using Base_Lib.PDFProcessing;
using Base_Lib.UserControls;

namespace CYLADOR.QuestionnaireLoading.BOL
{
}

/*
 * Declares an empty class in the printing BOL namespace, with no fields or methods.
 */
using SPIROLA_Lib.Participant.BOL;

using CYLADOR.Intervention.BOL;

namespace CYLADOR.Printing.BOL
{
	public class PrintDocument_Interventions_Info
	{
	}
}

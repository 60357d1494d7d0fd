/*
 * Small test form whose single button calls Base_Lib's OpenForms.ListOpenForms to list the
 * application's open forms.
 */
using System;
using System.Windows.Forms;
using System.Data.Sql;
using System.Data.SqlClient;


using Base_Lib.UserControls;

using CYLADOR.SpirolaSettings;


namespace CYLADOR.Testing
{
	public partial class MonitorSpirolaForm : Form
	{
	    public MonitorSpirolaForm()
		{
			InitializeComponent();
		}		

		private void button_ListOpenForms_Click(object sender, EventArgs e)
		{
			Base_Lib.UserControls.OpenForms.ListOpenForms();
		}

		private void MonitorSpirolaForm_FormClosed(object sender, FormClosedEventArgs e)
		{

		}
	}
}

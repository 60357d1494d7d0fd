using System.Data.OleDb;
using System.Drawing;
using System.IO;
using System.Windows.Forms;
using Base_Lib.Charts;
using Base_Lib.DB;
using Base_Lib.Printing;
using Base_Lib.Styles;
using CYLADOR.SpirometryData;
using SpirolaDataProviderBase.DB;
using CYLADORSettings = CYLADOR.SpirolaSettings.Settings;

namespace Spirola.Tests.Charts
{
    /// <summary>
    /// A spirometry dataset (an MS Access file on the stand-in) with the given rows, loaded the way the
    /// program opens a dataset table; and a chart laid out on a bitmap, hit-tested as a click would be.
    /// </summary>
    public static class ChartTestData
    {
        public const string Columns = "ID TEXT(20), Sex TEXT(1), Race TEXT(20), BirthDate DATETIME, Height SINGLE, TestDate DATETIME, FEV1 LONG, FVC LONG, Oper TEXT(20), QFEV1 TEXT(1), QFVC TEXT(1)";

        public static SpirometryDBInfo Load(string columns, params string[] rows)
        {
            Base_Lib.Settings.Settings.SetAndLoadCurrSettings(new CYLADORSettings(), false);

            string dbFilePath = Path.GetTempFileName();
            var options = DBConnectionOptions.CreateMSAccessDBConnOptions(dbFilePath);
            using (var setup = new OleDbConnection(options.ConnectionString))
            {
                setup.Open();
                new OleDbCommand("CREATE TABLE SpirometryData (" + columns + ")", setup).ExecuteNonQuery();
                foreach (string row in rows)
                    new OleDbCommand("INSERT INTO SpirometryData VALUES (" + row + ")", setup).ExecuteNonQuery();
            }

            SpirolaDBConnection connection = SpirolaDBConnection.OpenSpirolaDBConnection(options, SpirolaDBConnection.DatabaseType.SpirometryDB, true, true);
            try
            {
                var spirometryDBInfo = new SpirometryDBInfo();
                spirometryDBInfo.LoadData(false, new SpirometryDBInfo.LoadSpirometryDataArgs(connection, false, null, null, null, null,
                    new DatabaseTableInfo(DatabaseTableInfo.TableType.Table, "SpirometryData", string.Empty)));
                // As the main window does once the data is loaded.
                spirometryDBInfo.ConfigureParticipants(CYLADORSettings.ParticipantsFilter.TypeOfParticipantsShown.AllParticipants);
                return spirometryDBInfo;
            }
            finally
            {
                SpirolaDBConnection.CloseConnection(connection);
                File.Delete(dbFilePath);
            }
        }

        /// <summary>Lays the chart out full size on a bitmap, as the charts panel does.</summary>
        public static void Layout(CoordinateSystemChart chart, object chartStateObject)
        {
            chart.ChartStateObject = chartStateObject;
            using (var bitmap = new Bitmap(1000, 800))
            using (Graphics graphics = Graphics.FromImage(bitmap))
                chart.ConfigureChartObjects(new PrinterGraphics(graphics), 0, 0, 1000, 800, false, false);
        }

        /// <summary>What a click on the chart at the place of the value (x, y) selects.</summary>
        public static ChartObject ClickAt(CoordinateSystemChart chart, bool firstCoordSystem, float x, float y)
        {
            float locationX, locationY;
            chart.ConvertFrom_X_CoordinateToLocation(x, out locationX);
            chart.ConvertFrom_Y_CoordinateToLocation(firstCoordSystem, y, out locationY);
            return chart.SelectObjectOnChart(locationX, locationY, new MouseEventArgs(MouseButtons.Left, 1, (int)locationX, (int)locationY, 0));
        }
    }

    /// <summary>The charts manager a chart needs; the program's own is part of its main window.</summary>
    public class TestChartsManager : ChartsManager
    {
        public TestChartsManager() : base(new FontsFactory(), new Panel(), new ToolTip()) { }
        protected override void ShowSingleMultipleCharts_EventHandler(object sender, System.EventArgs e) { }
        protected override void SelectChartsToShowInMultiMode_EventHandler(object sender, System.EventArgs e) { }
        public override void InitializeDisplayedChartsList() { }
    }
}

using System;
using System.Diagnostics;
using System.IO;
using System.Reflection;
using System.Runtime.Serialization;
using SpirolaSettings = CYLADOR.SpirolaSettings.Settings;

/// <summary>
/// A blank administrative database (SQLite file for the MS Access stand-in) made from the schema
/// script the build uses, set as the current settings' administrative database.
/// </summary>
static class AdminDbFile
{
    static string _templateFilePath;

    public static string RepoFilePath(string relativePath)
    {
        string dir = Path.GetDirectoryName(typeof(AdminDbFile).Assembly.Location);
        while (!File.Exists(Path.Combine(dir, relativePath)))
            dir = Path.GetDirectoryName(dir.TrimEnd(Path.DirectorySeparatorChar));
        return Path.Combine(dir, relativePath);
    }

    public static string MakeFromScript(string scriptRelativePath)
    {
        string filePath = Path.Combine(Path.GetTempPath(), "i8_" + Guid.NewGuid().ToString("N") + ".mdb");
        var sqlite = Process.Start(new ProcessStartInfo("sqlite3", "\"" + filePath + "\" \".read '" + RepoFilePath(scriptRelativePath) + "'\" VACUUM") { UseShellExecute = false });
        sqlite.WaitForExit();
        return filePath;
    }

    /// <summary>A new blank administrative database, made current; the template paths point at the scripts' files.</summary>
    public static string CreateAndMakeCurrent()
    {
        if (SpirolaSettings.CurrSettings == null)
        {
            // The settings' constructor reads the entry assembly's folder, which the test host lacks.
            object settings = FormatterServices.GetUninitializedObject(typeof(SpirolaSettings));
            typeof(Base_Lib.Settings.Settings).GetField("_currSettings", BindingFlags.NonPublic | BindingFlags.Static).SetValue(null, settings);
        }
        if (_templateFilePath == null)
        {
            _templateFilePath = MakeFromScript("003_CYLADOR/Template Files/SPIROLA_Admin.sql");
            SpirolaSettings.ADMIN_DB_TEMPLATE_FILE_PATH = _templateFilePath;
            SpirolaSettings.ACCESS_TEMPLATE_FILE_PATH = MakeFromScript("003_CYLADOR/Template Files/AccessFileTemplate.sql");
        }
        string adminDbFilePath = Path.Combine(Path.GetTempPath(), "i8_" + Guid.NewGuid().ToString("N") + ".mdb");
        File.Copy(_templateFilePath, adminDbFilePath);
        SpirolaSettings.CurrSettings.SetAdminDbFilePath(adminDbFilePath, false);
        return adminDbFilePath;
    }
}

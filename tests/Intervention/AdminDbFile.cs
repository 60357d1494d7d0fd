using System;
using System.Diagnostics;
using System.IO;
using SpirolaSettings = CYLADOR.SpirolaSettings.Settings;

/// <summary>
/// A blank administrative database (SQLite file for the MS Access stand-in) made from the schema
/// script the build uses, set as the current settings' administrative database.
/// </summary>
static class AdminDbFile
{
    static string _templateFilePath;
    static string _accessTemplateFilePath;

    public static string RepoFilePath(string relativePath)
    {
        string dir = Path.GetDirectoryName(typeof(AdminDbFile).Assembly.Location);
        while (!File.Exists(Path.Combine(dir, relativePath)))
            dir = Path.GetDirectoryName(dir.TrimEnd(Path.DirectorySeparatorChar));
        return Path.Combine(dir, relativePath);
    }

    public static string MakeFromScript(string scriptRelativePath)
    {
        string filePath = Path.Combine(Path.GetTempPath(), Path.GetFileNameWithoutExtension(scriptRelativePath) + "-" + Guid.NewGuid().ToString("N") + ".mdb");
        var sqlite = Process.Start(new ProcessStartInfo("sqlite3", "\"" + filePath + "\" \".read '" + RepoFilePath(scriptRelativePath) + "'\" VACUUM") { UseShellExecute = false });
        sqlite.WaitForExit();
        return filePath;
    }

    /// <summary>A new blank administrative database, made current; the template paths point at the scripts' files.</summary>
    public static string CreateAndMakeCurrent()
    {
        if (SpirolaSettings.CurrSettings == null)
        {
            // The settings' user folder goes to a temporary folder, as in the settings tests.
            string oldDataHome = Environment.GetEnvironmentVariable("XDG_DATA_HOME");
            Environment.SetEnvironmentVariable("XDG_DATA_HOME", Path.Combine(Path.GetTempPath(), "program-settings"));
            Base_Lib.Settings.Settings.SetAndLoadCurrSettings(new SpirolaSettings(), false);
            Environment.SetEnvironmentVariable("XDG_DATA_HOME", oldDataHome);
        }
        if (_templateFilePath == null)
        {
            _templateFilePath = MakeFromScript("003_CYLADOR/Template Files/SPIROLA_Admin.sql");
            _accessTemplateFilePath = MakeFromScript("003_CYLADOR/Template Files/AccessFileTemplate.sql");
        }
        SpirolaSettings.ADMIN_DB_TEMPLATE_FILE_PATH = _templateFilePath;
        SpirolaSettings.ACCESS_TEMPLATE_FILE_PATH = _accessTemplateFilePath;
        string adminDbFilePath = Path.Combine(Path.GetTempPath(), "admin-db-" + Guid.NewGuid().ToString("N") + ".mdb");
        File.Copy(_templateFilePath, adminDbFilePath);
        SpirolaSettings.CurrSettings.SetAdminDbFilePath(adminDbFilePath, false);
        return adminDbFilePath;
    }
}

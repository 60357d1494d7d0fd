/*
 * Tests the database-file creators against a private folder made for each test. A successful call
 * writes a byte-for-byte copy of the template as "<name>.xls". A refused call returns false with
 * its reasons in the out string and leaves any existing file untouched.
 */
using System;
using System.IO;
using CYLADOR.HelperForms;
using Xunit;

public class CreateDatabaseFileTests : IDisposable
{
    /// <summary>
    /// A GUID in the folder name keeps separate runs apart; Dispose deletes the folder with
    /// everything in it.
    /// </summary>
    readonly string _folder = Path.Combine(Path.GetTempPath(), "created-databases-" + Guid.NewGuid().ToString("N"));
    /// <summary>
    /// The template is expected under "Template Files" next to the test assembly.
    /// </summary>
    readonly string _template = Path.Combine(Path.GetDirectoryName(typeof(CreateDatabaseFileTests).Assembly.Location), "Template Files", "SPIROLA_Full.xls");

    public CreateDatabaseFileTests()
    {
        Directory.CreateDirectory(_folder);
    }

    public void Dispose()
    {
        Directory.Delete(_folder, true);
    }

    [Fact]
    public void TheEmptyExcelFileIsACopyOfTheTemplateUnderTheGivenName()
    {
        string result;
        Assert.True(new CreateExcelFile(_template, _folder, "Study1", new FileInformation(_template)).CreateDatabase(out result));
        Assert.Equal(File.ReadAllBytes(_template), File.ReadAllBytes(Path.Combine(_folder, "Study1.xls")));
    }

    [Fact]
    public void AnExistingFileOrAnIllegalNameIsRefusedWithEveryReason()
    {
        string result;
        File.WriteAllText(Path.Combine(_folder, "Study1.xls"), "kept");
        Assert.False(new CreateExcelFile(_template, _folder, "Study1", new FileInformation(_template)).CreateDatabase(out result));
        Assert.Equal("Databases with similar name already exists, please select a different name.", result);
        Assert.Equal("kept", File.ReadAllText(Path.Combine(_folder, "Study1.xls")));

        // The "-missing" folder is never created, and "a/b" holds a path separator. All three
        // reasons are reported at once, joined by newlines in this order.
        Assert.False(new CreateDatabaseFile(_template, _folder + "-missing", "a/b", new FileInformation(_template)).CreateDatabase(out result));
        Assert.Equal(new[] { "File name contains illegal characters: a/b", "Please select a valid location to store empty dataset database.",
            "You do not have write access to the location: " + _folder + "-missing" }, result.Split(new[] { Environment.NewLine }, StringSplitOptions.None));
    }
}

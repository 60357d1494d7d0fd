namespace CYLADOR.HelperForms
{
  /// <summary>
  /// Creates an empty Excel dataset file from the template, with the same checks as an empty
  /// MS Access dataset database.
  /// </summary>
  public class CreateExcelFile : CreateDatabaseFile
  {
    public CreateExcelFile(string templateDatabaseFullPath, string destinationPath, string outputDatabaseFileName, IFileInformation fileInfo)
      : base(templateDatabaseFullPath, destinationPath, outputDatabaseFileName, fileInfo)
    {
    }

    protected override string FileExtension { get { return ".xls"; } }
  }
}

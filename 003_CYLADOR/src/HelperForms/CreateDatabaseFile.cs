/*
 * Checks a request to create a database file and, if every check passes, copies a file through an
 * injected IFileInformation into the destination folder under the chosen name plus an extension.
 * CreateDatabaseFile reports every failing check at once through its out parameter.
 * CreateDatabaseFileFake implements the same interface but always reports success without touching
 * the disk.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.IO;

using Base_Lib;

namespace CYLADOR.HelperForms
{
  public class CreateDatabaseFile : IDatabaseFile
  {
    IFileInformation _fileInfo;

    #region "Constructors"

      public CreateDatabaseFile(string templateDatabaseFullPath, string destinationPath, string outputDatabaseFileName, IFileInformation fileInfo)
      {
        TemplateDatabaseFullPath = templateDatabaseFullPath;
        DestinationPath = destinationPath;
        OutputDatabaseFileName = outputDatabaseFileName;
        _fileInfo = fileInfo;
      }


    #endregion


    #region "IDatabaseFile Implementation"

    public string TemplateDatabaseFullPath { get; set; }
    public string DestinationPath { get; set; }
    public string OutputDatabaseFileName { get; set; }

    /// <summary>
    /// Both the destination path and the duplicate-name rule use this extension, so a subclass that
    /// overrides it changes them together.
    /// </summary>
    protected virtual string FileExtension { get { return ".mdb"; } }

    public bool CreateDatabase(out string result)
    {
      // This path is built before any rule runs, so a null DestinationPath makes Path.Combine
      // throw instead of reporting the location message; "C:\Data" and "Empty" give
      // "C:\Data\Empty.mdb".
      string destinationDatabaseFileFullPath = Path.Combine(DestinationPath, OutputDatabaseFileName + FileExtension);

      var rules = new[] {
        new Rule<IDatabaseFile>() { Message = "Please select a valid file name for empty dataset database."
            , Predicate = c => !string.IsNullOrEmpty(c.OutputDatabaseFileName) },
        new Rule<IDatabaseFile>() { Message = "File name contains illegal characters: " + OutputDatabaseFileName
            , Predicate = c => HelperFunctions.IsValidFilename(c.OutputDatabaseFileName) },
        new Rule<IDatabaseFile>() { Message = "Please select a valid location to store empty dataset database."
            , Predicate = c => !string.IsNullOrEmpty(c.DestinationPath) && Directory.Exists(DestinationPath) },
        new Rule<IDatabaseFile>() { Message = "Databases with similar name already exists, please select a different name."
            , Predicate = c => !File.Exists(Path.Combine(c.DestinationPath, c.OutputDatabaseFileName + FileExtension)) },
        new Rule<IDatabaseFile>() { Message = "You do not have write access to the location: " + DestinationPath
            , Predicate = c => HelperFunctions.CanWriteInDirectory(DestinationPath) }

        };
      
      var areRulesValid = rules.All(c => c.Predicate(this));
      
      if (!areRulesValid)
      {
        // The predicates run a second time to collect the messages, so all failing checks are
        // listed, one per line, not just the first.
        var errors = rules.Where(c => !c.Predicate(this)).Select(c => c.Message);

        result = string.Join(Environment.NewLine, errors.ToArray());
        return false;
      }
      // Overwrite is true, but the duplicate-name rule has already rejected an existing target
      // file.
      _fileInfo.CopyTo(destinationDatabaseFileFullPath, true);

      result = "";
      return true;
    }
    
      
      #endregion "IDatabaseFile Implementation"

  }



  public class CreateDatabaseFileFake : IDatabaseFile
  {
    IFileInformation _fileInfo = null;

    #region "Constructors"

      public CreateDatabaseFileFake()
      {
        TemplateDatabaseFullPath = string.Empty;
        DestinationPath = string.Empty;
        OutputDatabaseFileName = string.Empty;

        _fileInfo = new FileInformationFake();
      }
      
    #endregion


    #region "IDatabaseFile Implementation"

    public string TemplateDatabaseFullPath { get; set; }
    public string DestinationPath { get; set; }
    public string OutputDatabaseFileName { get; set; }

    public bool CreateDatabase(out string result)
    {
      result = string.Empty;
      return true;
    }


      
      #endregion "IDatabaseFile Implementation"

  }

}

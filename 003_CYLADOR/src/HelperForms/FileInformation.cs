/*
 * Two implementations of IFileInformation share a template database path. FileInformation copies
 * the file at TemplateDatabaseFullPath to a destination through FileInfo.CopyTo.
 * FileInformationFake starts with an empty path and its CopyTo does nothing, so code written
 * against the interface can run without touching disk.
 */
using System;
using System.IO;

using Base_Lib;

namespace CYLADOR.HelperForms
{
    public class FileInformation : IFileInformation
    {
        #region IFileInformation Members

        public FileInformation(string templateDatabaseFullPath)
        {
            TemplateDatabaseFullPath = templateDatabaseFullPath;
        }

        public string TemplateDatabaseFullPath { get; set; }

        public void CopyTo(string destinationFileFullPath, bool overwrite)
        {
            FileInfo fileInfo = new FileInfo(TemplateDatabaseFullPath);
            fileInfo.CopyTo(destinationFileFullPath, true);
        }

        #endregion
    }

    public class FileInformationFake : IFileInformation
    {
        #region IFileInformation Members

        public FileInformationFake()
        {
            TemplateDatabaseFullPath = String.Empty;
        }

        public string TemplateDatabaseFullPath { get; set; }

        public void CopyTo(string destinationFileFullPath, bool overwrite)
        {

        }

        #endregion
    }
}

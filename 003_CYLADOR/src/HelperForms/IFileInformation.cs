namespace CYLADOR.HelperForms
{
    /// <summary>
    /// This interface handles specifications for a database template file (the file to be copied).
    /// </summary>
    public interface IFileInformation
    {
        /// <summary>
        /// Full path of the template db file.
        /// </summary>
        string TemplateDatabaseFullPath { set; get; }

        /// <summary>
        /// Copy the template database file to a new location.
        /// </summary>
        void CopyTo(string destinationFileName, bool overwrite);
    }

}

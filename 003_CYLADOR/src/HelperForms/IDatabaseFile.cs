namespace CYLADOR.HelperForms
{
    /// <summary>
    /// Specifications for a database file.
    /// </summary>
    public interface IDatabaseFile
    {
        /// <summary>
        /// The destintion path (must be FULL PATH) where the database file will be created.
        /// </summary>
        string DestinationPath { set; get; }

        /// <summary>
        /// The name of the new database file to be created (not with path but a simple filename).
        /// </summary>
        string OutputDatabaseFileName { set; get; }

        /// <summary>
        /// Create the output database.
        /// </summary>
        bool CreateDatabase(out string result);

    }
}

using Base_Lib.DB;

namespace CYLADOR
{
    /// <summary>
    /// The database validator the main window registers with SpirolaDBConnection. No file of the
    /// program holds a list of database versions to check against, so the base class's checks
    /// apply as they are.
    /// </summary>
    public class SpirolaDBValidator : DatabaseValidatorBase
    {
    }
}

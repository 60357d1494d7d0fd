// Stand-in for the MS Access (Jet) OLE DB provider: the schema kinds that
// OleDbConnection.GetOleDbSchemaTable answers.
namespace System.Data.OleDb
{
    public sealed class OleDbSchemaGuid
    {
        public static readonly Guid Tables = new Guid("6f1b5b1e-4c1f-4d8e-9a43-6a0d1c3e0a01");
        public static readonly Guid Indexes = new Guid("6f1b5b1e-4c1f-4d8e-9a43-6a0d1c3e0a02");
        public static readonly Guid Foreign_Keys = new Guid("6f1b5b1e-4c1f-4d8e-9a43-6a0d1c3e0a03");
    }
}

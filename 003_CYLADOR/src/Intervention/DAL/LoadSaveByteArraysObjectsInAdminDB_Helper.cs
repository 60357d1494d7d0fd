/*
 * Stores images as PNG bytes in the Images_Admin table and reads them back, one row for each
 * DBImageTypes value, which is used as the Id. Saving encodes the image, deletes the row for that
 * Id and inserts a new one. Loading selects the bytes and decodes them into an Image. The
 * overloads that take connection options open their own admin connection, pass it to the overload
 * that takes a connection, and close it in a finally block. Saving builds its commands through
 * ExecuteCommand, loading calls AddParameter directly, and ExecuteCommand adds one parameter
 * through AddParameter for each value bound to a ? placeholder.
 */
using System;
using System.Data;
using System.Data.Common;
using System.Drawing;
using System.Drawing.Imaging;
using System.IO;
using Base_Lib.DB;
using SpirolaDataProviderBase.DB;

namespace SPIROLA_Lib.DB
{
    /// <summary>
    /// Keeps images (the logo printed on the forms) in the Images_Admin table of the
    /// administrative database, one row per image type.
    /// </summary>
    public class LoadSaveByteArraysObjectsInAdminDB_Helper
    {
        /// <summary>
        /// Each member's numeric value is the Id of its row in Images_Admin, so changing a value
        /// cuts it off from the image already stored under that Id.
        /// </summary>
        public enum DBImageTypes
        {
            Logo = 1
        }

        /// <summary>
        /// Stores the image as PNG bytes, replacing the one stored for the same type.
        /// </summary>
        public static void SaveImageInAdminDB(SpirolaDBConnection adminDbConn, DBImageTypes imageType, Image image)
        {
            byte[] imageData;
            using (MemoryStream stream = new MemoryStream())
            {
                // The image is encoded to PNG whatever format it was loaded from, so rows saved
                // here always hold PNG bytes that the loader's Image.FromStream can decode.
                image.Save(stream, ImageFormat.Png);
                imageData = stream.ToArray();
            }

            // Deleting the type's row before inserting makes a save replace the stored image
            // instead of adding a second row with the same Id.
            ExecuteCommand(adminDbConn, "DELETE FROM Images_Admin WHERE Id = ?", (int)imageType);
            ExecuteCommand(adminDbConn, "INSERT INTO Images_Admin (Id, ImageData) VALUES (?, ?)", (int)imageType, imageData);
        }

        public static void SaveImageInAdminDB(DBConnectionOptions adminDBConnOptions, SpirolaDBConnection.DatabaseType adminDBType,
            DBImageTypes imageType, string imageFilePath)
        {
            SpirolaDBConnection adminDbConn = null;
            try
            {
                adminDbConn = SpirolaDBConnection.OpenSpirolaDBConnection(adminDBConnOptions, adminDBType, true, false);
                // Image.FromFile keeps the file open until the image is disposed, so the using
                // block releases the file once the bytes are written.
                using (Image image = Image.FromFile(imageFilePath))
                {
                    SaveImageInAdminDB(adminDbConn, imageType, image);
                }
            }
            finally
            {
                SpirolaDBConnection.CloseConnection(adminDbConn);
            }
        }

        /// <summary>
        /// The stored image of the type; null when none is stored.
        /// </summary>
        public static Image LoadImageFromAdminDB(SpirolaDBConnection adminDbConn, DBImageTypes imageType)
        {
            DbCommand command = adminDbConn.Connection.CreateCommand();
            command.CommandText = "SELECT ImageData FROM Images_Admin WHERE Id = ?";
            AddParameter(adminDbConn, command, (int)imageType);
            // ExecuteScalar returns null when no row matches and DBNull.Value when ImageData is
            // null. The as cast turns both into null, so either case returns null below.
            byte[] imageData = command.ExecuteScalar() as byte[];
            if (imageData == null || imageData.Length == 0)
                return null;
            // The MemoryStream is left open because an image made by Image.FromStream reads from
            // its stream for as long as the image exists.
            return Image.FromStream(new MemoryStream(imageData));
        }

        public static Image LoadImageFromAdminDB(DBConnectionOptions adminDBConnOptions, SpirolaDBConnection.DatabaseType adminDBType,
            DBImageTypes imageType)
        {
            SpirolaDBConnection adminDbConn = null;
            try
            {
                adminDbConn = SpirolaDBConnection.OpenSpirolaDBConnection(adminDBConnOptions, adminDBType, true, false);
                return LoadImageFromAdminDB(adminDbConn, imageType);
            }
            finally
            {
                SpirolaDBConnection.CloseConnection(adminDbConn);
            }
        }

        protected static void ExecuteCommand(SpirolaDBConnection adminDbConn, string commandText, params object[] values)
        {
            DbCommand command = adminDbConn.Connection.CreateCommand();
            command.CommandText = commandText;
            // The ? placeholders are matched by position, so the values must come in placeholder
            // order. For the insert, that is the Id first and then the PNG bytes.
            foreach (object value in values)
                AddParameter(adminDbConn, command, value);
            command.ExecuteNonQuery();
        }

        protected static void AddParameter(SpirolaDBConnection adminDbConn, DbCommand command, object value)
        {
            DbParameter parameter = adminDbConn.CreateDBParameter();
            parameter.Value = value;
            command.Parameters.Add(parameter);
        }
    }
}

/*
 * Holds a list of known database version ids, whose last entry is taken as the current version,
 * and a per-database-type map of the latest subversion for that version; both stay null here until
 * something assigns them. DatabaseIsCreatedWithMoreRecentSoftware combines them through
 * GetDBVersionIndFromVersionId and GetLastSubversionForCurVersionOfDB. It treats a missing list,
 * map or map entry as meaning the database is not newer.
 */
using System;
using System.Collections.Generic;
using System.Data;
using NorvovikDBConnection = Base_Lib.DB.SpirolaDBConnection;
using System.Windows.Forms;

namespace Base_Lib.DB
{
    public class DatabaseValidatorBase
    {
        /// <summary>
        /// The default implementation accepts every database and leaves actualDBInfo unchanged.
        /// </summary>
        public virtual bool CheckDBValidity(NorvovikDBConnection norvovikDBConnection
                                        , NorvovikDBConnection.DatabaseType validatedDBType
                                        , ref NorvovikDBConnection.DB_Info actualDBInfo)
        {
            return true;
        }

        public virtual void Init()
        {           
        }

        public bool DatabaseIsCreatedWithMoreRecentSoftware(NorvovikDBConnection.DB_Info validatedDBInfo)
        {
            if(_NORVOVIK_DB_VERSION_IDS == null || _NORVOVIK_DB_VERSION_IDS.Count == 0 || _lastSubversionForCurVersionOfDB == null)
            {
                return false;
            }

            int curSoftwareLastSubversionForCurVer = GetLastSubversionForCurVersionOfDB(validatedDBInfo.DbType);

            if(curSoftwareLastSubversionForCurVer < 0)
            {
                /// Some programming error.
                return false;
            }

            // This is the position of the current version, since the last list entry is treated as
            // the newest.
            int lastDBVersionInSoftware = _NORVOVIK_DB_VERSION_IDS.Count - 1;
            int versionIndOfValidatedDB = GetDBVersionIndFromVersionId(validatedDBInfo.Db_Version);

            if(versionIndOfValidatedDB < 0)
            {
                /// The database version is unknown to this software.
                return true;
            }

            // For example, with ids [10, 20, 30] and subversion 4 for the type: version 30 with
            // subversion 5 gives true, 30 with 4 gives false, and 20 with any subversion gives
            // false. Version 40, being unknown, already gave true at the earlier check.
            if(versionIndOfValidatedDB == lastDBVersionInSoftware && validatedDBInfo.Db_Subversion > curSoftwareLastSubversionForCurVer)
            {
                /// Software is released for an older version than the database.
                return true;
            }

            return false;   
        }

        protected int GetDBVersionIndFromVersionId(Int64 versionId)
        {
            if(  _NORVOVIK_DB_VERSION_IDS == null)
            {
                return -1;
            }
            return _NORVOVIK_DB_VERSION_IDS.IndexOf(versionId);
        }

        public Int64 GetNorvovikDBVersionId()
        {
            if(_NORVOVIK_DB_VERSION_IDS != null && _NORVOVIK_DB_VERSION_IDS.Count > 0)
            {
                // Returns the newest known version id, or -1 when the list is null or empty.
                return _NORVOVIK_DB_VERSION_IDS[_NORVOVIK_DB_VERSION_IDS.Count - 1];
            }
            return -1;
        }

        public int GetLastSubversionForCurVersionOfDB(NorvovikDBConnection.DatabaseType databaseType)
        {
            int retVal = 0;
                        
            // Keys are DatabaseType values cast to long. TryGetValue overwrites retVal, so on a
            // miss the method returns -1 rather than the initial 0.
            if(_lastSubversionForCurVersionOfDB == null || !_lastSubversionForCurVersionOfDB.TryGetValue((long)databaseType, out retVal))
            {
                /// To account for programming errors.
                return -1;
            }

            return retVal;
        }

        /// <summary>
        /// Only the last entry's position matters to the newer-database check, which treats it as
        /// the current version.
        /// </summary>
        protected List<Int64> _NORVOVIK_DB_VERSION_IDS;
        protected SortedList<Int64, int> _lastSubversionForCurVersionOfDB;
    }
}

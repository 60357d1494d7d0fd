/*
 * Extends ADO.NET DataRelation with its own update and delete rules and a flag telling whether the
 * relation also exists in the database. Both rules are fixed at construction and only the flag can
 * be changed later.
 */
using System.Data;

namespace Base_Lib.DB
{
    /// <summary>
    /// Summary description for NorvovikDataRelation.
    /// </summary>
    public class NorvovikDataRelation : DataRelation
    {
        #region Class Data
        protected System.Data.Rule          _deleteRule;
        protected System.Data.Rule          _updateRule;
        /// <summary>
        /// False until RelationExistsInDB is set.
        /// </summary>
        protected bool                      _relationExistsInDB;
        #endregion Class Data

        #region Constructors
        /// <summary>
        /// Uses Rule.Cascade for both update and delete.
        /// </summary>
        public NorvovikDataRelation(string relationName, DataColumn primaryKeyColumn, DataColumn foreignKeyColumn
            , bool createConstraints) 
            : this(relationName, primaryKeyColumn, foreignKeyColumn, createConstraints, Rule.Cascade, Rule.Cascade)
        {
        }
        /// <summary>
        /// The base constructor builds the relation and, when createConstraints is true, its
        /// constraints. The rules are kept in this object's own fields.
        /// </summary>
        public NorvovikDataRelation(string relationName, DataColumn primaryKeyColumn, DataColumn foreignKeyColumn
            , bool createConstraints, Rule updateRule, Rule deleteRule) 
            : base(relationName, primaryKeyColumn, foreignKeyColumn, createConstraints)
        {
            _updateRule = updateRule;
            _deleteRule = deleteRule;
        }
        #endregion Constructors

        #region Properties
        public System.Data.Rule DeleteRule
        {
            get
            {
                return _deleteRule;
            }
        }

        public System.Data.Rule UpdateRule
        {
            get
            {
                return _updateRule;
            }
        }

        public bool RelationExistsInDB
        {
            get
            {
                return _relationExistsInDB;
            }
            set
            {
                _relationExistsInDB = value;
            }
        }
        #endregion Properties
    }
}

/*
 * Models one table constraint as a header plus its column-level details, built from flat
 * ConstraintSchema rows that each carry one column. The constructor takes the first row, copying
 * its names and type, and records that row as the first detail. Later rows for the same constraint
 * reach AddConstraintDetail through TableDefinition.AddConstraint. Each detail keeps a back
 * reference to its constraint, which in turn points at its table.
 */
using System;
using System.Collections.Generic;

namespace DORDEREX.Console
{
    internal class ConstraintDefinition : BaseDefinition
    {
        #region Constructors

        /// <summary>
        /// CatalogName, SchemaName and TableName are set before AddConstraintDetail runs because
        /// its validation compares the row against them. As a result, the first row always passes
        /// validation.
        /// </summary>
        public ConstraintDefinition(TableDefinition td, ConstraintSchema cs)
        {
            this.Table = td;

            this.CatalogName = cs.ConstraintCatalogName;
            this.ConstraintName = cs.ConstraintName;
            this.ConstraintDetails = new SortedList<string, ConstraintDetail>();
            this.SchemaName = cs.ConstraintSchemaName;
            this.TableName = cs.ConstraintTableName;
            this.Type = cs.ConstraintType;

            this.AddConstraintDetail(cs);
        }

        #endregion Constructors

        #region Public Properties

        public string ConstraintName { get; protected set; }

        /// <summary>
        /// Keyed by catalog.schema.table.ordinal.column, built from the row's constraint names and
        /// its table column position and name, e.g. "Sales.dbo.Order.1.CustomerId".
        /// </summary>
        public SortedList<string, ConstraintDetail> ConstraintDetails { get; protected set; }

        public TableDefinition Table { get; protected set; }

        public ConstraintType Type { get; protected set; }

        #endregion Public Properties

        #region Public Methods

        /// <summary>
        /// A row whose constraint catalog, schema or table differs from this constraint's throws. A
        /// second row with the same table ordinal position and column name also throws rather than
        /// replacing the first.
        /// </summary>
        public ConstraintDetail AddConstraintDetail(ConstraintSchema cs)
        {
            this.ValidateCatalogName(cs.ConstraintCatalogName);
            this.ValidateSchemaName(cs.ConstraintSchemaName);
            this.ValidateTableName(cs.ConstraintTableName);

            string constraintDetailKey = BaseDefinition.GetConstraintDetailKey(cs.ConstraintCatalogName, cs.ConstraintSchemaName, cs.ConstraintTableName, cs.TableOrdinalPosition, cs.TableColumnName);
            ConstraintDetail constraintDetail;
            if (this.ConstraintDetails.TryGetValue(constraintDetailKey, out constraintDetail))
            {
                throw new Exception(String.Format("Duplicate Constraint Detail: {0}", constraintDetailKey));
            }
            else
            {
                constraintDetail = new ConstraintDetail(this, cs);
                this.ConstraintDetails.Add(constraintDetailKey, constraintDetail);

                return constraintDetail;
            }
        }

        #endregion Public Methods
    }

    /// <summary>
    /// Represents one column of a constraint, copied from a single row: the column on the
    /// constrained table plus the ForeignKey catalog, schema, table, column and position given in
    /// that row. It inherits the name properties but leaves them unset.
    /// </summary>
    internal class ConstraintDetail : BaseDefinition
    {
        #region Constructors

        public ConstraintDetail(ConstraintDefinition cd, ConstraintSchema cs)
        {
            this.Constraint = cd;

            this.ForeignKeyCatalogName = cs.ForeignKeyCatalogName;
            this.ForeignKeyColumnName = cs.ForeignKeyColumnName;
            this.ForeignKeyOrdinalPosition = cs.ForeignKeyOrdinalPosition;
            this.ForeignKeySchemaName = cs.ForeignKeySchemaName;
            this.ForeignKeyTableName = cs.ForeignKeyTableName;
            this.TableCatalogName = cs.TableCatalogName;
            this.TableColumnName = cs.TableColumnName;
            this.TableOrdinalPosition = cs.TableOrdinalPosition;
            this.TableSchemaName = cs.TableSchemaName;
            this.TableTableName = cs.TableTableName;
        }

        #endregion Constructors

        #region Public Properties

        public ConstraintDefinition Constraint { get; protected set; }

        public string ForeignKeyCatalogName { get; protected set; }

        public string ForeignKeyColumnName { get; protected set; }

        public int ForeignKeyOrdinalPosition { get; protected set; }

        public string ForeignKeySchemaName { get; protected set; }

        public string ForeignKeyTableName { get; protected set; }

        public string TableCatalogName { get; protected set; }

        public string TableColumnName { get; protected set; }

        public int TableOrdinalPosition { get; protected set; }

        public string TableSchemaName { get; protected set; }

        public string TableTableName { get; protected set; }

        #endregion Public Properties
    }
}

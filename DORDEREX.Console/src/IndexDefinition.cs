/*
 * Models one index as a header plus one detail per column, built from flat IndexSchema rows that
 * each describe a single index column. The constructor copies the index-level flags and names from
 * the first row and records that row as the first detail. TableDefinition.AddIndex sends later
 * rows of the same index to AddIndexDetail. Details point back at their index, and the index
 * points at its table.
 */
using System;
using System.Collections.Generic;

namespace DORDEREX.Console
{
    internal class IndexDefinition : BaseDefinition
    {
        #region Constructors

        /// <summary>
        /// The names are assigned before AddIndexDetail is called because its validation compares
        /// the row against them.
        /// </summary>
        public IndexDefinition(TableDefinition td, IndexSchema ixs)
        {
            this.Table = td;

            this.CatalogName = ixs.CatalogName;
            this.IndexDetails = new SortedList<string, IndexDetail>();
            this.IsConstraint = ixs.IsConstraint;
            this.IsPrimaryKey = ixs.IsPrimaryKey;
            this.IsUnique = ixs.IsUnique;
            this.IndexName = ixs.IndexName;
            this.SchemaName = ixs.SchemaName;
            this.TableName = ixs.TableName;
            this.Type = ixs.IndexType;

            this.AddIndexDetail(ixs);
        }

        #endregion Constructors

        #region Public Properties

        /// <summary>
        /// Keyed by catalog.schema.table.index.ordinal.column, for example
        /// "Sales.dbo.Order.IX_Date.1.OrderDate".
        /// </summary>
        public SortedList<string, IndexDetail> IndexDetails { get; protected set; }

        public string IndexName { get; protected set; }

        public bool IsConstraint { get; protected set; }

        public bool IsPrimaryKey { get; protected set; }

        public bool IsUnique { get; protected set; }

        public TableDefinition Table { get; protected set; }

        public IndexType Type { get; protected set; }

        #endregion Public Properties

        #region Public Methods

        /// <summary>
        /// A row from another catalog, schema or table throws. So does a second row with the same
        /// ordinal position and column name.
        /// </summary>
        public IndexDetail AddIndexDetail(IndexSchema ixs)
        {
            this.ValidateCatalogName(ixs.CatalogName);
            this.ValidateSchemaName(ixs.SchemaName);
            this.ValidateTableName(ixs.TableName);

            string indexDetailKey = BaseDefinition.GetIndexDetailKey(ixs.CatalogName, ixs.SchemaName, ixs.TableName, ixs.IndexName, ixs.OrdinalPosition, ixs.ColumnName);
            IndexDetail indexDetail;
            if (this.IndexDetails.TryGetValue(indexDetailKey, out indexDetail))
            {
                throw new Exception(String.Format("Duplicate Index Detail: {0}", indexDetailKey));
            }
            else
            {
                indexDetail = new IndexDetail(this, ixs);
                this.IndexDetails.Add(indexDetailKey, indexDetail);

                return indexDetail;
            }
        }

        #endregion Public Methods
    }

    /// <summary>
    /// Represents one column of an index, with its sort direction and whether it is an included
    /// column. It inherits the name properties but leaves them unset.
    /// </summary>
    internal class IndexDetail : BaseDefinition
    {
        #region Constructors

        public IndexDetail(IndexDefinition id, IndexSchema ixs)
        {
            this.Index = id;

            this.ColumnName = ixs.ColumnName;
            this.IsDescending = ixs.IsDescending;
            this.IsIncluded = ixs.IsIncluded;
            this.OrdinalPosition = ixs.OrdinalPosition;
        }

        #endregion Constructors

        #region Public Properties

        public IndexDefinition Index { get; protected set; }

        public string ColumnName { get; protected set; }

        public bool IsDescending { get; protected set; }

        public bool IsIncluded { get; protected set; }

        public int OrdinalPosition { get; protected set; }

        #endregion Public Properties
    }
}

/*
 * Forms the root of the schema model: one catalog that owns its schemas, keyed by catalog.schema.
 */
using System;
using System.Collections.Generic;

namespace DORDEREX.Console
{
    internal class CatalogDefinition : BaseDefinition
    {
        #region Constructors

        public CatalogDefinition(string catalogName)
        {
            this.CatalogName = catalogName;

            this.SchemaDefinitions = new SortedList<string, SchemaDefinition>();
        }

        #endregion Constructors

        #region Public Properties

        public SortedList<string, SchemaDefinition> SchemaDefinitions { get; protected set; }

        #endregion Public Properties

        #region Public Methods

        /// <summary>
        /// The catalog name must match this catalog, ignoring case. A schema already present under
        /// the same key throws rather than being merged, so each schema can be added only once. The
        /// new schema is returned so the caller can add its tables.
        /// </summary>
        public SchemaDefinition AddSchema(string catalogName, string schemaName)
        {
            this.ValidateCatalogName(catalogName);

            string schemaKey = BaseDefinition.GetSchemaKey(catalogName, schemaName);
            SchemaDefinition schemaDefinition;
            if (this.SchemaDefinitions.TryGetValue(schemaKey, out schemaDefinition))
            {
                throw new Exception("Duplicate Schema");
            }
            else
            {
                schemaDefinition = new SchemaDefinition(this, schemaName);
                this.SchemaDefinitions.Add(schemaKey, schemaDefinition);

                return schemaDefinition;
            }
        }

        #endregion Public Methods
    }
}

/*
 * Holds one project's settings: where output goes, which database and namespace it uses, and
 * several word lists. It links to one DatabaseType through DatabaseTypeFK and the DatabaseType
 * navigation property.
 */
using System;

namespace DORDEREX.Data.Models
{
    public class Project
    {
        #region Public Properties
        public int ProjectPK { get; set; }
        public string Description { get; set; }
        public string DestinationFolder { get; set; }
        public int DatabaseTypeFK { get; set; }
        public string DatabaseName { get; set; }
        public string ConnectionString { get; set; }
        public string Namespace { get; set; }

        /// <summary>
        /// SaveProject sets AddedOn when it inserts a project and UpdatedOn when it updates one.
        /// </summary>
        public DateTime? AddedOn { get; set; }
        public DateTime? UpdatedOn { get; set; }

        public string LowercaseWords { get; set; }
        public string RemoveWordsAny { get; set; }
        public string RemoveWordsIfFirst { get; set; }
        public string RemoveWordsIfLast { get; set; }
        public string UppercaseWords { get; set; }
        #endregion Public Properties

        #region Public Virtual Properties
        /// <summary>
        /// Virtual, so the context can load it on access; GetProjectStatusList reads its
        /// Description.
        /// </summary>
        public virtual DatabaseType DatabaseType { get; set; }
        #endregion
    }
}

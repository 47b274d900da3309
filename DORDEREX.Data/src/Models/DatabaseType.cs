/*
 * Describes one kind of database, including its SchemaReader text, an optional inactive flag and
 * the projects that use it.
 */
using System;
using System.Collections.Generic;

namespace DORDEREX.Data.Models
{
    public class DatabaseType
    {
        public DatabaseType()
        {
            // Starts with an empty set, so Projects is never null on a newly built instance.
            Projects = new HashSet<Project>();
        }

        public int DatabaseTypePK { get; set; }
        public string Description { get; set; }
        public string SchemaReader { get; set; }
        public bool? Inactive { get; set; }
        public DateTime? AddedOn { get; set; }
        public DateTime? UpdatedOn { get; set; }

        public virtual ICollection<Project> Projects { get; set; }
    }
}

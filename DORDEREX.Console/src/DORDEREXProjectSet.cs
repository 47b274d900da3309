/*
 * Loads projects from ProjectBusinessObject into a collection, optionally narrowed to one primary
 * key or one exact description, sorted by Description and then ProjectPK. Each record is copied
 * into a DORDEREXProject, with null word-list settings turned into empty strings, and is kept only
 * if ValidateProjectSetting accepts it. Execute then runs the kept projects one after another in
 * that order.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using DORDEREX.Data.BusinessObjects;
using DORDEREX.Data.Models;

namespace DORDEREX.Console
{
    public class DORDEREXProjectSet : System.Collections.ObjectModel.Collection<DORDEREXProject>
    {
        public DORDEREXProjectSet()
            : base()
        {
            GetProjects();
        }

        public DORDEREXProjectSet(string projectDescription)
        {
            GetProjects(null, projectDescription);
        }

        public DORDEREXProjectSet(int projectPK)
        {
            GetProjects(projectPK);
        }

        /// <summary>
        /// Collection&lt;T&gt; wraps this list rather than copying it, and no database load takes
        /// place.
        /// </summary>
        public DORDEREXProjectSet(IList<DORDEREXProject> list)
            : base(list)
        {
        }

        public void Execute()
        {
            foreach (DORDEREXProject project in this)
                project.Execute();
        }

        protected void GetProjects(int? projectPK = null, string projectDescription = null)
        {
            using (ProjectBusinessObject pbo = new ProjectBusinessObject())
            {
                IEnumerable<Project> projects;

                projects = pbo.GetAllProjects();

                // A key takes precedence over a description. The description match is exact and
                // case-sensitive. With neither, all projects are kept.
                if (projectPK.HasValue)
                    projects = projects.Where(x => x.ProjectPK == projectPK);
                else if (projectDescription != null)
                    projects = projects.Where(x => x.Description == projectDescription);

                projects = projects.OrderBy(x => x.Description)
                    .ThenBy(x => x.ProjectPK);

                // The filtered and sorted query is deferred and runs here, inside the using block,
                // before the business object is disposed.
                foreach (Project project in projects)
                {
                    DORDEREXProject dorderexProject = new DORDEREXProject(project.ProjectPK)
                    {
                        Description = project.Description,
                        DestinationFolder = project.DestinationFolder,
                        DatabaseType = project.DatabaseType.SchemaReader,
                        DatabaseName = project.DatabaseName,
                        ConnectionString = project.ConnectionString,
                        Namespace = project.Namespace,
                        LowercaseWords = project.LowercaseWords ?? string.Empty,
                        RemoveWordsAny = project.RemoveWordsAny ?? string.Empty,
                        RemoveWordsIfFirst = project.RemoveWordsIfFirst ?? string.Empty,
                        RemoveWordsIfLast = project.RemoveWordsIfLast ?? string.Empty,
                        UppercaseWords = project.UppercaseWords ?? string.Empty
                    };

                    if (dorderexProject.ValidateProjectSetting())
                        this.Add(dorderexProject);
                }
            }
        }
    }
}

/*
 * Loads, creates, saves and deletes projects through the inherited _db context, and flattens
 * projects into status rows for listing. SaveProject treats a zero key as a new record and adds
 * it, and any other key as an update of the stored row. Each write method ends with its own
 * SaveChanges call.
 */
using DORDEREX.Data.Models;
using System.Collections.Generic;
using System.Linq;

namespace DORDEREX.Data.BusinessObjects
{
    public class ProjectBusinessObject : BaseBusinessObject
    {
        #region Constructors
        public ProjectBusinessObject()
        {
        }

        public ProjectBusinessObject(dorderexEntities context)
            : base(context)
        {
        }
        #endregion

        #region Public Methods
        public void DeleteProject(int? projectPK)
        {
            // If no project matches, Remove gets null and throws.
            _db.Projects.Remove(GetProject(projectPK));
            _db.SaveChanges();
        }

        public Project GetProject(int? projectPK)
        {
            // Returns null when nothing matches; DeleteProject and SaveProject pass this result on
            // without checking it.
            return _db.Projects.Where(p => p.ProjectPK == projectPK).FirstOrDefault();
        }

        public Project GetProject(string description)
        {
            // Matches the whole description exactly and returns the first match, or null if there
            // is none.
            return _db.Projects.Where(p => p.Description == description).FirstOrDefault();
        }

        public static IEnumerable<ProjectStatusModel> GetProjectStatusList(IEnumerable<Project> projects)
        {
            // ToList reads all projects first, so the projection then runs in memory; each
            // project's DatabaseType must be loaded or loadable, and a null one throws.
            return projects.ToList().Select(p => new ProjectStatusModel
            {
                ProjectPK = p.ProjectPK,
                Description = p.Description,
                DatabaseType = p.DatabaseType.Description,
                DatabaseName = p.DatabaseName
            });
        }

        public IEnumerable<Project> GetAllProjects()
        {
            return _db.Projects.OrderBy(p => p.ProjectPK);
        }

        public static Project NewProject()
        {
            // Gives a template connection string whose ServerName and DatabaseName parts are
            // placeholders; the project is not added to the context.
            return new Project
            {
                ConnectionString = "data source=ServerName;initial catalog=DatabaseName;integrated security=True;"
            };
        }

        public void SaveProject(Project p)
        {
            if (p.ProjectPK == 0)
            {
                TrimAllStrings(p);
                // Only a new project gets AddedOn; updates set UpdatedOn instead.
                p.AddedOn = GetCurrentDateTime();

                _db.Projects.Add(p);
            }
            else
            {
                var storedProject = GetProject(p.ProjectPK);
                // Copies p onto the tracked entity, leaving its key untouched; storedProject is
                // null if the key no longer exists.
                UpdateProperties(storedProject, p, "ProjectPK");
                storedProject.UpdatedOn = GetCurrentDateTime();
            }

            _db.SaveChanges();
        }
        #endregion
    }
}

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
            // If no project matches, x is null and Remove throws.
            var x = GetProject(projectPK);
            _db.Projects.Remove(x);
            _db.SaveChanges();
        }

        public Project GetProject(int? projectPK)
        {
            var x = _db.Projects.Where(p => p.ProjectPK == projectPK).FirstOrDefault();
            return x;
        }

        public Project GetProject(string description)
        {
            var x = _db.Projects.Where(p => p.Description == description).FirstOrDefault();
            return x;
        }

        public static IEnumerable<ProjectStatusModel> GetProjectStatusList(IEnumerable<Project> projects)
        {
            // ToList runs the query before projecting, so each DatabaseType is read by lazy
            // loading; a project with no loaded DatabaseType throws here.
            var ie = projects.ToList().Select(p => new ProjectStatusModel
            {
                ProjectPK = p.ProjectPK,
                Description = p.Description,
                DatabaseType = p.DatabaseType.Description,
                DatabaseName = p.DatabaseName
            });

            return ie;
        }

        public IEnumerable<Project> GetAllProjects()
        {
            // Returns a deferred query, so it runs each time it is enumerated and needs the
            // context still open.
            var ie = _db.Projects.OrderBy(p => p.ProjectPK);

            return ie;
        }

        public static Project NewProject()
        {
            // Only the connection string gets a starting value; it is a template with placeholders
            // to be replaced.
            var x = new Project
            {
                ConnectionString = "data source=ServerName;initial catalog=DatabaseName;integrated security=True;"
            };

            return x;
        }

        public void SaveProject(Project p)
        {
            // A key of zero marks a project not yet stored; any other value is treated as an
            // existing row.
            if (p.ProjectPK == 0)
            {
                // Strings are trimmed only on insert, not on update.
                TrimAllStrings(p);
                p.AddedOn = GetCurrentDateTime();

                _db.Projects.Add(p);
            }
            else
            {
                var x = GetProject(p.ProjectPK);
                // Copies p onto the tracked entity, leaving its key untouched; x is null if the
                // key no longer exists.
                UpdateProperties(x, p, "ProjectPK");
                x.UpdatedOn = GetCurrentDateTime();
            }

            _db.SaveChanges();
        }
        #endregion
    }
}

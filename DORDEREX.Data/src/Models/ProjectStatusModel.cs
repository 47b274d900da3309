/*
 * Flat row for project lists; DatabaseType holds the type's description text, not the entity.
 */
namespace DORDEREX.Data.Models
{
    public class ProjectStatusModel
    {
        public int ProjectPK { get; set; }
        public string Description { get; set; }
        public string DatabaseType { get; set; }
        public string DatabaseName { get; set; }
    }
}

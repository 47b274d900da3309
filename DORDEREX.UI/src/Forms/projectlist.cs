using System;
using System.Linq;
using System.Windows.Forms;
using DevExpress.XtraBars;
using DevExpress.XtraEditors;
using DORDEREX.Data.BusinessObjects;
using DORDEREX.Data.Models;
using DORDEREX.UI.Forms;

namespace DORDEREX.UI
{
    /// <summary>
    /// The start form: lists the stored projects and opens the maintenance form for them.
    /// </summary>
    public partial class ProjectList : XtraForm
    {
        #region Constructors
        public ProjectList()
        {
            InitializeComponent();
            LoadProjects();
        }
        #endregion

        #region Private Methods
        private int? GetSelectedProjectPK()
        {
            var project = grdProjects.CurrentRow == null ? null : grdProjects.CurrentRow.DataBoundItem as ProjectStatusModel;
            return project == null ? (int?)null : project.ProjectPK;
        }

        private void LoadProjects()
        {
            using (ProjectBusinessObject businessObject = new ProjectBusinessObject())
            {
                grdProjects.DataSource = ProjectBusinessObject.GetProjectStatusList(businessObject.GetAllProjects()).ToList();
            }
        }

        private void OpenProject(int? projectPK)
        {
            using (ProjectMaintenance projectMaintenance = new ProjectMaintenance(projectPK))
            {
                projectMaintenance.ShowDialog(this);
            }

            LoadProjects();
        }
        #endregion

        #region Control Events
        private void grdProjects_CellDoubleClick(object sender, DataGridViewCellEventArgs e)
        {
            if (e.RowIndex >= 0)
                OpenProject(GetSelectedProjectPK());
        }

        private void iDelete_ItemClick(object sender, ItemClickEventArgs e)
        {
            int? projectPK = GetSelectedProjectPK();
            if (projectPK == null)
                return;

            if (MessageBox.Show(this, "Delete the selected project?", "Delete", MessageBoxButtons.YesNo, MessageBoxIcon.Question, MessageBoxDefaultButton.Button2) != DialogResult.Yes)
                return;

            using (ProjectBusinessObject businessObject = new ProjectBusinessObject())
            {
                businessObject.DeleteProject(projectPK);
            }

            LoadProjects();
        }

        private void iEdit_ItemClick(object sender, ItemClickEventArgs e)
        {
            if (GetSelectedProjectPK() != null)
                OpenProject(GetSelectedProjectPK());
        }

        private void iNew_ItemClick(object sender, ItemClickEventArgs e)
        {
            OpenProject(null);
        }
        #endregion
    }
}

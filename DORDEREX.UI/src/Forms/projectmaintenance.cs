/*
 * Edits one Project record: the constructor loads the record or a new one, fills the database-type
 * lookup, binds each editor to a Project property, hooks change tracking and points the error
 * provider at the record. Editors write their values into _Project through data binding, and
 * IsModified records whether any tracked editor changed after the form was shown. Save paths make
 * the focused editor validate, check the required fields, save through ProjectBusinessObject, and
 * then close the form or start the console. Closing or running with unsaved changes first asks
 * whether to save. Test buttons hand _Project to a background worker whose progress and completion
 * drive a modal status dialog.
 */
using System;
using System.ComponentModel;
using System.Diagnostics;
using System.Linq;
using System.Text;
using System.Windows.Forms;
using DevExpress.XtraBars;
using DevExpress.XtraEditors;
using DevExpress.XtraEditors.Controls;
using DevExpress.XtraEditors.DXErrorProvider;
using DevExpress.XtraEditors.Repository;
using DORDEREX.Console;
using DORDEREX.Data.BusinessObjects;
using DORDEREX.Data.Models;
namespace DORDEREX.UI.Forms
{
    public partial class ProjectMaintenance : XtraForm
    {
        /// <summary>
        /// The one record every editor and the error provider are bound to; it is assigned only in
        /// InitializeData, before any binding is added.
        /// </summary>
        private Project _Project;
        /// <summary>
        /// Set by EditValueChanged on the tracked editors and cleared on Shown, on cancel and after
        /// a successful save; OnFormClosing and iRun read it to decide whether to ask about saving.
        /// </summary>
        private bool IsModified;
        /// <summary>
        /// Data source of the database-type lookup; InitializeControl_DatabaseType replaces this
        /// empty list with the loaded rows.
        /// </summary>
        private BindingList<DatabaseType> DatabaseTypeList = new BindingList<DatabaseType>();

        #region Constructors
        /// <summary>
        /// InitializeData must run first because the binding and error-provider steps read
        /// _Project; the lookup gets its data source before the bindings are added.
        /// </summary>
        public ProjectMaintenance(int? projectPK = null)
        {
            InitializeComponent(); 
            InitializeData(projectPK);
            InitializeControl_DatabaseType();
            InitializeControlsDataBinding();
            InitializeControlsValidation();
            InitializeErrorProvider();
        }
        #endregion

        #region Events
        private void ProjectMaintenance_Shown(object sender, EventArgs e)
        {
            // Clears the flag once the form is on screen, so only edits made after that point, not
            // changes raised while the editors were being filled, lead to a save prompt.
            IsModified = false;
        }
        private void BaseEdit_EditValueChanged(object sender, EventArgs eventArgs)
        {
            IsModified = true;
        }
        #endregion

        #region Private Methods

        //routines to support iCancel, onFormClosing
        private void CancelAndClose()
        {
            // Cleared before Close, which raises OnFormClosing with UserClosing, so the save
            // prompt is skipped and the unsaved edits are dropped.
            IsModified = false;
            Close();
        }

        //routine to support save logic in onFormClosing, iSave, iSaveAndNew
        private void ForceValidation()
        {
            // Bindings added with DataBindings.Add update the source on validation, so without
            // this the value still in the focused editor would not reach _Project before HasErrors
            // and SaveProject read it.
            Control control = this.ActiveControl;

            // Descends through nested container controls to reach the innermost focused control.
            while (control is ContainerControl)
            {
                control = ((ContainerControl)control).ActiveControl;
            }

            //WinForms (XtraEditors) quirk: a BaseEdit active control will be a TextBoxMask, not a BaseEdit like we need.
            if (control is TextBoxMaskBox) control = control.Parent;

            // When the focus is not on an editor, for example on a button, nothing is validated.
            if (control is BaseEdit) ((BaseEdit)control).DoValidate();
        }

        //routine to support errorprovider anywhere business logic isn't done in database code
        private bool HasErrors()
        {
            // Cleared first so a field fixed since the last attempt loses its mark; each check
            // reads _Project, not the editor text.
            dxErrorProvider.ClearErrors();

            if (string.IsNullOrWhiteSpace(_Project.Description))
            {
                dxErrorProvider.SetError(this.txtDescription, String.Format
                   ("The {0} field is required.", lblDescription.Text));
            }

            if (string.IsNullOrWhiteSpace(_Project.DestinationFolder))
            {
                dxErrorProvider.SetError(this.txtDestinationFolder, String.Format
                   ("The {0} field is required.", lblDestinationFolder.Text));
            }

            // Zero counts as no type chosen; the lookup does not accept null input.
            if (_Project.DatabaseTypeFK == 0)
            {
                dxErrorProvider.SetError(this.cboDatabaseTypeFK, String.Format
                   ("The {0} field is required.", lblDatabaseTypeFK.Text));
            }

            if (string.IsNullOrWhiteSpace(_Project.DatabaseName))
            {
                dxErrorProvider.SetError(this.txtDatabaseName, String.Format
                   ("The {0} field is required.", lblDatabaseName.Text));
            }

            if (string.IsNullOrWhiteSpace(_Project.ConnectionString))
            {
                dxErrorProvider.SetError(this.txtConnectionString, String.Format
                   ("The {0} field is required.", lblConnectionString.Text));
            }

            if (string.IsNullOrWhiteSpace(_Project.Namespace))
            {
                dxErrorProvider.SetError(this.txtNamespace, String.Format
                   ("The {0} field is required.", lblNamespace.Text));
            }

            // True when any check above set an error; callers then return without saving, leaving
            // the marks visible.
            return dxErrorProvider.HasErrors;
        }

        //routines to support initialize controls
        private void InitializeData(int? projectPK)
        {
            using (ProjectBusinessObject boProject = new ProjectBusinessObject())
            {
                // When GetProject returns null, a fresh record from NewProject is edited instead,
                // so the form always has a record to bind.
                _Project = boProject.GetProject(projectPK) ?? ProjectBusinessObject.NewProject();
            }
        }
        private void InitializeControlsDataBinding()
        {
            // The key editor is disabled and read-only, so this binding only displays the value.
            txtProjectPK.DataBindings.Add("EditValue", _Project, "ProjectPK");
            txtDescription.DataBindings.Add("EditValue", _Project, "Description");
            txtDestinationFolder.DataBindings.Add("EditValue", _Project, "DestinationFolder");
            cboDatabaseTypeFK.DataBindings.Add("EditValue", _Project, "DatabaseTypeFK");
            txtDatabaseName.DataBindings.Add("EditValue", _Project, "DatabaseName");
            txtConnectionString.DataBindings.Add("EditValue", _Project, "ConnectionString");
            txtNamespace.DataBindings.Add("EditValue", _Project, "Namespace");
            txtLowercaseWords.DataBindings.Add("EditValue", _Project, "LowercaseWords");
            txtRemoveWordsAny.DataBindings.Add("EditValue", _Project, "RemoveWordsAny");
            txtRemoveWordsIfFirst.DataBindings.Add("EditValue", _Project, "RemoveWordsIfFirst");
            txtRemoveWordsIfLast.DataBindings.Add("EditValue", _Project, "RemoveWordsIfLast");
            txtUppercaseWords.DataBindings.Add("EditValue", _Project, "UppercaseWords");
        }
        private void InitializeControlsValidation()
        {
            // Only editors that are direct children of a top-level GroupControl are hooked; an
            // editor placed anywhere else would not set IsModified.
            foreach (GroupControl groupControl in Controls.OfType<GroupControl>())
            {
                foreach (Control subcontrol in groupControl.Controls)
                {
                    if (subcontrol is BaseEdit)
                    {
                        BaseEdit control = (BaseEdit)subcontrol;
                        control.EditValueChanged += new EventHandler(this.BaseEdit_EditValueChanged);
                    }
                }
            }
        }
        private void InitializeErrorProvider()
        {
            dxErrorProvider.DataSource = _Project;
        }

        //routines to support populate controls
        private void InitializeControl_DatabaseType()
        {
            using (DatabaseTypeBusinessObject boDatabaseType = new DatabaseTypeBusinessObject())
            {
                // ToList enumerates the rows inside the using block, while the business object is
                // not yet disposed.
                DatabaseTypeList = new BindingList<DatabaseType>(boDatabaseType.GetAllDatabaseTypes().ToList());
            }

            cboDatabaseTypeFK.Properties.DataSource = DatabaseTypeList;
            cboDatabaseTypeFK.Properties.DisplayMember = "Description";
            // The selected row's DatabaseTypePK is the value the binding writes to
            // _Project.DatabaseTypeFK, while Description is the text shown.
            cboDatabaseTypeFK.Properties.ValueMember = "DatabaseTypePK";
            cboDatabaseTypeFK.Properties.Columns.AddRange(new[] {
                 new LookUpColumnInfo("Description", 0),
                 new LookUpColumnInfo("Inactive", 0)});
            cboDatabaseTypeFK.Properties.BestFitMode = DevExpress.XtraEditors.Controls.BestFitMode.BestFitResizePopup;
            cboDatabaseTypeFK.Properties.SearchMode = DevExpress.XtraEditors.Controls.SearchMode.AutoComplete;
            // Autocomplete searches column 0, the Description column added above.
            cboDatabaseTypeFK.Properties.AutoSearchColumnIndex = 0;
        }
        protected override void OnFormClosing(FormClosingEventArgs e)
        {
            base.OnFormClosing(e);

            // Only closes started by the user, including calls to Close, prompt, and only with
            // unsaved edits; Cancel is the default button.
            if (e.CloseReason == CloseReason.UserClosing && IsModified)
            {
                DialogResult result = MessageBox.Show(this,
                                            "Save Changes?",
                                            "Close",
                                            MessageBoxButtons.YesNoCancel,
                                            MessageBoxIcon.Question,
                                            MessageBoxDefaultButton.Button3);

                switch (result)
                {
                    case DialogResult.Yes:
                        SaveAndClose();
                        // SaveAndClose clears IsModified only on success, and its own Close call
                        // sees the flag already false, so it does not prompt again; on a
                        // validation error or failed save the flag stays true and this close is
                        // cancelled.
                        e.Cancel = IsModified;
                        break;
                    case DialogResult.No:
                        // No closes without saving, discarding the edits in _Project.
                        break;
                    case DialogResult.Cancel:
                        e.Cancel = true;
                        break;
                }
            }
        }
        private void RunNow()
        {
            ProcessStartInfo startInfo = new ProcessStartInfo();
            string description;
            using (ProjectBusinessObject boProject = new ProjectBusinessObject())
            {
                // The console loads the project by its stored description, so unsaved edits to it
                // are not passed; a project never saved has no stored row and passes its own.
                description = (boProject.GetProject(_Project.ProjectPK) ?? _Project).Description;
            }
            // A description such as My "App" becomes --project "My \"App\"" --pause.
            startInfo.Arguments = string.Format("--project {0} --pause", QuoteArgument(description));
            startInfo.ErrorDialog = true;
            // With shell execute, a failure to start the console shows the system error dialog
            // owned by this form.
            startInfo.ErrorDialogParentHandle = this.Handle;
            startInfo.FileName = "dorderex.console.exe";
            startInfo.UseShellExecute = true;
            startInfo.WindowStyle = ProcessWindowStyle.Normal;

            // The returned Process only holds a handle to the console, which runs on without it.
            Process.Start(startInfo)?.Dispose();
        }
        /// <summary>
        /// Wraps the value in quotes for one command-line argument: backslashes stay literal unless
        /// they come before a quote, so a run of n backslashes before a quote becomes 2n+1 followed
        /// by the quote, and a run at the end is doubled because the closing quote follows it. Null
        /// becomes "". Example: C:\a\ gives "C:\a\\", and a\"b gives a\\\"b.
        /// </summary>
        private static string QuoteArgument(string value)
        {
            if (value == null) value = string.Empty;

            StringBuilder builder = new StringBuilder("\"");
            int backslashes = 0;

            foreach (char character in value)
            {
                if (character == '\\')
                {
                    backslashes++;
                    // Backslashes are only counted here; how many are written depends on the next
                    // character.
                    continue;
                }

                if (character == '"') builder.Append('\\', backslashes * 2 + 1);
                else builder.Append('\\', backslashes);

                builder.Append(character);
                backslashes = 0;
            }

            builder.Append('\\', backslashes * 2);
            builder.Append('"');
            return builder.ToString();
        }
        private void SaveAndClose()
        {
            // Validation must come first so the focused editor's value is already in _Project when
            // HasErrors checks it.
            ForceValidation();

            if (HasErrors()) return;

            try
            {   
                using (ProjectBusinessObject businessObject = new ProjectBusinessObject())
                {
                    // Any exception from the save skips the reset and close, so the form stays
                    // open with IsModified still true.
                    businessObject.SaveProject(_Project);
                }

                // Cleared before Close so OnFormClosing does not ask to save again.
                IsModified = false;
                this.Close();
            }
            catch (Exception ex)
            {
                while (ex.InnerException != null) ex = ex.InnerException;

                string message = String.Format("Error: {0}.", ex.Message);
                MessageBox.Show(this, message, "Save and Close", MessageBoxButtons.OK, MessageBoxIcon.Error);
            }              
        }
        private void SaveAndRun()
        {
            ForceValidation();

            if (HasErrors()) return;
            
            try
            {
                using (ProjectBusinessObject businessObject = new ProjectBusinessObject())
                {
                    businessObject.SaveProject(_Project);
                }

                IsModified = false;
                // Runs only after a successful save, so the stored description that RunNow reads
                // matches the one just entered; an error from starting the console is also
                // reported under the Save and Run title.
                RunNow();
            }
            catch (Exception ex)
            {
                while (ex.InnerException != null) ex = ex.InnerException;

                string message = String.Format("Error: {0}.", ex.Message);
                MessageBox.Show(this, message, "Save and Run", MessageBoxButtons.OK, MessageBoxIcon.Error);
            }      
        }
        #endregion

        #region Control Events: Button
        private void cmdTestDatabaseSettings_Click(object sender, EventArgs e)
        {
            using (ProcessStatus processStatus = new ProcessStatus())
            {
                processStatus.Text = "Test Database Settings";

                using (TestDatabaseSettings settingsTest = new TestDatabaseSettings())
                {
                    // Handlers are attached before RunWorkerAsync so no progress or completion
                    // event is missed: the dialog's Cancel calls the worker's Cancel, and the
                    // worker's progress and completion go to the dialog.
                    processStatus.Cancel += settingsTest.Cancel;
                    settingsTest.ProgressChanged += processStatus.ProgressChanged;
                    settingsTest.RunWorkerCompleted += processStatus.RunWorkerCompleted;
                    // The worker receives the in-memory _Project, so unsaved edits are tested too.
                    settingsTest.RunWorkerAsync(_Project);
                }

                // Blocks until the status dialog closes.
                processStatus.ShowDialog(this);   
            }
        }
        private void cmdTestProjectSettings_Click(object sender, EventArgs e)
        {
            using (ProcessStatus processStatus = new ProcessStatus())
            {
                processStatus.Text = "Test Project Settings";

                using (TestProjectSettings settingsTest = new TestProjectSettings())
                {
                    processStatus.Cancel += settingsTest.Cancel;
                    settingsTest.ProgressChanged += processStatus.ProgressChanged;
                    settingsTest.RunWorkerCompleted += processStatus.RunWorkerCompleted;
                    settingsTest.RunWorkerAsync(_Project);
                }

                processStatus.ShowDialog(this);   
            }
        }
        #endregion

        #region Control Events: BarButtonItem

        private void iCancel_ItemClick(object sender, ItemClickEventArgs e)
        {
            // Closes without asking, even with unsaved edits; nothing is saved.
            CancelAndClose();
        }
        private void iRun_ItemClick(object sender, ItemClickEventArgs e)
        {
            if (IsModified)
            {
                // Cancel is the default button; Yes runs only if the save succeeds, No runs
                // without saving, so the console gets the stored description, and Cancel does
                // nothing.
                DialogResult result = MessageBox.Show(this,
                                                      "Save Changes?",
                                                      "Run Now",
                                                      MessageBoxButtons.YesNoCancel,
                                                      MessageBoxIcon.Question,
                                                      MessageBoxDefaultButton.Button3);

                switch (result)
                {
                    case DialogResult.Yes:
                        SaveAndRun();
                        break;
                    case DialogResult.No:
                        RunNow();
                        break;
                    case DialogResult.Cancel:
                        break;
                }
            }
            else
            {
                RunNow();
            }
           
        }
        private void iSave_ItemClick(object sender, ItemClickEventArgs e)
        {
            // The form closes only when validation and the save both succeed.
            SaveAndClose();
        }
        #endregion
    }
}

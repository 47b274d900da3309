/*
 * Starts the desktop application and reports any unhandled exception in a message box. The
 * exception handler is attached first. Visual styles and the skin are set next, and the
 * `DataDirectory` data slot is pointed at a common data path. The database is then created and
 * migrated, and finally `ProjectList` runs as the main form. The handler walks the exception
 * chain, formats each level with `GetErrorDetails`, shows the text, then exits.
 */
using System;
using System.Windows.Forms;
using DevExpress.Skins;
using DevExpress.LookAndFeel;
using System.Text;
using DevExpress.UserSkins;

namespace DORDEREX.UI
{
    static class Program
    {
        /// <summary>
        /// The main entry point for the application.
        /// </summary>
        [STAThread]
        static void Main()
        {
           
            // add error handling
            // Registered before any other startup step, so a failure while creating or migrating
            // the database also reaches the handler.
            AppDomain.CurrentDomain.UnhandledException +=
                new UnhandledExceptionEventHandler(ApplicationErrorHandler);

            // These two calls must come before any window is created, and
            // `SetCompatibleTextRenderingDefault` throws if a window already exists.
            Application.EnableVisualStyles();
            Application.SetCompatibleTextRenderingDefault(false);
  
            BonusSkins.Register();
            SkinManager.EnableFormSkins();
            // The skin is chosen before the first form is built, so `ProjectList` opens already
            // drawn with it.
            UserLookAndFeel.Default.SetSkinStyle("DevExpress Style");

            // Declare application connection location
            AppDomain.CurrentDomain.SetData("DataDirectory", Common.AssemblyInfoHelper.CommonDataPath);
            
            // Creation runs before migration so that the migrations find a database, and both
            // calls use the same connection string name.
            DORDEREX.Migration.DbManager.CreateDatabase("dorderexConnectionString");
            DORDEREX.Migration.DbManager.MigrateUp("dorderexConnectionString");

            Application.Run(new ProjectList());

        }

        #region Error Handler

        /// <summary>
        /// Global error handler.
        /// </summary>
        private static void ApplicationErrorHandler(object sender,
            UnhandledExceptionEventArgs args)
        {
            Exception oException = (Exception)args.ExceptionObject;
            string msgTitle = string.Format("{0} Error",
                Common.AssemblyInfoHelper.Product);
            StringBuilder msg = new StringBuilder(
                "An unexpected error has occured.");

            msg.AppendLine();

            // Outermost exception first. A wrapper with one inner exception, for example, yields
            // two "Error:" sections.
            do
            {
                msg.AppendLine(string.Format("{0}Error: {1}",
                    Environment.NewLine, GetErrorDetails(oException)));
                oException = oException.InnerException;
            } while (oException != null);

            MessageBox.Show(msg.ToString(), msgTitle,
                MessageBoxButtons.OK, MessageBoxIcon.Error);

            // Runs only after the user dismisses the box.
            Application.Exit();
        }

        /// <summary>
        /// Format error message.
        /// </summary>
        private static string GetErrorDetails(Exception e)
        {
            // The leading blank line puts the details under the "Error:" label.
            StringBuilder msg = new StringBuilder();
            msg.AppendLine();
            msg.AppendLine(string.Format("Data: {0}", e.Data));
            msg.AppendLine(string.Format("HelpLink: {0}", e.HelpLink));
            msg.AppendLine(string.Format("InnerException: {0}", e.InnerException));
            msg.AppendLine(string.Format("Message: {0}", e.Message));
            msg.AppendLine(string.Format("Source: {0}", e.Source));
            msg.AppendLine(string.Format("TargetSite: {0}", e.TargetSite));
            msg.AppendLine("StackTrace:");
            msg.AppendLine(e.StackTrace);
            return msg.ToString();
        }
        #endregion
    }
}

using System;
using System.IO;
using System.Reflection;

namespace DORDEREX.Common
{
    /// <summary>
    /// Reads the product, company, copyright and version attributes set once in the build files,
    /// and gives the folder of the local database.
    /// </summary>
    public static class AssemblyInfoHelper
    {
        #region Public Properties

        /// <summary>
        /// The folder of the local database, also set as |DataDirectory|. The console and the UI
        /// get the same folder; it is created when missing.
        /// </summary>
        public static string CommonDataPath
        {
            get
            {
                string path = Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.CommonApplicationData), Company, Product);
                Directory.CreateDirectory(path);
                return path;
            }
        }

        public static string Company
        {
            get { return GetAttribute<AssemblyCompanyAttribute>().Company; }
        }

        /// <summary>
        /// The copyright year alone.
        /// </summary>
        public static string Copyright
        {
            get { return GetAttribute<AssemblyCopyrightAttribute>().Copyright; }
        }

        public static string Product
        {
            get { return GetAttribute<AssemblyProductAttribute>().Product; }
        }

        /// <summary>
        /// The product followed by its version, e.g. "DORDEREX 1.3.0.0".
        /// </summary>
        public static string VersionedProduct
        {
            get { return String.Format("{0} {1}", Product, typeof(AssemblyInfoHelper).Assembly.GetName().Version); }
        }

        #endregion Public Properties

        #region Private Methods

        private static T GetAttribute<T>() where T : Attribute
        {
            return (T)Attribute.GetCustomAttribute(typeof(AssemblyInfoHelper).Assembly, typeof(T));
        }

        #endregion Private Methods
    }
}

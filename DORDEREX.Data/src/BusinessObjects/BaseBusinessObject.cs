using DORDEREX.Data.Models;
using System;
using System.Linq;

namespace DORDEREX.Data.BusinessObjects
{
    /// <summary>
    /// Base of the business objects: holds the context, and disposes it only when it made it.
    /// </summary>
    public class BaseBusinessObject : IDisposable
    {
        #region Constructors
        public BaseBusinessObject()
        {
            _db = new dorderexEntities();
            _ownsContext = true;
        }

        public BaseBusinessObject(dorderexEntities context)
        {
            _db = context;
        }
        #endregion

        #region Public Methods
        public void Dispose()
        {
            if (_ownsContext && _db != null)
            {
                _db.Dispose();
                _db = null;
            }
        }
        #endregion

        #region Protected Methods
        protected static DateTime GetCurrentDateTime()
        {
            return DateTime.Now;
        }

        /// <summary>
        /// Trims every readable and writable string property of the object.
        /// </summary>
        protected static void TrimAllStrings(object o)
        {
            foreach (var property in o.GetType().GetProperties().Where(x => x.PropertyType == typeof(string) && x.CanRead && x.CanWrite))
            {
                var value = (string)property.GetValue(o);
                if (value != null)
                    property.SetValue(o, value.Trim());
            }
        }

        /// <summary>
        /// Copies the scalar properties of source onto target, except the named ones. Navigation
        /// properties are not read, since source may come from a context that is already disposed.
        /// </summary>
        protected static void UpdateProperties(object target, object source, params string[] excludedProperties)
        {
            foreach (var property in source.GetType().GetProperties().Where(x => x.CanRead && x.CanWrite && !excludedProperties.Contains(x.Name)))
            {
                var type = Nullable.GetUnderlyingType(property.PropertyType) ?? property.PropertyType;
                if (type.IsPrimitive || type.IsEnum || type == typeof(string) || type == typeof(decimal) || type == typeof(DateTime))
                    target.GetType().GetProperty(property.Name).SetValue(target, property.GetValue(source));
            }
        }
        #endregion

        #region Protected Fields
        protected dorderexEntities _db;
        #endregion

        #region Private Fields
        private readonly bool _ownsContext;
        #endregion
    }
}

using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using System.IO;
using System.Text.RegularExpressions;

namespace DORDEREX.Console
{
    /// <summary>
    /// Generates the MetaData CS file
    /// </summary>
    internal class MetaDataWriter : StreamWriter
    {
        /// <summary>
        /// Gets or sets the name of the class.
        /// </summary>
        /// <value>The name of the class.</value>
        public string ClassName { get; set; }
        /// <summary>
        /// Gets or sets the namespace.
        /// </summary>
        /// <value>The namespace.</value>
        public string Namespace { get; set; }

        private readonly string _IndentPartialClass = new string(' ', 4);
        private readonly string _IndentClass = new string(' ', 8);
        private readonly string _IndentProperty = new string(' ', 12);

        /// <summary>
        /// Contains a list of words to be made lowercase in the DisplayName
        /// </summary>
        /// <value>The lowercase words.</value>
        public List<string> LowercaseWords = new List<string>();
        /// <summary>
        /// Contains a list of words that will be removed from the DisplayName
        /// </summary>
        /// <value>The remove words any.</value>
        public List<string> RemoveWordsAny = new List<string>();
        /// <summary>
        /// Contains a list of words that will be removed from the DisplayName if they are the first word of the column
        /// </summary>
        /// <value>The remove words if first.</value>
        public List<string> RemoveWordsIfFirst = new List<string>();
        /// <summary>
        /// Contains a list of words that will be removed from the DisplayName if they are the last word of the column
        /// </summary>
        /// <value>The remove words if last.</value>
        public List<string> RemoveWordsIfLast = new List<string>();
        /// <summary>
        /// Contains a list of words to be made uppercase in the DisplayName
        /// </summary>
        /// <value>The uppercase words.</value>
        public List<string> UppercaseWords = new List<string>();
        /// <summary>
        /// Initializes a new instance of the <see cref="MetaDataWriter"/> class.
        /// </summary>
        /// <param name="path">The path (filename).</param>
        /// <param name="append">if set to <c>true</c> [append].</param>
        public MetaDataWriter(string path, bool append)
            : base(path, append)
        {
        }	

        /// <summary>
        /// Writes the specified <see cref="TableDefinition"/>.
        /// </summary>
        /// <param name="td">The <see cref="TableDefinition"/>.</param>
        public void Write(TableDefinition td)
        {
            // Order matters: each Begin writes an opening brace that the matching End, in reverse
            // order, closes.
            WriteNamespaceBegin();

            WritePartialClassBegin(td);
            WriteClassBegin(td);

            WriteClassProperties(td);

            WriteClassEnd();
            WritePartialClassEnd();
            WriteNamespaceEnd();
        }

        /// <summary>
        /// Gets the type of the data.
        /// </summary>
        /// <param name="propertyType">Type of the property.</param>
        /// <param name="size">The size.</param>
        /// <returns>System.String.</returns>
		protected string GetDataType(string propertyType, int size)
        {
            var dataType = string.Empty;
            // A string of size 0 or less, such as -1 for max-length columns, becomes a multiline
            // text field.
            if (propertyType.Equals("String") && (size < 1))
            {
                dataType = "[DataType(DataType.MultilineText)]";
            }
            return dataType;
        }

        /// <summary>
        /// Gets the display name.
        /// </summary>
        /// <param name="columnName">Name of the column.</param>
        /// <returns>System.String.</returns>
        protected string GetDisplayName(string columnName)
        {
            // Steps run in order on the split words, for example "tblCustomerID" becomes "tbl
            // Customer ID"; casing rules are applied last so removal compares the split words.
            columnName = SplitCamelCase(columnName);
            columnName = GetRemoveWordsAny(columnName);
            columnName = GetRemoveWordsIfFirst(columnName);
            columnName = GetRemoveWordsIfLast(columnName);
            columnName = GetUppercaseWords(columnName);
            columnName = GetLowercaseWords(columnName);

            return string.Format("[DisplayName(\"{0}\")]", columnName);
        }

        /// <summary>
        /// Gets the lowercase words.
        /// </summary>
        /// <param name="inValue">The in value.</param>
        /// <returns>System.String.</returns>
        protected string GetLowercaseWords(string inValue)
        {
            // A trailing space lets each word match only when followed by a space, so the last
            // word also matches; it is trimmed off again below.
            var outValue = inValue + " ";
            foreach (var item in LowercaseWords)
            {
                // The replacement is the list entry itself, so a match in any case is rewritten to
                // the spelling stored in the list. Only whole words match.
                outValue = Regex.Replace(outValue, "(?<=^| )" + item + " ", item + " ", RegexOptions.IgnoreCase);
            }
            return outValue.TrimEnd();
        }

        /// <summary>
        /// Gets the type of the property.
        /// </summary>
        /// <param name="ct">The Column Type.</param>
        /// <returns>System.String.</returns>
		protected string GetPropertyType(ColumnType ct)
        {
            switch (ct)
            {
                case ColumnType.BigInt: return "Int64";
                case ColumnType.Binary: return "Byte[]";
                case ColumnType.Bit: return "Boolean";
                case ColumnType.Char: return "String";
                case ColumnType.Date: return "DateTime";
                case ColumnType.DateTime: return "DateTime";
                case ColumnType.DateTime2: return "DateTime";
                case ColumnType.DateTimeOffset: return "DateTimeOffset";
                case ColumnType.Decimal: return "Decimal";
                case ColumnType.DoublePrecision: return "Double";
                case ColumnType.Float: return "Double";
                case ColumnType.Int: return "Int32";
                case ColumnType.Image: return "System.Drawing.Image"; // Changed from just "Image", because of possible ambiguous conflict with System.Drawing
                case ColumnType.Money: return "Decimal";
                case ColumnType.nChar: return "String";
                case ColumnType.nText: return "String";
                case ColumnType.Numeric: return "Decimal";
                case ColumnType.nVarchar: return "String";
                case ColumnType.Real: return "Single";
                case ColumnType.SmallDateTime: return "DateTime";
                case ColumnType.SmallInt: return "Int16";
                case ColumnType.SmallMoney: return "Decimal";
                case ColumnType.Text: return "String";
                case ColumnType.Time: return "TimeSpan";
                case ColumnType.Timestamp: return "Byte[]";
                case ColumnType.TinyInt: return "Byte";
                case ColumnType.UniqueIdentifier: return "Guid";
                case ColumnType.VarChar: return "String";
                case ColumnType.VarBinary: return "Byte[]";
                case ColumnType.Xml: return "String";
                // Unmapped types produce "???", which will not compile in the generated file.
                default: return "???";
            }
        }

        /// <summary>
        /// Gets the remove words any.
        /// </summary>
		/// <param name="inValue">The in value.</param>
		/// <returns>System.String.</returns>
        protected string GetRemoveWordsAny(string inValue)
        {
            // Removal is case-sensitive and exact per word; words not in the list all stay.
            return string.Join(" ", inValue.Split(new[] { ' ' }, StringSplitOptions.RemoveEmptyEntries).Where(x => !RemoveWordsAny.Contains(x)));
        }

        /// <summary>
        /// Gets the remove words if first.
        /// </summary>
        /// <param name="inValue">The in value.</param>
        /// <returns>System.String.</returns>
        protected string GetRemoveWordsIfFirst(string inValue)
        {
            var outValue = inValue;
            var firstWord = inValue.Split(' ').FirstOrDefault();
            foreach (var item in RemoveWordsIfFirst)
            {
                if (string.Compare(firstWord, item, StringComparison.OrdinalIgnoreCase) == 0)
                {
                    // Math.Min keeps a one-word value inside the string, so "tbl" alone becomes an
                    // empty string.
                    outValue = inValue.Substring(Math.Min(inValue.Length, item.Length + 1)); // includes the space between
                    break;
                }
            }
            return outValue;
        }

        /// <summary>
        /// Gets the remove words if last.
        /// </summary>
        /// <param name="inValue">The in value.</param>
        /// <returns>System.String.</returns>
        protected string GetRemoveWordsIfLast(string inValue)
        {
            var outValue = inValue;
            var lastWord = inValue.Split(' ').LastOrDefault();
            foreach (var item in RemoveWordsIfLast)
            {
                if (string.Compare(lastWord, item, StringComparison.OrdinalIgnoreCase) == 0)
                {
                    // Math.Max keeps a one-word value from going negative, so "Id" alone becomes
                    // an empty string.
                    outValue = inValue.Substring(0, Math.Max(0, (outValue.Length - item.Length) - 1)); // includes the space between
                    break;
                }
            }
            return outValue;
        }

        /// <summary>
        /// Determines whether [is property type string] [the specified ct].
        /// </summary>
        /// <param name="ct">The ct.</param>
        /// <returns><c>true</c> if [is property type string] [the specified ct]; otherwise, <c>false</c>.</returns>
        protected bool IsPropertyTypeString(ColumnType ct)
        {
            switch (ct)
            {
                case ColumnType.Char: return true;
                case ColumnType.nChar: return true;
                case ColumnType.nText: return true;
                case ColumnType.nVarchar: return true;
                case ColumnType.Text: return true;
                case ColumnType.VarChar: return true;
                default: return false;
            }
        }

        /// <summary>
        /// Splits the camel case.
        /// </summary>
        /// <param name="inValue">The in value.</param>
        /// <returns>System.String.</returns>
        protected string SplitCamelCase(string inValue)
        {
            // The first pass splits acronyms before a capitalized word ("IDNumber" to "ID
            // Number"); the second splits lower-to-upper ("firstName" to "first Name").
            return Regex.Replace(Regex.Replace(inValue, @"(\P{Ll})(\P{Ll}\p{Ll})", "$1 $2"), @"(\p{Ll})(\P{Ll})", "$1 $2");
        }

        /// <summary>
        /// Gets the uppercase words.
        /// </summary>
        /// <param name="inValue">The in value.</param>
        /// <returns>System.String.</returns>
        protected string GetUppercaseWords(string inValue)
        {
            var outValue = inValue + " ";
            foreach (var item in UppercaseWords)
            {
                // The replacement is the list entry itself, so "Id" in the list turns "id" into
                // "Id", respecting the stored spelling. Only whole words match.
                outValue = Regex.Replace(outValue, "(?<=^| )" + item + " ", item + " ", RegexOptions.IgnoreCase);
            }
            return outValue.TrimEnd();
        }

        /// <summary>
        /// Writes the class begin.
        /// </summary>
        /// <param name="td">The <see cref="TableDefinition"/>.</param>
		protected void WriteClassBegin(TableDefinition td)
        {
            // Without a class name, the metadata class is the table name plus "Metadata", which
            // must match the MetadataType attribute below.
            if (string.IsNullOrWhiteSpace(ClassName))
            {
                WriteLine(_IndentClass + "class {0}Metadata", td.TableName);
            }
            else
            {
                WriteLine(_IndentClass + "class {0}", ClassName);
            }
            WriteLine(_IndentClass + "{");
        }

        /// <summary>
        /// Writes the class end.
        /// </summary>
        protected void WriteClassEnd()
        {
            WriteLine(_IndentClass + "}");
        }

        /// <summary>
        /// Writes the class properties.
        /// </summary>
        /// <param name="td">The <see cref="TableDefinition"/>.</param>
        protected void WriteClassProperties(TableDefinition td)
        {
            var index = 0;
            // Columns are written in ordinal order, not in dictionary order.
            foreach (var row in td.ColumnDefinitions.Values.OrderBy(x => x.OrdinalPosition))
            {
                index++;
                // Comparing the count to Count marks only the final column, which gets no blank
                // line after it.
                WriteCodeCreateColumn(row, index == td.ColumnDefinitions.Count);
            }
        }

        /// <summary>
        /// Writes the code create column.
        /// </summary>
        /// <param name="cd">The <see cref="ColumnDefinition"/>.</param>
        /// <param name="lastColumn">if set to <c>true</c> this is the last column.</param>
		protected void WriteCodeCreateColumn(ColumnDefinition cd, bool lastColumn)
        {
            var sb = new StringBuilder();

            var propertyType = GetPropertyType(cd.Type);

            // 1.1.0.0 added support for property data annotations
            // 1.3.0.0 added Metadata class
            string dataType = GetDataType(propertyType, cd.Size);
            bool propertyTypeString = IsPropertyTypeString(cd.Type);

            // Primary keys get only HiddenInput, with no display name or validation attributes.
            if (cd.IsPrimaryKey)
            {
                sb.AppendLine(_IndentProperty + "[HiddenInput]");
            }
            else
            {
                if (cd.Type == ColumnType.Timestamp)
                {
                    sb.AppendLine(_IndentProperty + "[HiddenInput]");
                    sb.AppendLine(_IndentProperty + "[Timestamp]");
                }
                else
                {
                    if (!string.IsNullOrWhiteSpace(dataType)) sb.AppendLine(_IndentProperty + dataType);
                    sb.AppendLine(_IndentProperty + GetDisplayName(cd.ColumnName));
                    if (!cd.IsNullable) sb.AppendLine(_IndentProperty + "[Required]");
                    // Email, Phone and Password hints come from the column name, only for string
                    // column types.
                    if (propertyTypeString && (cd.ColumnName.IndexOf("Email", StringComparison.OrdinalIgnoreCase) >= 0)) sb.AppendLine(_IndentProperty + "[EmailAddress]");
                    if (propertyTypeString && (cd.ColumnName.IndexOf("Phone", StringComparison.OrdinalIgnoreCase) >= 0)) sb.AppendLine(_IndentProperty + "[Phone]");
                    if (propertyTypeString && (cd.ColumnName.IndexOf("Password", StringComparison.OrdinalIgnoreCase) >= 0)) sb.AppendLine(_IndentProperty + "[DataType(DataType.Password)]");
                    // Size -1 marks an unlimited length, so no StringLength is written.
                    if (propertyType.Equals("String") && (cd.Size != -1)) sb.AppendLine(_IndentProperty + string.Format("[StringLength({0})]", cd.Size));
                }
            }

            sb.Append(_IndentProperty +  string.Format("public {0}", propertyType));

            // 1.1.0.0 moved to the end because of the StringLength being different between string and non-string data types
            if (cd.IsNullable && (propertyType != "String") && (propertyType != "Byte[]") && (propertyType != "System.Drawing.Image"))
            {
                // http://msdn.microsoft.com/en-us/library/ms173224.aspx
                sb.Append(string.Format("? {0} ", cd.ColumnName));
            }
            else
            {
                sb.Append(string.Format(" {0} ", cd.ColumnName));
            }         
            sb.Append("{ get; set; }");

            if (!lastColumn) sb.AppendLine();

            // Output
            WriteLine(sb);
        }

        /// <summary>
        /// Writes the namespace begin.
        /// </summary>
		protected void WriteNamespaceBegin()
        {
            WriteLine("using System;");
            WriteLine("using System.ComponentModel;");
            WriteLine("using System.ComponentModel.DataAnnotations;");
            WriteLine("using System.Web.Mvc;");
            WriteLine(string.Empty);
            if (string.IsNullOrWhiteSpace(Namespace))
            {
                WriteLine("namespace ProjectName.Domain");
            }
            else
            {
                WriteLine(string.Format("namespace {0}", Namespace));
            }
            WriteLine("{");
        }

        /// <summary>
        /// Writes the namespace end.
        /// </summary>
        protected void WriteNamespaceEnd()
        {
            WriteLine("}");
        }

        /// <summary>
        /// Writes the partial class begin.
        /// </summary>
        /// <param name="td">The <see cref="TableDefinition"/>.</param>
        protected void WritePartialClassBegin(TableDefinition td)
        {
            // Must name the same class WriteClassBegin declares, or the attribute points at a
            // missing type.
            if (string.IsNullOrWhiteSpace(ClassName))
            {
                WriteLine(_IndentPartialClass + "[MetadataType(typeof({0}Metadata))]", td.TableName);
            }
            else
            {
                WriteLine(_IndentPartialClass + "[MetadataType(typeof({0}))]", ClassName);
            }
            WriteLine(_IndentPartialClass + "public partial class {0}", td.TableName);
            WriteLine(_IndentPartialClass + "{");
        }

        /// <summary>
        /// Writes the partial class end.
        /// </summary>
        protected void WritePartialClassEnd()
        {
            WriteLine(_IndentPartialClass + "}");
        }
    }
}

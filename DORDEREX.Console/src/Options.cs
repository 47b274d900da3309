using CommandLine;
using CommandLine.Text;
using DORDEREX.Common;

namespace DORDEREX.Console
{
    internal class Options
    {
        /// <summary>
        /// Required. Parsing fails, and nothing runs, without it.
        /// </summary>
        [Option('p', "project", Required = true, HelpText = "Project Description.")]
        public string ProjectDescription { get; set; }

        [Option("pause", Required = false, HelpText = "Pause After Execution.")]
        public bool Pause { get; set; }

        public string GetUsage(ParserResult<Options> result)
        {
            HelpText help = new HelpText()
            {
                Heading = new HeadingInfo(AssemblyInfoHelper.VersionedProduct),
                Copyright = new CopyrightInfo(AssemblyInfoHelper.Company, System.Convert.ToInt16(AssemblyInfoHelper.Copyright)),
                AddDashesToOption = true,
                AdditionalNewLineAfterOption = true
            };

            help.AddOptions(result);

            // The HelpText is returned through its implicit conversion to string.
            return help;
        }
    }
}

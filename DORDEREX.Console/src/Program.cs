/*
 * Console entry point. It first registers a handler that prints every exception in an unhandled
 * exception's inner chain, and it points DataDirectory at the shared data folder. Then it parses
 * the command line. On success it prints the product banner and runs the project set named by the
 * parsed description; on failure it prints usage.
 */
using CommandLine;
using DORDEREX.Common;
using DORDEREX.Data;
using System;
using System.Text;

namespace DORDEREX.Console
{
    internal class Program
    {
        /// <summary>
        /// Parses options and runs the project set. The pause prompt is shown even when parsing
        /// fails.
        /// </summary>
        private static void Main(string[] arguments)
        {
            // Registered first so that failures during parsing or setup are still reported.
            AppDomain.CurrentDomain.UnhandledException += new UnhandledExceptionEventHandler(ApplicationErrorHandler);

            // Lets connection strings that use |DataDirectory| resolve to the common data path.
            AppDomain.CurrentDomain.SetData("DataDirectory", AssemblyInfoHelper.CommonDataPath);

            Options options = new Options();
            // A null HelpWriter stops the parser printing its own help, so the only usage text is
            // the one written on the next line.
            ParserResult<Options> result = new Parser(settings => settings.HelpWriter = null).ParseArguments<Options>(arguments);
            // Usage comes from the default Options object made above, because no parsed value
            // exists on failure.
            result.WithNotParsed(errors => System.Console.WriteLine(options.GetUsage(result)));
            // Read from the raw arguments so that --pause still works when parsing fails; on
            // success the parsed value replaces this one.
            options.Pause = Array.IndexOf(arguments, "--pause") >= 0;
            if (result.Tag == ParserResultType.Parsed)
            {
                // The cast cannot fail here, since the tag has just been checked as Parsed.
                options = ((Parsed<Options>)result).Value;
                System.Console.WriteLine(AssemblyInfoHelper.VersionedProduct);
                System.Console.WriteLine(String.Format("Copyright (C) {0} {1}", AssemblyInfoHelper.Copyright, AssemblyInfoHelper.Company));
                System.Console.Write(Environment.NewLine);

                DORDEREXProjectSet projectSet = new DORDEREXProjectSet(options.ProjectDescription);
                projectSet.Execute();
            }

            // Keeps the console window open for reading output under a debugger or when --pause
            // was given.
            if (System.Diagnostics.Debugger.IsAttached || options.Pause)
            {
                System.Console.Write(Environment.NewLine);
                System.Console.Write("Press any key to continue . . .");
                System.Console.ReadKey();
            }
        }

        /// <summary>
        /// Prints the outer exception and each inner one, then ends the process with exit code -1.
        /// </summary>
        private static void ApplicationErrorHandler(object sender, UnhandledExceptionEventArgs args)
        {
            Exception exception = (Exception)args.ExceptionObject;
            StringBuilder message = new StringBuilder("An unexpected error has occured.");
            message.AppendLine();
            do
            {
                message.AppendLine(String.Format("{0}Error: {1}", Environment.NewLine, GetErrorDetails(exception)));
                exception = exception.InnerException;
            } while (exception != null);

            System.Console.WriteLine(message.ToString());
            Environment.Exit(-1);
        }

        /// <summary>
        /// Formats one level of the exception chain; the caller walks InnerException itself, so
        /// this method does not recurse.
        /// </summary>
        private static string GetErrorDetails(Exception e)
        {
            StringBuilder message = new StringBuilder();
            message.AppendLine();
            message.AppendLine(String.Format("Data: {0}", e.Data));
            message.AppendLine(String.Format("HelpLink: {0}", e.HelpLink));
            message.AppendLine(String.Format("InnerException: {0}", e.InnerException));
            message.AppendLine(String.Format("Message: {0}", e.Message));
            message.AppendLine(String.Format("Source: {0}", e.Source));
            message.AppendLine(String.Format("TargetSite: {0}", e.TargetSite));
            message.AppendLine("StackTrace:");
            message.AppendLine(e.StackTrace);

            return message.ToString();
        }
    }
}

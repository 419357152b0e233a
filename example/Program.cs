using DO.ETL;
using System;
using System.IO;
using System.Xml.Linq;

namespace DO.ETL.Example
{
    /// <summary>
    /// Does the workflow host's part: creates the component, loads a saved step into it and saves it again.
    /// </summary>
    public static class Program
    {
        /// <summary>
        /// Shows the component on standard error and prints the step on standard output: the defaults, or
        /// the step read from the file named by the first argument.
        /// </summary>
        public static void Main(string[] args)
        {
            CitationParserComponent component = new CitationParserComponent();
            Console.Error.WriteLine(component.ComponentName + ": " + component.Description);
            using (Stream icon = typeof(CitationParserComponent).Assembly.GetManifestResourceStream(component.ComponentIconName))
            {
                Console.Error.WriteLine("Icon " + component.ComponentIconName + ": " + icon.Length + " bytes");
            }

            if (args.Length > 0)
            {
                XElement step = XElement.Load(args[0]);
                component.Instruction = component.Instruction.Instantiate(step.Element("Instruction"));
                component.Output = component.Output.Instantiate(step.Element("Output"));
            }
            Console.WriteLine(new XElement("Step", component.Instruction.Serialize(), component.Output.Serialize()));
        }
    }
}

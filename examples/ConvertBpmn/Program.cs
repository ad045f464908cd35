/*
 * Command-line converter that drives BPMN2WFViewModel without its window. It loads the input file
 * into the view model, sets the options each time the wizard stands at ChooseProperties, and calls
 * Next until CloseMe. It then writes Wf4FileContent to the second argument. Exit codes: 0 when the
 * file was written, 1 when Next is disabled or the wizard reports an error, 2 for wrong usage.
 */
using System;
using System.IO;
using System.Linq;
using Evdatia.BPMN2WF.ConversionWizard;

namespace ConvertBpmn
{
    /// <summary>
    /// Plays the part of the wizard control (BPMN2WFConverter): opens the .bpmn file, picks the
    /// options, presses Next until the wizard closes, then writes the workflow's XAML.
    /// </summary>
    public static class Program
    {
        private const string Usage =
            "usage: ConvertBpmn.exe input.bpmn output.xaml [--converter simple|advanced|config] [--mapping mapping.xml] [--no-simplify] [--beautify]";

        public static int Main(string[] args)
        {
            if (args.Length < 2)
            {
                Console.Error.WriteLine(Usage);
                return 2;
            }
            // Options are read after the two positional paths, in any order.
            var options = args.Skip(2).ToList();
            var converter = Option(options, "--converter") ?? "advanced";
            var mapping = Option(options, "--mapping");

            var viewModel = new BPMN2WFViewModel();
            // As BtnOpenBpmn_Click: the name first, then the content.
            viewModel.BpmnFileName = args[0];
            using (var reader = new StreamReader(File.OpenRead(args[0])))
            {
                viewModel.BpmnFileContent = reader.ReadToEnd();
            }

            while (!viewModel.CloseMe)
            {
                if (viewModel.CurrentStep == BPMN2WFViewModel.WizardStep.ChooseProperties)
                {
                    // The position in this list is used directly as an index into
                    // TransformatorList. For example, "config" gives 2, the third entry. An
                    // unknown name is reported only once this step is reached.
                    var index = new[] { "simple", "advanced", "config" }.ToList().IndexOf(converter);
                    if (index < 0)
                    {
                        Console.Error.WriteLine(Usage);
                        return 2;
                    }
                    viewModel.CurrentTransformator = viewModel.TransformatorList[index];
                    if (mapping != null)
                    {
                        // As BtnOpenMapping_Click.
                        viewModel.MappingConfigurationFilename = mapping;
                        viewModel.MappingConfiguration = File.ReadAllText(mapping);
                    }
                    viewModel.Simplify = !options.Contains("--no-simplify");
                    viewModel.Beautify = options.Contains("--beautify");
                }
                // Stops at a step the wizard would not let a user leave, rather than calling Next
                // there.
                if (!viewModel.NextEnabled)
                {
                    Console.Error.WriteLine("The wizard's Next button is disabled at step {0}.", viewModel.CurrentStep);
                    return 1;
                }
                viewModel.Next();
                // An error ends the run at once, with the wizard's own text.
                if (viewModel.ErrorActive)
                {
                    Console.Error.WriteLine(viewModel.ErrorText);
                    return 1;
                }
            }

            File.WriteAllText(args[1], viewModel.Wf4FileContent);
            Console.WriteLine("Wrote {0}", args[1]);
            return 0;
        }

        private static string Option(System.Collections.Generic.IList<string> options, string name)
        {
            // For example, "--converter config" gives "config". A trailing "--converter" with no
            // value gives null, so the caller's default applies.
            var index = options.IndexOf(name);
            return index >= 0 && index + 1 < options.Count ? options[index + 1] : null;
        }
    }
}

/*
 * Loads a converted workflow XAML from the testing root into a WPF workflow designer and runs the
 * beautifier over it. The first test saves the beautified designer to a second file beside the
 * source. The second test applies the flow fix directly to the loaded designer. Neither test
 * asserts, so each passes unless an exception is thrown.
 */
using System.Activities.Presentation;
using Evdatia.BPMN2WF.Properties;
using Evdatia.BPMN2WF.WF.Impl;
using Microsoft.VisualStudio.TestTools.UnitTesting;

namespace Evdatia.BPMN2WF
{
	[TestClass]
	[TestCategory("RequiresWpf")] // needs the WPF designer's rendered views
	public class BPMN2WFBeautifierTest
	{
		private readonly string _sourceFile = Settings.Default.TestingRootDir + "\\Evdatia.BPMN2WFTest.Workflows\\Models\\BPMN2WFConversionTest.xaml";

		private readonly string _targetFile = Settings.Default.TestingRootDir + "\\Evdatia.BPMN2WFTest.Workflows\\Models\\BPMN2WFConversionTest_Beautified.xaml";

		private WorkflowDesigner _workflowDesigner;

		private WFBeautifier _wfBeautifier;

		[TestInitialize]
		public void SetUp()
		{
			_workflowDesigner = new WorkflowDesigner();
			_workflowDesigner.Load(_sourceFile);
			// Flush writes the designer's current model back into its text before the beautifier
			// receives the designer.
			_workflowDesigner.Flush();
			_wfBeautifier = new WFBeautifier(_workflowDesigner);
		}

		[TestMethod]
		public void TestBeautify1()
		{
			WorkflowDesigner workflowDesigner = _wfBeautifier.Beautify();

			workflowDesigner.Save(_targetFile);
		}

		[TestMethod]
		public void TestBeautify2()
		{
			ModelBeautifier.FixFlow(_workflowDesigner);
		}
	}
}

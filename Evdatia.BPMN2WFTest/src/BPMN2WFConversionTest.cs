/*
 * Converts a small BPMN process to a workflow designer and checks that saving the designer writes
 * exactly the XAML text it reports. Convert builds a converter from a mapping file and a simplify
 * flag. It then builds a process in which a start event leads to a node that branches to two ids,
 * and returns the transformed model cast to WorkflowDesigner. Each test flushes, reads Text, saves
 * to a fixed path, then reads the file back and compares.
 */
using System.IO;
using System.Activities;
using System.Activities.Presentation;
using System.Activities.Statements;
using Evdatia.BPMN2WF.BPMN;
using Evdatia.BPMN2WF.BPMN.Model;
using Evdatia.BPMN2WF.BPMN.Schemas;
using Evdatia.BPMN2WF.Testing.TestObjCtors;
using Evdatia.BPMN2WF.Transformation;
using Microsoft.VisualStudio.TestTools.UnitTesting;
using Rhino.Mocks;

namespace Evdatia.BPMN2WF
{
    [TestClass]
    public class BPMN2WFConversionTest
    {
        /// <summary>
        /// Both tests save to this one path, so each run overwrites the file the other left behind.
        /// </summary>
        private readonly string _destinationFilename =
            Properties.Settings.Default.TestingRootDir + "\\Evdatia.BPMN2WFTest.Workflows\\Models\\BPMN2WFConversionTest.xaml"; 
        
        /// <summary>
        /// The mapping file the library ships, copied next to the tests.
        /// </summary>
        private const string MappingFile = "MappingV2.xml";

        public WorkflowDesigner Convert(bool simplify, bool beautify)
        {
            IBPMN2WF bpmn2wf = BPMN2WFFactory.Create(
                new Transformation.BPMN2TransformerMappings.Config.BPMN2WFTransformationConfig(MappingFile),
                simplify, null);

            BPMNFlowNodesBlock bpmnProcessBlock = CreateBPMNModel(new tProcessCtor()
                .WithStartEvent("start")
                .Flow("start", "gateway_id")
                .Branch("gateway_id", "branch_1_id")
                .Branch("gateway_id", "branch_2_id"));

            var result = bpmn2wf.Transform(bpmnProcessBlock);
            // The cast assumes the result's Model is a WorkflowDesigner; any other type throws
            // InvalidCastException.
            return (WorkflowDesigner)result.Model;
        }
        private static BPMNFlowNodesBlock CreateBPMNModel(ITestObjCtor<tProcess> tProcessCtor)
        {
            var tDefinitions = new tDefinitionsCtor().With(tProcessCtor.Create()).Create();
            var model = new BPMN.Model.BPMNFlowNodesBlockFactory().CreateBPMNFlowNodesBlock(tDefinitions);
            return model;
        }

        private void CompareStringToFile(string expected)
        {
            // check the model via a file
            string text;
            using (StreamReader reader = File.OpenText(_destinationFilename))
            {
                text = reader.ReadToEnd();
            }

            // The file content must match the expected text exactly, including whitespace and line
            // breaks.
            Assert.AreEqual(expected, text);
        }

        [TestMethod]
        public void TestNoSimplifyNoBeautify()
        {
            WorkflowDesigner workflowDesigner = Convert(false, false);
            // Flush writes the current model into Text; without it Text could be stale and differ
            // from what Save writes.
            workflowDesigner.Flush();
            string actualText = workflowDesigner.Text;

            workflowDesigner.Save(_destinationFilename);
            
            CompareStringToFile(actualText);
        }

        [TestMethod]
        public void TestSimplifyNoBeautify()
        {
            WorkflowDesigner workflowDesigner = Convert(true, false);
            workflowDesigner.Flush();
            string actualText = workflowDesigner.Text;

            workflowDesigner.Save(_destinationFilename);
            
            CompareStringToFile(actualText);
        }
    }
}

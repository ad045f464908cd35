/*
 * Drives a manual end-to-end run. It reads a BPMN file from disk, deserializes it into
 * tDefinitions and builds a flow-nodes block from it. It then transforms the block with the
 * subject under test and saves the resulting workflow designer as XAML. SetUp creates the
 * transformer before each test, and Transform depends on it. The single test is marked Ignore and
 * builds both paths from the TestingRootDir setting.
 */
using System.IO;
using System.Text;
using System.Xml.Serialization;
using Evdatia.BPMN2WF.BPMN;
using Evdatia.BPMN2WF.BPMN.Model;
using Evdatia.BPMN2WF.BPMN.Schemas;
using Evdatia.BPMN2WF.Properties;
using Evdatia.BPMN2WF.WF.Activities;
using Microsoft.VisualStudio.TestTools.UnitTesting;
using System.Activities.Presentation;
using Evdatia.BPMN2WF.Transformation;
using Evdatia.BPMN2WF.Transformation.BPMN2TransformerMappings;

namespace Evdatia.BPMN2WF.Manual
{
    [TestClass]
    public class ManualTest
    {
        private IBPMN2WF _sut;

        private string ReadFileContent(string fileName)
        {
            string fileContent;
            // The using block closes the reader even when ReadToEnd throws.
            using (var stream = File.OpenText(fileName))
            {
                fileContent = stream.ReadToEnd();
            }
            return fileContent;
        }

        private tDefinitions ToTDefinitions(string fileContent)
        {
            // UTF-8 keeps every character of the file when the XML is deserialized.
            var encoding = new UTF8Encoding();
            var byteArray = encoding.GetBytes(fileContent);
            var xmlSerializer = new XmlSerializer(typeof(tDefinitions));
            // XmlSerializer throws InvalidOperationException when the XML does not match the
            // tDefinitions type, so a malformed file fails here before any transformation runs.
            return (tDefinitions)xmlSerializer.Deserialize(new MemoryStream(byteArray));
        }

        private void Transform(tDefinitions tDef, string destinationFilename)
        {
            var bpmnObj = new BPMNFlowNodesBlockFactory().CreateBPMNFlowNodesBlock(tDef);

            var result = _sut.Transform(bpmnObj);

            // The cast requires the result's Model to be a WorkflowDesigner; any other type throws
            // InvalidCastException before anything is written.
            var designer = (WorkflowDesigner)result.Model;
            designer.Save(destinationFilename);
        }

        #region TestSetup

        [TestInitialize]
        public void SetUp()
        {
            _sut = BPMN2WFFactory.Create(new BPMN2WFTransformationVNext(), true);
        }

        #endregion TestSetup

        [TestMethod]
        [Ignore]
        public void TestExample1()
        {
            var fileContent = ReadFileContent(Settings.Default.TestingRootDir +
                                                  @"\Evdatia.BPMN2WFTest\Manual\Example1.bpmn");
            var tDef = ToTDefinitions(fileContent);

            // The .xaml output is written next to the .bpmn source in the same Manual folder.
            var destFilename = Settings.Default.TestingRootDir +
                                   @"\Evdatia.BPMN2WFTest\Manual\Example1.xaml";

            Transform(tDef, destFilename);
        }
    }
}

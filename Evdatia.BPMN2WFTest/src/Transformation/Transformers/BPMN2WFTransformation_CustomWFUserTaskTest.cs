/*
 * Tests the custom user-task transformation through the shared tester. A tUserTask named **name**
 * is transformed twice: once run as a real workflow to check its console output, and once to
 * inspect the shape of the transformation result.
 */
using Evdatia.BPMN2WF.BPMN.Model;
using Evdatia.BPMN2WF.BPMN.Schemas;
using Evdatia.BPMN2WF.Testing;
using Evdatia.BPMN2WF.Testing.TestObjCtors;
using Evdatia.BPMN2WF.Transformation.Transformers;
using Evdatia.BPMN2WF.WF.Activities;
using Microsoft.VisualStudio.TestTools.UnitTesting;

namespace Evdatia.BPMN2WF.Transformation.Transformers
{
    [TestClass]
    public class BPMN2WFTransformation_CustomWFUserTaskTest
    {
        BPMNFlowNode _bpmnFlowNode;

        // Test Parts
        private BPMN2WFTransformationTester _tester;
        private BPMN2WFTransformations4TestingCtor _bpmn2WfTransMappingsCtor;

        [TestInitialize]
        public void SetUp()
        {
            // The task's own id differs from the flow node id set below; the expected console
            // output uses only the name.
            var tUserTask = new tUserTask
                                {
                                    id = "**id**",
                                    name ="**name**"
                                };

            _bpmnFlowNode =
                new BPMNFlowNodeCtor().WithTFlowElement(tUserTask)
                                      .WithId("**id1**")
                                      .Create();

            // The tester builds its transformation mappings from this builder, with the custom
            // user-task class registered as the default.
            _bpmn2WfTransMappingsCtor =
                new BPMN2WFTransformations4TestingCtor()
                    .WithDefault(typeof (BPMN2WFTransformationCustomWFUserTask));

            _tester =
                new BPMN2WFTransformationTester()
                    .With(_bpmn2WfTransMappingsCtor)
                    .Create();
        }

        [TestMethod]
        public void Transform_and_verf_real_workflow_behavior()
        {
            var wfConsole = _tester.Transform(_bpmnFlowNode).Execute();

            const string expected = @"------------------------------------UserTask: **name**   Params: ------------------------------------";
            // Line breaks are stripped so the check does not depend on the platform's newline
            // characters; the expected text is the banner lines joined into one string.
            var actual = wfConsole.ToString().Replace("\n", "").Replace("\r", "");
            Assert.AreEqual(expected, actual);
        }

        [TestMethod]
        public void Transform()
        {
            var actual = _tester.Transform(_bpmnFlowNode).BPMNTransformationResult;
            Assert.IsInstanceOfType(actual.Result, typeof (UserTask));
            // A single activity serves as result, entry and exit, so FlowIn and FlowOut must be
            // the same object as Result.
            Assert.AreSame(actual.Result, actual.FlowIn);
            Assert.AreSame(actual.Result, actual.FlowOut);
        }
    }
}

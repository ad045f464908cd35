/*
 * Checks the transformation that turns a flow node into a ConvergingActivity. SetUp wraps a user
 * task in a flow node and that node in an empty block with the same id. It then sets up the tester
 * with BPMN2WFTransformationConvergingActivity as its default. One test runs the produced workflow
 * and expects no output; the other inspects the transformation result.
 */
using System.Activities;
using System.Activities.Statements;
using Evdatia.BPMN2WF.BPMN.BlockModel;
using Evdatia.BPMN2WF.BPMN.Model;
using Evdatia.BPMN2WF.BPMN.Schemas;
using Evdatia.BPMN2WF.Testing;
using Evdatia.BPMN2WF.Testing.TestObjCtors;
using Evdatia.BPMN2WF.WF.Activities;
using Microsoft.VisualStudio.TestTools.UnitTesting;

using Rhino.Mocks;

namespace Evdatia.BPMN2WF.Transformation.Transformers
{
    [TestClass]
    public class BPMN2WFTransformation_ConvergingActivityTest
    {
        private BPMNFlowNode _bpmnFlowNode;
        private BPMN2WFTransformationTester _tester;
        BPMN2WFTransformations4TestingCtor _bpmn2WfTransMappingsCtor;
        [TestInitialize]
        public void SetUp()
        {
            var tFlowNode = new tUserTask();
            BPMNFlowNode flowNode = new BPMNFlowNodeCtor()
                .WithTFlowElement(tFlowNode)
                .WithId("**id1**")
                .Create();

            // The block reuses the id "**id1**" of the node it wraps.
            _bpmnFlowNode = new BPMNFlowNodesBlockEmpty("**id1**", flowNode);

            _bpmn2WfTransMappingsCtor = new BPMN2WFTransformations4TestingCtor()
                .WithDefault(typeof(BPMN2WFTransformationConvergingActivity));
            _tester = new BPMN2WFTransformationTester().With(_bpmn2WfTransMappingsCtor).Create();
        }

        [TestMethod]
        public void Transform_and_verf_real_workflow_behavior()
        {
            var writer = _tester.Transform(_bpmnFlowNode).Execute();
            // The executed activity is expected to write nothing, so the captured text must be the
            // empty string.
            Assert.AreEqual(string.Empty, writer.ToString());
        }

        [TestMethod]
        public void Transform()
        {
            var actual = _tester.Transform(_bpmnFlowNode).BPMNTransformationResult;
            Assert.IsInstanceOfType(actual.Result, typeof(ConvergingActivity));
            // AreSame checks reference identity: the one activity is both where flow enters and
            // where it leaves.
            Assert.AreSame(actual.Result, actual.FlowIn);
            Assert.AreSame(actual.Result, actual.FlowOut);

        }
    }
}

/*
 * Checks that a user-task flow node, run through a transformation set whose default is the
 * terminate-end-event transformer, becomes a terminate end event activity. SetUp rebuilds the
 * node, the mapping set and the tester before each test. One test executes the resulting workflow
 * and checks its printed output, and the other inspects the transformation result directly.
 */
using System;
using Evdatia.BPMN2WF.BPMN.Model;
using Evdatia.BPMN2WF.BPMN.Schemas;
using Evdatia.BPMN2WF.Testing;
using Evdatia.BPMN2WF.Testing.TestObjCtors;
using Evdatia.BPMN2WF.Transformation.Transformers;
using Microsoft.VisualStudio.TestTools.UnitTesting;

namespace Evdatia.BPMN2WF.Transformation.Transformers
{
    [TestClass]
    public class BPMN2WFTransformation_TerminateEndEventTest
    {
        private BPMNFlowNode _bpmnFlowNode;

        private BPMN2WFTransformationTester _tester;
        private BPMN2WFTransformations4TestingCtor _bpmn2WfTransMappingsCtor;

        [TestInitialize]
        public void SetUp()
        {
            //setup flowNode
            tUserTask tUserTask = new tUserTask();
            tUserTask.id = "**id**";
            tUserTask.name = "**name**";

            _bpmnFlowNode = new BPMNFlowNodeCtor()
                .WithTFlowElement(tUserTask)
                .WithId("**id1**")
                .Create();

            //console test will be more interesting if we pass node through some simple mapping 
            //(otherwise testing for the result is not a real challenge - just PASS THROUGH)
            _bpmn2WfTransMappingsCtor = new BPMN2WFTransformations4TestingCtor()
                .WithDefault(typeof (BPMN2WFTransformationTerminateEndEvent)); 

            // The tester is built from the mapping set, so its Transform calls use the default
            // transformer set up above.
            _tester = new BPMN2WFTransformationTester()
                .With(_bpmn2WfTransMappingsCtor)
                .Create();
        }

        [TestMethod]
        public void Transform_and_verf_real_workflow_behavior()
        {

            var result = _tester.Transform(_bpmnFlowNode).Execute();

            //BWF model tests - via console workflow test.     
            Assert.AreEqual(@"TerminateEndEvent", result.ToString().Replace("\n","").Replace("\r",""));
        }


        [TestMethod]
        public void Transform()
        {
            var result = _tester.Transform(_bpmnFlowNode).BPMNTransformationResult;

            Assert.IsInstanceOfType(result.Result, typeof (WF.Activities.TerminateEndEvent));
            // The one activity serves as both the incoming and the outgoing end of the transformed
            // flow.
            Assert.AreSame(result.Result, result.FlowIn);
            Assert.AreSame(result.Result, result.FlowOut);
        }

    }
}

/*
 * Runs whole BPMN processes of varying shape through a converter built from the
 * BPMN2WFTransformationVNext mappings and saves each resulting workflow designer as XAML. Each
 * test describes a process with the builder's WithStartEvent, Flow and Branch calls.
 * CreateBPMNModel turns that into a definitions object and then a flow-nodes block, which
 * PerformTransformation converts and saves. No test asserts anything: a test passes when the
 * transformation, the cast to WorkflowDesigner and the save all complete without throwing.
 */
using System.IO;
using System.Activities;
using System.Activities.Presentation;
using System.Activities.Statements;
using Evdatia.BPMN2WF.BPMN;
using Evdatia.BPMN2WF.BPMN.Model;
using Evdatia.BPMN2WF.BPMN.Schemas;
using Evdatia.BPMN2WF.Properties;
using Evdatia.BPMN2WF.Testing.TestObjCtors;
using Evdatia.BPMN2WF.Transformation;
using Evdatia.BPMN2WF.Transformation.BPMN2TransformerMappings;
using Microsoft.VisualStudio.TestTools.UnitTesting;
using Rhino.Mocks;

namespace Evdatia.BPMN2WF
{
    [TestClass]
    public class BPMN2WFImplTest
    {
        private IBPMN2WF _sut;

        [TestInitialize]
        public void SetUp()
        {
            // Created anew before each test; true fills the argument position that Convert in
            // BPMN2WFConversionTest passes its simplify flag in, and the third argument is null.
            _sut = BPMN2WFFactory.Create(
                new Transformation.BPMN2TransformerMappings.BPMN2WFTransformationVNext(), true, null);
        }

        private static BPMNFlowNodesBlock CreateBPMNModel(ITestObjCtor<tProcess> tProcessCtor)
        {
            // The block factory takes a definitions object, not a single process, so the built
            // process is wrapped first.
            var tDefinitions = new tDefinitionsCtor().With(tProcessCtor.Create()).Create();
            var model = new BPMN.Model.BPMNFlowNodesBlockFactory().CreateBPMNFlowNodesBlock(tDefinitions);
            return model;
        }

        private void PerformTransformation(BPMNFlowNodesBlock bpmnProcess)
        {
            IBPMN2WFResult result = _sut.Transform(bpmnProcess);
            var model = (WorkflowDesigner)result.Model; 

            // Every test writes this same file, so after a run it holds the output of whichever
            // test ran last.
            var filename = Settings.Default.TestingRootDir + "\\Evdatia.BPMN2WFTest.Workflows\\Models\\BPMN2WFImpl2.xaml";
            model.Save(filename);
        }

        [TestMethod]
        public void Transform_inco_exclusiveGateway_diverging_and_converging()
        {
            // The two branches out of gateway_id meet again at gateway_end, giving one diverging
            // and one converging node.
            BPMNFlowNodesBlock bpmnProcess = CreateBPMNModel(new tProcessCtor()
                .WithStartEvent("start")
                .Flow("start", "gateway_id")
                .Branch("gateway_id", "branch_1_id")
                .Branch("gateway_id", "branch_2_id")
                .Flow("branch_1_id", "gateway_end")
                .Flow("branch_2_id", "gateway_end"));

            PerformTransformation(bpmnProcess);
        }

        [TestMethod]
        public void Transform_inco_exclusiveGateway_diverging_and_converging_exl_gateway_diverging_and_converging()
        {
            // Two diverge-and-converge pairs in sequence, the second split at gateway_start2,
            // closed by a flow to workflow_end.
            BPMNFlowNodesBlock bpmnProcess = CreateBPMNModel(new tProcessCtor()
                .WithStartEvent("start")
                .Flow("start", "gateway_id")
                .Branch("gateway_id", "branch_1_id")
                .Branch("gateway_id", "branch_2_id")
                .Flow("branch_1_id", "gateway_end")
                .Flow("branch_2_id", "gateway_end")
                .Flow("gateway_end", "gateway_start2")
                .Branch("gateway_start2", "gateway2_branch1")
                .Branch("gateway_start2", "gateway2_branch2")
                .Flow("gateway2_branch1", "gateway2_end")
                .Flow("gateway2_branch2", "gateway2_end")
                .Flow("gateway2_end", "workflow_end"));

            PerformTransformation(bpmnProcess);
        }

        [TestMethod]
        public void Transform_inco_exclusiveGateway_diverging_and_converging_exl_gateway_diverging_and_converging_()
        {
            // Same shape as the previous test; only the id of the second diverging node changes
            // from gateway_start2 to abc.
            BPMNFlowNodesBlock bpmnProcess = CreateBPMNModel(new tProcessCtor()
                .WithStartEvent("start")
                .Flow("start", "gateway_id")
                .Branch("gateway_id", "branch_1_id")
                .Branch("gateway_id", "branch_2_id")
                .Flow("branch_1_id", "gateway_end")
                .Flow("branch_2_id", "gateway_end")
                .Flow("gateway_end", "abc")
                .Branch("abc", "gateway2_branch1")
                .Branch("abc", "gateway2_branch2")
                .Flow("gateway2_branch1", "gateway2_end")
                .Flow("gateway2_branch2", "gateway2_end")
                .Flow("gateway2_end", "workflow_end"));

            PerformTransformation(bpmnProcess);
        }

        [TestMethod]
        public void Transform_inco_exclusiveGateway_()
        {
            // The branches never join: branch_2_id has no outgoing flow, and branch_1_id continues
            // through two more nodes.
            BPMNFlowNodesBlock bpmnProcess = CreateBPMNModel(new tProcessCtor()
                .WithStartEvent("start")
                .Flow("start", "gateway_id")
                .Branch("gateway_id", "branch_1_id")
                .Branch("gateway_id", "branch_2_id")
                .Flow("branch_1_id", "branch_1_node_1")
                .Flow("branch_1_node_1", "branch_1_node_2"));

            PerformTransformation(bpmnProcess);
        }


        [TestMethod]
        public void Transform_inco_sequential_3()
        {
            // A plain chain of three nodes with no branching: start, node1, node2.
            BPMNFlowNodesBlock bpmnProcess = CreateBPMNModel(new tProcessCtor()
                .WithStartEvent("start")
                .Flow("start", "node1")
                .Flow("node1", "node2"));

            PerformTransformation(bpmnProcess);
        }

        [TestMethod]
        public void TransformIncoExclusiveGatewayDiverging()
        {
            // Diverging only; both branches end without meeting again.
            BPMNFlowNodesBlock bpmnProcess = CreateBPMNModel(new tProcessCtor()
                .WithStartEvent("start")
                .Flow("start", "gateway_id")
                .Branch("gateway_id", "branch_1_id")
                .Branch("gateway_id", "branch_2_id"));
            PerformTransformation(bpmnProcess);
        }
    }
}

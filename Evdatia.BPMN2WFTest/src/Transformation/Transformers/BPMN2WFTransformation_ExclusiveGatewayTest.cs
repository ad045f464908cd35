/*
 * Transforms two exclusive-gateway blocks in turn with one BPMN2WFTransformationExclusiveGateway
 * instance and one context. The test checks that the exit of the first block does not carry over
 * into the result of the second.
 */
using System.Linq;
using Evdatia.BPMN2WF.BPMN.BlockModel;
using Evdatia.BPMN2WF.BPMN.Model;
using Evdatia.BPMN2WF.Testing.TestObjCtors;
using Evdatia.BPMN2WF.Transformation.BPMN2TransformerMappings;
using Evdatia.BPMN2WF.Transformation.Transformers.Additions;
using Microsoft.VisualStudio.TestTools.UnitTesting;

namespace Evdatia.BPMN2WF.Transformation.Transformers
{
    [TestClass]
    public class BPMN2WFTransformation_ExclusiveGatewayTest
    {
        [TestMethod]
        public void Transform_keeps_no_exit_of_an_earlier_block()
        {
            // The first gateway's branches join before the second gateway, whose branches never
            // join, so only the first block has an exit node.
            var tDefinitions = new tDefinitionsCtor().With(new tProcessCtor()
                .WithStartEvent("start")
                .Flow("start", "g1")
                .Branch("g1", "a")
                .Branch("g1", "b")
                .Flow("a", "join")
                .Flow("b", "join")
                .Flow("join", "g2")
                .Branch("g2", "c")
                .Branch("g2", "d")
                .Create()).Create();
            // BPMNFlowNodesBlock2BlockTransformerImpl2 regroups each gateway and its branches into
            // a node with the id "block_" plus the gateway's id. The lookups below depend on that
            // naming.
            var process = new BPMNFlowNodesBlock2BlockTransformerImpl2().Transform(
                new BPMNFlowNodesBlockFactory().CreateBPMNFlowNodesBlock(tDefinitions));
            var ctx = new BPMN2WFTransformationContext
            {
                BPMNProcess = process,
                BPMN2WFTransformations = new BPMN2WFTransformationVNext()
            };
            // Reusing one instance is the point of the test. Any exit left over from the first
            // call would show up as a non-null FlowOut on the second.
            var sut = new BPMN2WFTransformationExclusiveGateway();

            var first = sut.Transform(ctx, process.AllNodes.Single(x => x.Id == "block_g1"));
            var second = sut.Transform(ctx, process.AllNodes.Single(x => x.Id == "block_g2"));

            Assert.IsNotNull(first.FlowOut);
            // Branches c and d of g2 end without meeting, so this block has no exit to report.
            Assert.IsNull(second.FlowOut);
        }
    }
}

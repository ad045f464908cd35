/*
 * Tests the empty flow-node block through a generic base fixture. This class supplies a flow node
 * from CreateTElement, and CreateSut wraps that node in the block under test.
 */
using Evdatia.BPMN2WF.BPMN.Model;
using Evdatia.BPMN2WF.BPMN.Schemas;
using Evdatia.BPMN2WF.Testing.TestObjCtors;
using Microsoft.VisualStudio.TestTools.UnitTesting;

namespace Evdatia.BPMN2WF.BPMN.BlockModel
{
    [TestClass]
    public class BPMNProcessBlockEmptyTest : BPMNBaseElementTestFixture<BPMNFlowNodesBlockEmpty, tFlowNode>
    {

        protected override BPMNFlowNodesBlockEmpty CreateSut(tFlowNode tProcess, string expectedId)
        {
            // The id is written to the schema element and also given to the node builder, so the
            // element and the wrapper carry the same expectedId.
            tProcess.id = expectedId;

            return new BPMNFlowNodesBlockEmpty(expectedId,
                new BPMNFlowNodeCtor()
                    .WithTFlowElement(tProcess)
                         .WithId(expectedId)                         
                    .Create());
        }

        protected override tFlowNode CreateTElement()
        {
            return new tFlowNodeCtor(null).Create();
        }

        [TestMethod]
        public override void TestToString()
        {
            // The expected text shows the id prefixed with block_ and an empty name.
            Assert.AreEqual(@"BPMNFlowNodesBlockEmpty[Id: block_**id**, Name: ]", _sut.ToString());
        }


    }
}

/*
 * Creates a new pass-through block transformer as the subject under test before each test method
 * runs, so no state carries over from one test to the next.
 */
using Evdatia.BPMN2WF.BPMN.Schemas;
using Microsoft.VisualStudio.TestTools.UnitTesting;

namespace Evdatia.BPMN2WF.BPMN.BlockModel
{
    public class BPMNFlowNodesBlock2BlockTransformerPassThroughTest
    {
        private BPMNFlowNodesBlock2BlockTransformerPassThrough _sut;

        [TestInitialize]
        public void SetUp()
        {
            _sut = new BPMNFlowNodesBlock2BlockTransformerPassThrough();
        }

        [TestMethod]
        public void Transform()
        {
        }
    }
}

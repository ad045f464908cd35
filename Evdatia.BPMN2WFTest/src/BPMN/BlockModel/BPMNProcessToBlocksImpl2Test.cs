/*
 * Runs the shared block-model test fixture against BPMNFlowNodesBlock2BlockTransformerImpl2,
 * giving it a fresh instance as the subject under test.
 */
using Microsoft.VisualStudio.TestTools.UnitTesting;

namespace Evdatia.BPMN2WF.BPMN.BlockModel {
	[TestClass]
	public class BPMNProcessToBlocksImpl2Test : BPMNProcessToBlocksTestFixture<BPMNFlowNodesBlock2BlockTransformerImpl2> {
		protected override BPMNFlowNodesBlock2BlockTransformerImpl2 CreateSut() {
			return new BPMNFlowNodesBlock2BlockTransformerImpl2();
		}
	}
}

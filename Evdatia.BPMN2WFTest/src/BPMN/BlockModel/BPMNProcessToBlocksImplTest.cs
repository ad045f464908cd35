/*
 * Runs the shared BPMN-process-to-blocks test fixture against the concrete
 * BPMNFlowNodesBlock2BlockTransformerImpl transformer.
 */
using Evdatia.BPMN2WF.Transformation.Transformers;
using Microsoft.VisualStudio.TestTools.UnitTesting;

namespace Evdatia.BPMN2WF.BPMN.BlockModel {
  [TestClass]
  public class BPMNProcessToBlocksImplTest : BPMNProcessToBlocksTestFixture<BPMNFlowNodesBlock2BlockTransformerImpl> {
    /// <summary>
    /// The fixture's inherited tests get their subject only from this factory method.
    /// </summary>
    protected override BPMNFlowNodesBlock2BlockTransformerImpl CreateSut() {
      return new BPMNFlowNodesBlock2BlockTransformerImpl();
    }

  }

}

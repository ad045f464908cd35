/*
 * Returns the given block as-is, so no restructuring takes place.
 */
using Evdatia.BPMN2WF.BPMN.Model;

namespace Evdatia.BPMN2WF.BPMN.BlockModel
{
    public class BPMNFlowNodesBlock2BlockTransformerPassThrough : IBPMNFlowNodesBlock2BlockTransformer
    {
        public BPMNFlowNodesBlock Transform(BPMNFlowNodesBlock originalBpmnFlowNodesBlock)
        {
            return originalBpmnFlowNodesBlock;
        }
    }
}

/*
 * Satisfies the block transformer contract by returning the input block itself, with no
 * restructuring.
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

using Evdatia.BPMN2WF.BPMN.Model;

namespace Evdatia.BPMN2WF.BPMN.BlockModel
{
/// <summary>
/// Regroups a block of flow nodes into nested blocks.
/// </summary>
public interface IBPMNFlowNodesBlock2BlockTransformer
{
    BPMNFlowNodesBlock Transform(BPMNFlowNodesBlock originalBpmnFlowNodesBlock);
}
}

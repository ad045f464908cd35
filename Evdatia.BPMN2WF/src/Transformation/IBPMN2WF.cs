using Evdatia.BPMN2WF.BPMN.Model;

namespace Evdatia.BPMN2WF.Transformation
{
    /// <summary>
    /// Converts a BPMN process block into a workflow.
    /// </summary>
    public interface IBPMN2WF
    {
        IBPMN2WFResult Transform(BPMNFlowNodesBlock bpmnProcess);
    }
}

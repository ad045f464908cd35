using Evdatia.BPMN2WF.BPMN.Model;

namespace Evdatia.BPMN2WF.Transformation
{
    /// <summary>
    /// Registry that picks the transformation for a flow node.
    /// </summary>
    public interface IBPMN2WFTransformations
    {
        IBPMN2WFTransformation Get(BPMNFlowNode flowNode);
    }
}

using Evdatia.BPMN2WF.BPMN.Model;

namespace Evdatia.BPMN2WF.Transformation
{
    /// <summary>
    /// Turns one flow node (or block) into an activity, with the objects to link into and out of.
    /// </summary>
    public interface IBPMN2WFTransformation
    {
        BPMNTransformationResult Transform(IBPMN2WFTransformationContext ctx, BPMNFlowNode flowNode);
    }
}

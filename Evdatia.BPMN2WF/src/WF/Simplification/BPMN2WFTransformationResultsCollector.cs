/*
 * Decorator that records each node's transformation result in the context's result map. Only the
 * first result per node is kept, but the fresh result from the wrapped transformation is returned
 * on every call.
 */
using Evdatia.BPMN2WF.BPMN.Model;
using Evdatia.BPMN2WF.BPMN.Schemas;
using Evdatia.BPMN2WF.Transformation;
using Evdatia.BPMN2WF.Transformation.Transformers.Additions;

namespace Evdatia.BPMN2WF.WF.Simplification
{

public class BPMN2WFTransformationResultsCollector : BPMN2WFTransformationDelegateBaseImpl
{
    public BPMN2WFTransformationResultsCollector(IBPMN2WFTransformation @delegate) : base(@delegate)
    {
    }

    public override BPMNTransformationResult Transform(IBPMN2WFTransformationContext ctx, BPMNFlowNode flowNode)
    {
        var result = Delegate.Transform(ctx, flowNode);
        if (!ctx.BPMNTransformationResults.ContainsKey(flowNode))
        {
            ctx.BPMNTransformationResults[flowNode] = result;
        }
        return result;
    }
}

}

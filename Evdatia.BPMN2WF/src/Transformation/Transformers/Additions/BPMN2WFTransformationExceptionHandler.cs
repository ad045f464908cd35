/*
 * Decorator that rethrows any exception from the wrapped transformation as a new Exception. The
 * new message names the node, the node's entry node and the entry node's schema name, and the
 * original exception is kept as the inner exception.
 */
using System;
using Evdatia.BPMN2WF.BPMN.Model;
using Evdatia.BPMN2WF.BPMN.Utils;

namespace Evdatia.BPMN2WF.Transformation.Transformers.Additions
{

public class BPMN2WFTransformationExceptionHandler : BPMN2WFTransformationDelegateBaseImpl
{


    public BPMN2WFTransformationExceptionHandler(IBPMN2WFTransformation @delegate) : base(@delegate)
    {
    }

    public override BPMNTransformationResult Transform(IBPMN2WFTransformationContext ctx, BPMNFlowNode flowNode)
    {
        try
        {
            return Delegate.Transform(ctx, flowNode);
        }
        catch (Exception e)
        {
            throw new Exception(string.Format("{0} / {1} / {2}", flowNode, flowNode.BPMNFlowNodeOrNodeIn(), flowNode.BPMNFlowNodeOrNodeIn().TElement.name), e);
        }
    }
}

}

using System.Collections.Generic;
using Evdatia.BPMN2WF.BPMN.Model;
using Evdatia.BPMN2WF.Transformation;
using Evdatia.BPMN2WF.Transformation.Transformers.Additions;

namespace Evdatia.BPMN2WF.WF.Simplification
{
public class BPMN2WFTransformationSimplifier : BPMN2WFTransformationDelegateBaseImpl
{
    private readonly IList<IWFSimplifier> _simplifiers;

    public BPMN2WFTransformationSimplifier(IBPMN2WFTransformation @delegate)
        : this(@delegate, new List<IWFSimplifier> { new WFSimplifier_IfThenSequence() })
    {
    }

    public BPMN2WFTransformationSimplifier(IBPMN2WFTransformation @delegate, IList<IWFSimplifier> simplifiers) : base(@delegate)
    {
        _simplifiers = simplifiers;
    }

    /// <summary>
    /// The delegate's result goes through each simplifier that accepts it, in list order; each one
    /// gets the result of the one before.
    /// </summary>
    public override BPMNTransformationResult Transform(IBPMN2WFTransformationContext ctx, BPMNFlowNode flowNode)
    {
        var result = Delegate.Transform(ctx, flowNode);
        foreach (var each in _simplifiers)
        {
            if (each.Probe(ctx, result))
            {
                result = each.Simplify(ctx, result);
            }
        }
        return result;
    }
}
}

using Evdatia.BPMN2WF.Transformation;

namespace Evdatia.BPMN2WF.WF.Simplification
{
    /// <summary>
    /// Rewrites a transformation result into a simpler workflow; Probe says whether it applies.
    /// </summary>
    public interface IWFSimplifier
    {
        bool Probe(IBPMN2WFTransformationContext ctx, BPMNTransformationResult transformationResult);

        BPMNTransformationResult Simplify(IBPMN2WFTransformationContext ctx, BPMNTransformationResult transformationResult);
    }
}

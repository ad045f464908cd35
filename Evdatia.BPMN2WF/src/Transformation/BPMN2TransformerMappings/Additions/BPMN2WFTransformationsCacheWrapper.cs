using System.Collections.Generic;
using Evdatia.BPMN2WF.BPMN.Model;
using Evdatia.BPMN2WF.Transformation.Transformers.Additions;

namespace Evdatia.BPMN2WF.Transformation.BPMN2TransformerMappings.Additions
{
/// <summary>
/// Every transformation handed out is wrapped in a cache over one shared dictionary, so a node is
/// converted once per run.
/// </summary>
public class BPMN2WFTransformationsCacheWrapper : BPMN2WFTransformationsDelegateBaseImpl
{
    public BPMN2WFTransformationsCacheWrapper(IBPMN2WFTransformations @delegate) : base(@delegate)
    {
        Cache = new Dictionary<BPMNFlowNode, BPMNTransformationResult>();
    }

    public IDictionary<BPMNFlowNode, BPMNTransformationResult> Cache { get; private set; }

    public override IBPMN2WFTransformation Get(BPMNFlowNode flowNode)
    {
        return new BPMN2WFTransformationCache(Cache, Delegate.Get(flowNode));
    }
}
}

/*
 * Transformation decorator that stores results per flow node in a supplied dictionary. When a node
 * is seen again, the earlier result is returned, including the same activity objects.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using Evdatia.BPMN2WF.BPMN.Model;
using Evdatia.BPMN2WF.BPMN.Schemas;
using Evdatia.BPMN2WF.Transformation.Transformers.Additions;
using Evdatia.BPMN2WF.Utils;

namespace Evdatia.BPMN2WF.Transformation.Transformers.Additions
{

public class BPMN2WFTransformationCache : BPMN2WFTransformationDelegateBaseImpl
{

    private IDictionary<BPMNFlowNode, BPMNTransformationResult> _cache;

    public BPMN2WFTransformationCache(IDictionary<BPMNFlowNode,BPMNTransformationResult> cache, IBPMN2WFTransformation @delegate) : base(@delegate)
    {
        Cache = cache;
    }

    public IDictionary<BPMNFlowNode, BPMNTransformationResult> Cache
    {
        get { return _cache; }
        private set { _cache = value; }
    }

    public override BPMNTransformationResult Transform(IBPMN2WFTransformationContext ctx, BPMNFlowNode flowNode)
    {
        // With a default comparer, keys compare by node id through BPMNBaseElement equality, so a
        // different node object with the same id hits the cache.
        if (Cache.ContainsKey(flowNode))
        {
            return Cache[flowNode];
        }
        var result = Delegate.Transform(ctx, flowNode);

        Cache[flowNode] = result;
        return result;
    }
}

}

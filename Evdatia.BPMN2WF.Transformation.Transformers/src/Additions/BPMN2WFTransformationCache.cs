/*
 * Caches one transformation result per BPMN flow node in a dictionary supplied by the caller.
 * Transform returns the stored result when the node is already a key. Otherwise it asks the
 * wrapped transformation, stores the result under the node and returns it.
 */
using System;
using System.Collections.Generic;
using System.Activities;
using Evdatia.BPMN2WF.BPMN;
using Evdatia.BPMN2WF.BPMN.Model;
using Evdatia.BPMN2WF.WF.Activities;
using System.Activities.Statements;
using Evdatia.BPMN2WF.BPMN.Schemas;

namespace Evdatia.BPMN2WF.Transformation.Transformers.Additions
{
    public class BPMN2WFTransformationCache : BPMN2WFTransformationDelegateBaseImpl
    {
        public BPMN2WFTransformationCache(
            IDictionary<BPMNFlowNode, BPMNTransformationResult> cache,
            IBPMN2WFTransformation @delegate)
            : base(@delegate)
        {
            Cache = cache;
        }

        public IDictionary<BPMNFlowNode, BPMNTransformationResult> Cache { get; private set; }

        public override BPMNTransformationResult Transform(
            IBPMN2WFTransformationContext ctx, BPMNFlowNode flowNode)
        {
            
            // On a hit the context argument is ignored, and the very same result object, with the
            // same activities, is handed out again.
            if (Cache.ContainsKey (flowNode)) {
                return Cache [flowNode];
            }
            var result = Delegate.Transform(ctx, flowNode);
            Cache [flowNode] = result;
            return result;
        }
    }
}

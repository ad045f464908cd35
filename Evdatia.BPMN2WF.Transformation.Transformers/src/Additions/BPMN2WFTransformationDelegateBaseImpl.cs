/*
 * Base for transformations that wrap another transformation. The constructor stores the wrapped
 * one as Delegate, and each subclass implements Transform, typically calling Delegate.Transform
 * and adding behaviour around it, as the cache and the layouter do.
 */
using System;
using System.Activities;
using Evdatia.BPMN2WF.BPMN;
using Evdatia.BPMN2WF.BPMN.Model;
using Evdatia.BPMN2WF.WF.Activities;
using System.Activities.Statements;
using Evdatia.BPMN2WF.BPMN.Schemas;

namespace Evdatia.BPMN2WF.Transformation.Transformers.Additions
{
    public abstract class BPMN2WFTransformationDelegateBaseImpl: IBPMN2WFTransformation
    {
        protected BPMN2WFTransformationDelegateBaseImpl(IBPMN2WFTransformation @delegate)
        {
            Delegate = @delegate;
        }

        public IBPMN2WFTransformation Delegate { get; private set; }
        
        public abstract BPMNTransformationResult Transform(IBPMN2WFTransformationContext ctx, BPMNFlowNode flowNode);
    }
}

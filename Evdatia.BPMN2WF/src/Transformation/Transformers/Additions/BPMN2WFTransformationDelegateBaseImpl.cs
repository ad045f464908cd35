/*
 * Base for transformation decorators. It stores the wrapped transformation, fixed at construction,
 * and leaves Transform to subclasses. The subclasses shown call Delegate.Transform and add
 * behaviour around that call.
 */
using System;
using Evdatia.BPMN2WF.BPMN.BlockModel;
using Evdatia.BPMN2WF.BPMN.Model;
using Evdatia.BPMN2WF.BPMN.Schemas;
using Evdatia.BPMN2WF.Utils;
using Evdatia.BPMN2WF.WF.Activities;

namespace Evdatia.BPMN2WF.Transformation.Transformers.Additions
{

public abstract class BPMN2WFTransformationDelegateBaseImpl : IBPMN2WFTransformation
{

    private IBPMN2WFTransformation _delegate;

    public abstract BPMNTransformationResult Transform(IBPMN2WFTransformationContext ctx, BPMNFlowNode flowNode);

    protected BPMN2WFTransformationDelegateBaseImpl(IBPMN2WFTransformation @delegate)
    {
        Delegate = @delegate;
    }

    public IBPMN2WFTransformation Delegate
    {
        get { return _delegate; }
        private set { _delegate = value; }
    }
}


}

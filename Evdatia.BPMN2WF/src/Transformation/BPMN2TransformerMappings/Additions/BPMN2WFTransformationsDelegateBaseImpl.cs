/*
 * Base for registry decorators. It keeps the wrapped registry in Delegate so that subclasses can
 * implement Get by wrapping or changing what the inner registry returns.
 */
using Evdatia.BPMN2WF.BPMN.Model;
using Evdatia.BPMN2WF.BPMN.Schemas;

namespace Evdatia.BPMN2WF.Transformation.BPMN2TransformerMappings.Additions
{

public abstract class BPMN2WFTransformationsDelegateBaseImpl : IBPMN2WFTransformations
{


    private IBPMN2WFTransformations _delegate;

    public abstract IBPMN2WFTransformation Get(BPMNFlowNode flowNode);

    protected BPMN2WFTransformationsDelegateBaseImpl(IBPMN2WFTransformations @delegate)
    {
        Delegate = @delegate;
    }

    public IBPMN2WFTransformations Delegate
    {
        get { return _delegate; }
        protected set { _delegate = value; }
    }
}

}

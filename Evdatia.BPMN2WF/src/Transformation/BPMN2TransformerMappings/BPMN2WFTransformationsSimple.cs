/*
 * Chooses a transformation from the runtime type of the node's schema element. Any gateway type
 * maps to the exclusive gateway transform, user tasks and end events map to their own transforms,
 * and every other element falls back to a write-line transform.
 */
using System.Activities.Statements;
using Evdatia.BPMN2WF.BPMN.Model;
using Evdatia.BPMN2WF.BPMN.Schemas;
using Evdatia.BPMN2WF.Transformation.Transformers;

namespace Evdatia.BPMN2WF.Transformation.BPMN2TransformerMappings
{
public class BPMN2WFTransformationsSimple : IBPMN2WFTransformations
{
   
    public IBPMN2WFTransformation Get(BPMNFlowNode flowNode)
    {
        var type = flowNode.TElement.GetType();
        if (typeof (tGateway).IsAssignableFrom(type))
            
        {
            return new BPMN2WFTransformationExclusiveGateway();
        }
        
        // Uses an exact type match, so subclasses of tUserTask or tEndEvent fall through to the
        // write-line case.
        if (type == typeof(tUserTask))
        {
            return new BPMN2WFTransformationCustomWFUserTask();
        }

        if (type == typeof(tEndEvent))
        {
            return new BPMN2WFTransformationTerminateEndEvent();
        }
        return new BPMN2WFTransformationWriteLine();
    }


}

}

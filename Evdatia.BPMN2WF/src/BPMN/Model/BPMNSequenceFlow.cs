/*
 * Wraps a schema sequence flow, taking its identity from the schema id.
 */
using Evdatia.BPMN2WF.BPMN.Schemas;

namespace Evdatia.BPMN2WF.BPMN.Model
{

public class BPMNSequenceFlow : BPMNBaseElement<tSequenceFlow>
{
    public BPMNSequenceFlow(tSequenceFlow tSequenceFlow) : base(tSequenceFlow, tSequenceFlow.id)
    {
    }
}

}

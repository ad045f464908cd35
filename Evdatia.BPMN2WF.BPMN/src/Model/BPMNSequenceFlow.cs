/*
 * Wraps a schema sequence flow, taking its id from the element's own id.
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

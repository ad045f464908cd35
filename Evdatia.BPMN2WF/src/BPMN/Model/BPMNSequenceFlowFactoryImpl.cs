/*
 * Builds the process's sequence flows by wrapping each matching item of the process's Items array
 * in a BPMNSequenceFlow, in array order.
 */
using System.Collections.Generic;
using System.Linq;
using Evdatia.BPMN2WF.BPMN.Schemas;
using tSequenceFlow = Evdatia.BPMN2WF.BPMN.Schemas.tSequenceFlow;

namespace Evdatia.BPMN2WF.BPMN.Model
{
    public class BPMNSequenceFlowFactoryImpl : BPMNSequenceFlowFactory
    {
        public override IList<BPMNSequenceFlow> CreateBPMNSequenceFlows(tProcess tProcess, BPMNProcessFactoryParams bpmnModelFactoryParams)
        {
            // The exact type comparison, unlike IsAssignableFrom, leaves out any type derived from
            // tSequenceFlow.
            return tProcess
                .Items.Where(x => x.GetType() == typeof(tSequenceFlow))
                .Select(x => new BPMNSequenceFlow((tSequenceFlow) x)).ToList();
        }
    }
}

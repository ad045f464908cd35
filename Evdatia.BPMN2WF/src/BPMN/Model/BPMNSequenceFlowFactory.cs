using System.Collections.Generic;
using Evdatia.BPMN2WF.BPMN.Schemas;

namespace Evdatia.BPMN2WF.BPMN.Model
{
/// <summary>
/// Creates the sequence flows of a process.
/// </summary>
public abstract class BPMNSequenceFlowFactory
{
    public abstract IList<BPMNSequenceFlow> CreateBPMNSequenceFlows(tProcess tProcess, BPMNProcessFactoryParams bpmnModelFactoryParams);
}
}

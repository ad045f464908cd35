/*
 * Abstract contract that builds the list of BPMNFlowNode for a process from the process's already
 * built sequence flows and the factory parameters.
 */
using System.Collections.Generic;
using Evdatia.BPMN2WF.BPMN.Schemas;

namespace Evdatia.BPMN2WF.BPMN.Model
{

public abstract class BPMNFlowNodeFactory
{

    public abstract IList<BPMNFlowNode> CreateBPMNFlowNodes(tProcess tProcess,
                                                                  IList<BPMNSequenceFlow> bpmnSequenceFlows,
                                                                  BPMNProcessFactoryParams bpmnModelFactoryParams);
}

}

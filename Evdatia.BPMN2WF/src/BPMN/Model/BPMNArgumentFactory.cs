/*
 * Abstract contract for building BPMNArgument lists: one for a whole process, from its definitions
 * and the factory parameters, and separate lists for the inputs and the outputs of a single flow
 * element.
 */
using System.Collections.Generic;
using Evdatia.BPMN2WF.BPMN.Schemas;

namespace Evdatia.BPMN2WF.BPMN.Model
{

public abstract class BPMNArgumentFactory
{

    public abstract IList<BPMNArgument> CreateArguments(tDefinitions tDefinitions, tProcess tProcess,
                                                              BPMNProcessFactoryParams bpmnModelFactoryParams);

    public abstract IList<BPMNArgument> CreateArgumentsIn(tFlowElement tFlowElement);

    public abstract IList<BPMNArgument> CreateArgumentsOut(tFlowElement tFlowElement);
}

}

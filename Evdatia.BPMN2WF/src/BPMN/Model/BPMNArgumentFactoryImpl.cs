/*
 * Builds arguments from ioSpecification data inputs and outputs, either for a whole process or for
 * a single activity, and types each argument as string.
 */
using System.Collections.Generic;
using System.Linq;
using Evdatia.BPMN2WF.BPMN.Schemas;

namespace Evdatia.BPMN2WF.BPMN.Model
{
    public class BPMNArgumentFactoryImpl : BPMNArgumentFactory
    {
        /// <summary>
        /// The process's own data inputs and outputs, each typed string.
        /// </summary>
        public override IList<BPMNArgument> CreateArguments(tDefinitions tDefinitions, tProcess tProcess,
                                                            BPMNProcessFactoryParams bpmnModelFactoryParams)
        {
            var result = new List<BPMNArgument>();
            // A process without an ioSpecification has no arguments.
            if (tProcess.ioSpecification == null) return result;
            // A null input or output array counts as empty, and inputs are added before outputs,
            // so inputs a and b with output c give [a, b, c].
            result.AddRange((tProcess.ioSpecification.dataInput ?? new tDataInput[0]).Select(x => new BPMNArgument(x.name, typeof(string))));
            result.AddRange((tProcess.ioSpecification.dataOutput ?? new tDataOutput[0]).Select(x => new BPMNArgument(x.name, typeof(string))));
            return result;
        }

        /// <summary>
        /// An activity's data inputs, read by BPMNFlowNode.GetArgumentsIn; any other element, or an
        /// activity without data inputs, has none.
        /// </summary>
        public override IList<BPMNArgument> CreateArgumentsIn(tFlowElement tFlowElement)
        {
            // The as cast gives null for events, gateways and any other element that is not an
            // activity, and such elements get an empty list.
            var activity = tFlowElement as tActivity;
            if (activity == null || activity.ioSpecification == null || activity.ioSpecification.dataInput == null)
                return new List<BPMNArgument>();
            return new BPMNFlowNode(activity, null, null).GetArgumentsIn();
        }

        public override IList<BPMNArgument> CreateArgumentsOut(tFlowElement tFlowElement)
        {
            var activity = tFlowElement as tActivity;
            if (activity == null || activity.ioSpecification == null || activity.ioSpecification.dataOutput == null)
                return new List<BPMNArgument>();
            // Each data output becomes a string-typed argument with its name, in declared order.
            return activity.ioSpecification.dataOutput.Select(x => new BPMNArgument(x.name, typeof(string))).ToList<BPMNArgument>();
        }
    }
}

/*
 * Helpers over the block model: an eager ForEach, conversion of objects into Workflow Foundation
 * FlowSteps, and reading of gateway branches. Branch reading covers each branch's condition text
 * and the branch a gateway's default sequence flow points to.
 */
#region using

using System;
using System.Activities.Statements;
using System.Collections.Generic;
using System.Linq;

using Evdatia.BPMN2WF.BPMN.Model;
using Evdatia.BPMN2WF.BPMN.Schemas;

#endregion

namespace Evdatia.BPMN2WF.BPMN.Utils
{
    public static class Extensions
    {
        public static void ForEach<T>(this IEnumerable<T> self, Action<T> action)
        {
            foreach (T each in self)
                action(each);
        }

        /// <summary>
        /// A FlowStep is returned unchanged and a Flowchart is wrapped. Any other object is cast to
        /// Activity, which throws if it is not one. Null yields a step with no action.
        /// </summary>
        public static FlowStep ToFlowStep(this object self)
        {
            if (self is FlowStep)
            {
                return (FlowStep) self;
            }
            else
                if (self is Flowchart)
                {
                    return new FlowStep
                    {
                        Action = (Flowchart) self
                    };
                }
                else
                {
                    return new FlowStep
                    {
                        Action = (System.Activities.Activity) self
                    };
                }
        }

        public static Tuple<string, string> GetExpressionIdAndExpression(this BPMNFlowNodesBlock process,
                                                                  BPMNFlowNode flowNodeGateway,
                                                                  BPMNFlowNode flowNodeBranch)
        {
            // First throws if no sequence flow goes directly from the gateway to the branch node.
            BPMNSequenceFlow bpmnSequenceFlow = process.BPMNSequenceFlows.First(
                x => x.TElement.sourceRef == flowNodeGateway.Id && x.TElement.targetRef == flowNodeBranch.Id);

            string expression = "<empty conditionExpression>";

            if (bpmnSequenceFlow.TElement.conditionExpression != null && bpmnSequenceFlow.TElement.conditionExpression.Text != null)
            {
                // Text parts are joined with no separator, then line breaks are removed. For
                // example, "a >" and "\n 5" become "a > 5". Empty text keeps the placeholder.
                string expCondition = string.Join(string.Empty, bpmnSequenceFlow.TElement.conditionExpression.Text).Replace("\n", "").Replace("\r", "");
                expression = !string.IsNullOrEmpty(expCondition) ? expCondition  : expression;
            }

            // The key is "name (id: x)" when the branch node has a name, otherwise just the id.
            string key = (!string.IsNullOrEmpty(flowNodeBranch.TElement.name)) ? string.Format("{0} (id: {1})", flowNodeBranch.TElement.name, flowNodeBranch.Id) : flowNodeBranch.Id;

            return new Tuple<string, string>(key, expression);
        }

        public static bool HasDefaultBranch(this BPMNFlowNodesBlock process, BPMNFlowNode bpmnFlowNode)
        {
            return GetDefaultBranch(process, bpmnFlowNode) != null;
        }

        public static bool IsDefaultBranchOf(this BPMNFlowNodesBlock process, BPMNFlowNode flowNodeGateway,
                                             BPMNFlowNode flowNode)
        {
            // Returns false when the gateway has no default branch.
            return flowNode.Equals(GetDefaultBranch(process, flowNodeGateway));
        }

        public static BPMNFlowNode GetDefaultBranch(this BPMNFlowNodesBlock process, BPMNFlowNode bpmnFlowNode)
        {
            // Only inclusive, exclusive and complex gateways are checked. The default attribute is
            // read through dynamic, and the sequence flow it names is resolved to its target node.
            if (bpmnFlowNode.TElement is tInclusiveGateway || bpmnFlowNode.TElement is tExclusiveGateway ||
                bpmnFlowNode.TElement is tComplexGateway)
            {
                dynamic tElement = bpmnFlowNode.TElement;

                string defaultSequenceFlowId = tElement.@default;

                if (string.IsNullOrEmpty(defaultSequenceFlowId))
                {
                    return null;
                }

                BPMNSequenceFlow bpmnSequenceFlow = process.GetBPMNSequenceFlowById(defaultSequenceFlowId);

                return process.GetBPMNFlowNodeById(bpmnSequenceFlow.TElement.targetRef);
            }
            return null;
        }

        public static BPMNFlowNode BPMNFlowNodeOrNodeIn(this BPMNFlowNode flowNode)
        {
            // Unwraps one level only. A block's entry node is returned even if it is itself a
            // block.
            if (flowNode is BPMNFlowNodesBlock)
            {
                return ((BPMNFlowNodesBlock) flowNode).FlowNodeIn;
            }

            return flowNode;
        }
    }
}

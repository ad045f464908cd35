/*
 * Flattens a BPMN block into a Sequence. The entry node's activity comes first, then the
 * successors in depth-first order, with each node added once. The result enters at the first
 * activity and leaves at the last.
 */
using System.Collections;
using System.Collections.Generic;
using System.Activities;
using Evdatia.BPMN2WF.BPMN;
using Evdatia.BPMN2WF.BPMN.Model;
using Evdatia.BPMN2WF.WF.Activities;
using Evdatia.BPMN2WF.BPMN.Schemas;
using Evdatia.BPMN2WF.BPMN.Utils;
using System.Activities.Statements;

namespace Evdatia.BPMN2WF.Transformation.Transformers
{
    class BPMN2WFTransformationSequence : IBPMN2WFTransformation
    {
        public BPMNTransformationResult Transform(
            IBPMN2WFTransformationContext ctx, BPMNFlowNode flowNode)
        {
            var processBlock = (BPMNFlowNodesBlock)flowNode;

            var sequence = new Sequence();
            var transformation = ctx.BPMN2WFTransformations
                            .Get(processBlock.FlowNodeIn);
            sequence.Activities.Add(transformation.Transform(ctx, processBlock.FlowNodeIn).Result);
            // The visited set starts with the entry node, so a path leading back to the entry does
            // not add it again.
            TransformRecursive(sequence, ctx, processBlock, processBlock.GetNextNodesInFlowFrom(processBlock.FlowNodeIn),
                new HashSet<BPMNFlowNode> { processBlock.FlowNodeIn });
            // The exit is the last activity added, which need not be NodeOut. For A→B, A→C and B→D
            // the order is A, B, D, C, so the exit is C.
            return new BPMNTransformationResult(sequence, sequence.Activities[0], sequence.Activities[sequence.Activities.Count - 1]);
        }

        private static void TransformRecursive(
            Sequence sequence,
            IBPMN2WFTransformationContext ctx,
            BPMNFlowNodesBlock processBlock,
            IEnumerable<BPMNFlowNode> flowNodes,
            ISet<BPMNFlowNode> visited) {
            foreach (var each in flowNodes)
            {
                // Add returns false for a node already in the set, and that node is then skipped.
                if (!visited.Add(each)) continue;
                var result = ctx.BPMN2WFTransformations
                            .Get (each)
                            .Transform (ctx, each);
                sequence.Activities.Add(result.Result);
				// Depth first: a node's successors are added right after it; a node reachable by
				// two paths, or again through a loop, is added once.
				TransformRecursive(sequence, ctx, processBlock, processBlock.GetNextNodesInFlowFrom(each), visited);
            }
        }
    }
}

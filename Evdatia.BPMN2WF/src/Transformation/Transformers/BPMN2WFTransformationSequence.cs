/*
 * Turns a block of flow nodes into a workflow Sequence activity: the block's entry is transformed
 * first, then every node reachable from it is transformed by the transformer the context picks for
 * it and appended in depth-first order.
 */
using System.Activities.Statements;
using System.Collections.Generic;
using Evdatia.BPMN2WF.BPMN.Model;
using Evdatia.BPMN2WF.BPMN.Model.Processes;
using Evdatia.BPMN2WF.BPMN.Schemas;
using Evdatia.BPMN2WF.Utils;

namespace Evdatia.BPMN2WF.Transformation.Transformers
{
    class BPMN2WFTransformationSequence : IBPMN2WFTransformation
    {
        public BPMNTransformationResult Transform(IBPMN2WFTransformationContext ctx, BPMNFlowNode flowNode)
        {
            // Throws InvalidCastException when the node is not a block.
            var processBlock = (BPMNFlowNodesBlock)flowNode;

            var sequence = new Sequence();
            
            var bpmnFlowTransformer = ctx.BPMN2WFTransformations.Get(processBlock.FlowNodeIn);
            sequence.Activities.Add(bpmnFlowTransformer.Transform(ctx, processBlock.FlowNodeIn).Result);
            // The entry is marked visited so a loop back to it does not add it again.
            TransformRecursive(sequence, ctx, processBlock, processBlock.GetNextNodesInFlowFrom(processBlock.FlowNodeIn),
                new HashSet<BPMNFlowNode> { processBlock.FlowNodeIn });
            
            // The reported first and last activities are the entry and the last node reached
            // depth-first, not necessarily an end event.
            return new BPMNTransformationResult(sequence, sequence.Activities[0], sequence.Activities[sequence.Activities.Count-1]);
        }

        private static void TransformRecursive(Sequence sequence, IBPMN2WFTransformationContext ctx, BPMNFlowNodesBlock processBlock,
            IEnumerable<BPMNFlowNode> flowNodes, ISet<BPMNFlowNode> visited)
        {
            // Depth-first: each successor is followed to the end before its sibling, so branches
            // come out one after another. A node reachable by two paths, or again through a loop,
            // is transformed and added once.
            foreach (var each in flowNodes)
            {
                if (!visited.Add(each)) continue;
                var transformerNode = ctx.BPMN2WFTransformations.Get(each);

                var transformResult = transformerNode.Transform(ctx, each);
                sequence.Activities.Add(transformResult.Result);

                // Throws when the node is not a key of the block.
                var nextNodes = processBlock.GetNextNodesInFlowFrom(each);
                TransformRecursive(sequence, ctx, processBlock, nextNodes, visited);
            }
        }
    }
}

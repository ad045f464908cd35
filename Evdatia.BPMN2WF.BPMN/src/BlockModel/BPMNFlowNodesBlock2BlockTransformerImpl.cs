/*
 * Rebuilds a flow-node block by walking the graph from its entry node and recording each placed
 * node as a flow in a fresh result block. A node is wrapped in a nested block when it, or the node
 * before it, has two or more targets. CreateBlock and CreateFlowNode call each other recursively
 * to do this. Each placed node narrows the working block through Reduce, so later steps search a
 * smaller graph. NodeOut is written by every CreateBlock call, and the last write wins.
 */
#region using

using System.Collections.Generic;

using Evdatia.BPMN2WF.BPMN.Model;

#endregion

namespace Evdatia.BPMN2WF.BPMN.BlockModel
{
    public class BPMNFlowNodesBlock2BlockTransformerImpl : IBPMNFlowNodesBlock2BlockTransformer
    {
        public BPMNFlowNodesBlock Transform(BPMNFlowNodesBlock originalBpmnFlowNodesBlock)
        {
            // The new block starts at the same entry node and reads the same sequence-flow
            // collection as the original.
            var result = new BPMNFlowNodesBlock(originalBpmnFlowNodesBlock.FlowNodeIn)
            {
                BPMNSequenceFlowsTest = originalBpmnFlowNodesBlock.BPMNSequenceFlows
            };

            CreateBlock(result, originalBpmnFlowNodesBlock.FlowNodeIn, originalBpmnFlowNodesBlock);

            return result;
        }

        private static void CreateBlock(BPMNFlowNodesBlock result, BPMNFlowNode flowNodeStart, BPMNFlowNodesBlock orgBpmnFlowNodesBlock)
        {
            var currentBpmnFlowNodesBlock = orgBpmnFlowNodesBlock;
            // Targets are looked up in the working block, which shrinks each time a node is placed
            // below.
            IList<BPMNFlowNode> targetBPMNFlowNodes = currentBpmnFlowNodesBlock.GetTargetBPMNFlowNodes(flowNodeStart);

            var createdBlocks = new List<BPMNFlowNode>();

            // A target is placed only when it has at most one incoming flow, unless the start is
            // itself a nested block. The start must also have at most one incoming flow. For
            // example, a plain task whose target has two incoming flows places nothing here.
            foreach (BPMNFlowNode eachBPMNFlowNode in targetBPMNFlowNodes)
                if (currentBpmnFlowNodesBlock.GetNumberOfIncomingFlows(eachBPMNFlowNode) <= 1 ||
                    flowNodeStart is BPMNFlowNodesBlock)
                    if (currentBpmnFlowNodesBlock.GetNumberOfIncomingFlows(flowNodeStart) <= 1)
                    {
                        var blockCreated = CreateFlowNode(flowNodeStart, eachBPMNFlowNode,
                            currentBpmnFlowNodesBlock);
                        createdBlocks.Add(blockCreated);

                        result.AddFlow(flowNodeStart, blockCreated);
                        // Later targets in this loop and the recursive call below see the block
                        // returned by Reduce, not the original.
                        currentBpmnFlowNodesBlock = currentBpmnFlowNodesBlock.Reduce(blockCreated);
                        CreateBlock(result, blockCreated, currentBpmnFlowNodesBlock);
                    }

            // Each node placed above gets a second pass against the fully reduced working block.
            foreach (BPMNFlowNode eachBPMNFlowNode in createdBlocks)
            {
                CreateBlock(result, eachBPMNFlowNode, currentBpmnFlowNodesBlock);
            }

            // The count comes from the original block, so targets removed by Reduce still count.
            // The other count is from the result, so it only sees flows actually attached.
            int numberOfTargetFlowNodes = orgBpmnFlowNodesBlock.GetTargetBPMNFlowNodes(flowNodeStart).Count;
            int numberOfNewTargetFlowsNow = result.GetNextNodesInFlowFrom(flowNodeStart).Count;

            // A start with one original target but no attached flow becomes the exit node. A start
            // with no targets anywhere clears NodeOut. Any other case leaves NodeOut as it is.
            if (numberOfTargetFlowNodes > 0 && numberOfNewTargetFlowsNow == 0)
            {
                result.NodeOut = flowNodeStart;
            }
            else
            {
                if (numberOfTargetFlowNodes == 0 && numberOfNewTargetFlowsNow == 0)
                {
                    result.NodeOut = null;
                }
            }
        }

        private static BPMNFlowNode CreateFlowNode(BPMNFlowNode previousFlowNode, BPMNFlowNode flowNode,
                                                   BPMNFlowNodesBlock bpmnProcess)
        {
            int incomingFlowsAmount = bpmnProcess.GetTargetBPMNFlowNodes(flowNode).Count;
            int outgoingFlowsAmount = bpmnProcess.GetTargetBPMNFlowNodes(previousFlowNode).Count;

            // Both counts are target counts. If the previous node is a gateway with targets A and
            // B, its count is 2, so A is wrapped in its own block.
            if (incomingFlowsAmount >= 2 || outgoingFlowsAmount >= 2)
            {
                var result = new BPMNFlowNodesBlock(flowNode)
                {
                    BPMNSequenceFlowsTest = bpmnProcess.BPMNSequenceFlows
                };

                // The nested block is filled by the same recursion, using the enclosing working
                // block.
                CreateBlock(result, result.FlowNodeIn, bpmnProcess);

                return result;
            }
            else
                return flowNode;
        }
    }
}

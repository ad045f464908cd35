/*
 * Rebuilds a flow-node block into a nested block structure, starting from the block's entry node.
 * CreateProcessBlock looks at how many flows leave a node. No outgoing flow ends the block. One
 * outgoing flow from a plain node or a converging gateway is chained in a line through
 * CreateNextFlowNode and Recursive. Any other case goes to CreateDiverging, which builds one
 * sub-block per branch up to the converging node and then joins the branches to it. Every new
 * block shares the source block's sequence flows through BPMNSequenceFlowsTest.
 */
using System.Collections.Generic;
using Evdatia.BPMN2WF.BPMN.Model;
using Evdatia.BPMN2WF.BPMN.Schemas;
using Evdatia.BPMN2WF.BPMN.Utils;

namespace Evdatia.BPMN2WF.BPMN.BlockModel
{

public class BPMNFlowNodesBlock2BlockTransformerImpl2 : IBPMNFlowNodesBlock2BlockTransformer
{

    public BPMNFlowNodesBlock Transform(BPMNFlowNodesBlock originalBpmnFlowNodesBlock)
    {
        return CreateProcessBlock(originalBpmnFlowNodesBlock, originalBpmnFlowNodesBlock.FlowNodeIn);
    }

    private BPMNFlowNodesBlock CreateProcessBlock(BPMNFlowNodesBlock bpmnProcess, BPMNFlowNode startFlowNode)
    {
        // The new block is entered at startFlowNode and keeps a reference to the source block's
        // sequence flows.
        var result = new BPMNFlowNodesBlock(startFlowNode) { BPMNSequenceFlowsTest = bpmnProcess.BPMNSequenceFlows };
        var noOfOutgoingFlows = bpmnProcess.GetNumberOfOutgoingFlows(startFlowNode);

        // -- End --
        if (noOfOutgoingFlows == 0)
        {
            return result;
        }

        // -- Gateway --
        var tGateway = (startFlowNode.TElement as tGateway);

        // -- simple --
        if (noOfOutgoingFlows == 1 && (tGateway == null || tGateway.gatewayDirection == tGatewayDirection.Converging))
        {
            var next = CreateNextFlowNode(result, bpmnProcess, bpmnProcess.GetTargetBPMNFlowNodes(startFlowNode)[0]);

            result.AddFlow(startFlowNode, next);

            // Recursion continues on the block returned by Reduce for next, not on bpmnProcess
            // itself.
            var reduce = bpmnProcess.Reduce(next);
            Recursive(result, reduce, next);
        }
        else
        {
            // Diverging
            CreateDiverging(result, bpmnProcess, startFlowNode);
        }

        return result;
    }

    private void Recursive(BPMNFlowNodesBlock result, BPMNFlowNodesBlock bpmnProcess, BPMNFlowNode startFlowNode)
    {
        // Follows every target of startFlowNode, adds one flow per target and descends until a
        // node has no targets.
        foreach (var each in bpmnProcess.GetTargetBPMNFlowNodes(startFlowNode))
        {

            var next = CreateNextFlowNode(result, bpmnProcess, each);

            result.AddFlow(startFlowNode, next);
            var reduce = bpmnProcess.Reduce(next);

            Recursive(result, reduce, next);
        }
    }

    /// <summary>
    /// Each outgoing target is either the converging node itself, which becomes an empty block for
    /// that branch, or the entry of a sub-block built from the part of the process between that
    /// target and the converging node.
    /// </summary>
    private BPMNFlowNodesBlock CreateDiverging(BPMNFlowNodesBlock result, BPMNFlowNodesBlock bpmnProcess, BPMNFlowNode startFlowNode)
    {
        var convergingFlowNode = bpmnProcess.GetConvergingFlowNode(startFlowNode);
        var children = new List<BPMNFlowNode>();
        // All Outgoing -------
        foreach (var each in bpmnProcess.GetTargetBPMNFlowNodes(startFlowNode))
        {
            // -- empty case
            if (each == convergingFlowNode)
            {
                var empty = new BPMNFlowNodesBlockEmpty("empty_block_" + convergingFlowNode.Id, convergingFlowNode);
                result.AddFlow(startFlowNode, empty);
                children.Add(empty);
            }
            else
            // -- normal cade
            {
                var bpmnSubProcessBlock = bpmnProcess.GetBPMNSubProcess(each, convergingFlowNode);
                var bpmnLastNode = bpmnProcess.GetPreviousFlowNode(each, convergingFlowNode);
                var subprocess = CreateProcessBlock(bpmnSubProcessBlock, each);
                // The sub-block's exit is the node just before the converging node on that branch.
                subprocess.NodeOut = bpmnLastNode;
                children.Add(subprocess);
                result.AddFlow(startFlowNode, subprocess);
            }
        }
        var nextCFN = convergingFlowNode;

        // CFN -----
        if (convergingFlowNode != null)
        {
            foreach (var each in children)
            {
                // Only empty branches and branches whose entry is an ancestor of the converging
                // node are linked to it; other branches stay open.
                if (bpmnProcess.IsAncestorOf(each.BPMNFlowNodeOrNodeIn(), convergingFlowNode) || each is BPMNFlowNodesBlockEmpty)
                {
                    result.AddFlow(each, nextCFN);
                }
            }
            // The block gets the converging node as its exit only when the process continues after
            // that node.
            if (bpmnProcess.GetNumberOfOutgoingFlows(convergingFlowNode) > 0)
            {
                result.NodeOut = nextCFN;
            }
        }
        return result;
    }

    /// <summary>
    /// A node with no outgoing flow is returned as is. A node with one outgoing flow is chained to
    /// its successor inside parentProcessBlock and is itself returned. A node with two or more
    /// outgoing flows becomes a nested block. Example: for A→B→C where C has no outgoing flow, this
    /// adds B→C, then A→B, and returns A.
    /// </summary>
    private BPMNFlowNode CreateNextFlowNode(BPMNFlowNodesBlock parentProcessBlock, BPMNFlowNodesBlock bpmnProcess,
                                            BPMNFlowNode startFlowNode)
    {
        var noOfOut = bpmnProcess.GetNumberOfOutgoingFlows(startFlowNode);
        if (noOfOut == 0)
        {
            return startFlowNode;
        }

        if (noOfOut == 1)
        {
            var next = CreateNextFlowNode(parentProcessBlock, bpmnProcess, bpmnProcess.GetTargetBPMNFlowNodes(startFlowNode)[0]);

            parentProcessBlock.AddFlow(startFlowNode, next);
            return startFlowNode;
        }

        var result = CreateProcessBlock(bpmnProcess, startFlowNode);
        return result;
    }
}

}

/*
 * Turns a flow-node block into a WF Flowchart. The block's entry node becomes the start step.
 * Every node reachable through the block's flows is then transformed through the context registry,
 * added as a FlowStep and set as Next of its predecessor. The step for the block's NodeOut becomes
 * the exit. The fields _flowchart and _flowOut are rebuilt on each call and shared with the
 * recursive helper.
 */
using System;
using System.Activities;
using System.Activities.Statements;
using Evdatia.BPMN2WF.BPMN.Model;
using Evdatia.BPMN2WF.Utils;

namespace Evdatia.BPMN2WF.Transformation.Transformers
{

public class BPMN2WFTransformationFlowchart : IBPMN2WFTransformation
{

    private Flowchart _flowchart;
    private FlowStep _flowOut;

    public BPMNTransformationResult Transform(IBPMN2WFTransformationContext ctx, BPMNFlowNode flowNode)
    {
        var bpmnFlowNodeBlock = (BPMNFlowNodesBlock) flowNode;
        _flowchart = new Flowchart();

        // First node
        var nextBPMN2WFTransformation = ctx.BPMN2WFTransformations.Get(bpmnFlowNodeBlock.FlowNodeIn);
        var result = nextBPMN2WFTransformation.Transform(ctx, bpmnFlowNodeBlock.FlowNodeIn).Result;
        _flowchart.StartNode = result.ToFlowStep();
        _flowchart.Nodes.Add(_flowchart.StartNode);
        // The exit starts as the start step when the block has a NodeOut, or null otherwise; a
        // later match in TransformRecursive replaces it.
        _flowOut = (FlowStep) (bpmnFlowNodeBlock.NodeOut != null ? _flowchart.StartNode : null);

        // Recursive
        TransformRecursive(ctx, bpmnFlowNodeBlock,
            bpmnFlowNodeBlock.GetNextNodesInFlowFrom(bpmnFlowNodeBlock.FlowNodeIn), _flowchart.StartNode);

        return new BPMNTransformationResult(_flowchart, _flowchart.StartNode, _flowOut);
    }

    private void TransformRecursive(IBPMN2WFTransformationContext ctx, BPMNFlowNodesBlock processBlock,
        System.Collections.Generic.IEnumerable<BPMNFlowNode> bpmnFlowNodes,
        FlowNode previousFlowStep)
    {
        foreach (var bpmnFlowNode in bpmnFlowNodes)
        {
            // Nested nodes also go through the registry, so any decorators it holds apply to them
            // as well.
            var wfResult = ctx.BPMN2WFTransformations.Get(bpmnFlowNode).Transform(ctx, bpmnFlowNode);
            var wfStep = wfResult.Result.ToFlowStep();
            _flowchart.Nodes.Add(wfStep);
            ((FlowStep) previousFlowStep).Next = wfStep;

            // Outgoing
            if (bpmnFlowNode.Equals(processBlock.NodeOut))
            {
                // The match uses id-based Equals, so the exit is the step built for the node whose
                // id equals the block's NodeOut.
                _flowOut = wfStep;
            }

            // recursive
            TransformRecursive(ctx, processBlock, processBlock.GetNextNodesInFlowFrom(bpmnFlowNode), wfStep);
        }
    }


}

}

/*
 * Builds a Flowchart from a BPMN block. The entry node's transformed activity becomes the start
 * step, then successors are transformed depth first and each is linked to its predecessor through
 * Next. Every step is added to Nodes.
 */
using System;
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
    public class BPMN2WFTransformationFlowchart : IBPMN2WFTransformation
    {
        Flowchart _flowchart;
        FlowStep _flowOut;

        public BPMNTransformationResult Transform(
            IBPMN2WFTransformationContext ctx, BPMNFlowNode flowNode)
        {
            var processBlock = (BPMNFlowNodesBlock)flowNode;
            _flowchart = new Flowchart();

            var transformation = ctx.BPMN2WFTransformations
                                    .Get (processBlock.FlowNodeIn);
            _flowchart.StartNode = transformation.Transform(ctx, processBlock.FlowNodeIn).Result.ToFlowStep();

            _flowchart.Nodes.Add(_flowchart.StartNode);
            // The start step is the exit until a successor equal to NodeOut replaces it; with no
            // NodeOut the exit stays null.
            _flowOut = processBlock.NodeOut != null ?
                (FlowStep)_flowchart.StartNode : null;

            TransformRecursive(ctx, processBlock, processBlock.GetNextNodesInFlowFrom(processBlock.FlowNodeIn), _flowchart.StartNode);

            return new BPMNTransformationResult (
                _flowchart, _flowchart.StartNode, _flowOut);
        }

        private void TransformRecursive(
			IBPMN2WFTransformationContext ctx,
			BPMNFlowNodesBlock processBlock,
			IEnumerable<BPMNFlowNode> bpmnFlowNodes,
			FlowNode previousFlowStep) {

			// Each visit adds a new step, so a node reached by two paths is transformed and added
			// twice.
			foreach (var each in bpmnFlowNodes) {
				var result = ctx.BPMN2WFTransformations
				                .Get (each)
				                .Transform (ctx, each);
				var flowStepChild = result.Result.ToFlowStep ();
				_flowchart.Nodes.Add (flowStepChild);
				((FlowStep)previousFlowStep).Next = flowStepChild;
				if (each.Equals (processBlock.NodeOut)) {
					_flowOut = flowStepChild;
				}
				TransformRecursive (ctx, processBlock, processBlock.GetNextNodesInFlowFrom (each), flowStepChild);
			}
		}
    }
}

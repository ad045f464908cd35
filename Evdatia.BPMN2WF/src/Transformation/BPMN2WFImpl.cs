/*
 * Converts a flow-node block into a Windows Workflow designer model. The block is first regrouped,
 * and an empty ActivityBuilder named after the process is loaded into a WorkflowDesigner. A
 * context carrying the designer, its ModelTreeManager and the transformations registry goes to the
 * transformer that the registry picks for the block. That transformer's activity, wrapped in a
 * Flowchart when needed, becomes a model item set as the root's Implementation, and the result
 * wraps the designer.
 */
using System;
using Evdatia.BPMN2WF.BPMN.BlockModel;
using Evdatia.BPMN2WF.BPMN.Model;
using Evdatia.BPMN2WF.Transformation.Transformers.Additions;
using Evdatia.BPMN2WF.Transformation;
using System.Activities.Statements;
using System.Activities;
using System.Activities.Presentation.Model;
using System.Activities.Presentation;
using System.Activities.Presentation.Services;

namespace Evdatia.BPMN2WF.Transformation
{
    internal class BPMN2WFImpl : IBPMN2WF
    {
        private IBPMN2WFTransformations _bpmn2WFTransformations;

        public BPMN2WFImpl(IBPMN2WFTransformations bpmn2WfTransformations)
        {
            BPMN2WFTransformations = bpmn2WfTransformations;
        }

        public IBPMN2WFTransformations BPMN2WFTransformations
        {
            get { return _bpmn2WFTransformations; }
            private set { _bpmn2WFTransformations = value; }
        }

        public IBPMN2WFResult Transform(BPMNFlowNodesBlock bpmnProcess)
        {
            // The flat process is regrouped into nested blocks (a gateway opens one) before it is
            // converted; the process's name stays with it.
            var processBlock = new BPMNFlowNodesBlock2BlockTransformerImpl2().Transform(bpmnProcess);
            processBlock.FullQualifiedName = bpmnProcess.FullQualifiedName;
            bpmnProcess = processBlock;
			var workflowDesigner = new WorkflowDesigner();

			var activityBuilder = new ActivityBuilder() { Name = bpmnProcess.FullQualifiedName };

			// ModelService is published to the designer context when Load runs, so the service
			// lookups come after it.
			workflowDesigner.Load(activityBuilder);

			var modelService = workflowDesigner.Context.Services.GetService<ModelService>();
			var modelTreeManager = workflowDesigner.Context.Services.GetService<ModelTreeManager>();

            BPMN2WFTransformationContext ctx = new BPMN2WFTransformationContext
            {
                BPMN2WFTransformations = BPMN2WFTransformations,
                BPMNProcess = bpmnProcess,
                ModelTreeManager = modelTreeManager,
                WorkflowDesigner = workflowDesigner
            };

			var wfTransform = Transform(ctx, modelService.Root, bpmnProcess);

			if (modelService.Root != null)
			{
				// When the root has no Implementation property, the converted activity is not
				// attached.
				var implementation = modelService.Root.Properties["Implementation"];
				if (implementation != null)
					implementation.SetValue(wfTransform);
			}

            return new BPMN2WFResultImpl(workflowDesigner);
        }

		private static ModelItem Transform(BPMN2WFTransformationContext ctx, ModelItem modelItemParent, BPMNFlowNodesBlock processBlock)
        {

            // The registry returns the transformer for this block; only the activity from its
            // result is used here.
            Activity activity = ctx.BPMN2WFTransformations.Get(processBlock).Transform(ctx, processBlock).Result;

			// The top-level activity is always a Flowchart. Any other activity becomes the action
			// of a single FlowStep that is both the start node and the only node.
			if (!(activity is Flowchart))
			{
			    FlowStep startNode = new FlowStep() { Action = activity };

				Flowchart flowchart = new Flowchart() { StartNode = startNode };
				flowchart.Nodes.Add(startNode);

				activity = flowchart;
			}

    		var activityModelItem = ctx.ModelTreeManager.CreateModelItem(modelItemParent, activity);

            return activityModelItem;
        }
    }
}

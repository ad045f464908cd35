/*
 * Runs the wrapped transformation, then stores designer shape locations as view state with undo.
 * For a flowchart result, the flowchart gets a location from the BPMN visual metadata only if it
 * has no view state yet. Each flowchart node either has its existing ShapeLocation stored again on
 * itself, or gets the position from the metadata. Any other activity gets the metadata position
 * when there is one. Metadata is looked up by the id of the transformed node's entry node, and
 * each position scales the BPMN bounds by 1.5.
 */
using System;
using System.Collections.Generic;
using System.Activities;
using Evdatia.BPMN2WF.BPMN;
using Evdatia.BPMN2WF.BPMN.Model;
using Evdatia.BPMN2WF.BPMN.Utils;
using Evdatia.BPMN2WF.WF.Activities;
using System.Activities.Statements;
using Evdatia.BPMN2WF.BPMN.Schemas;
using System.Activities.Presentation.Model;
using System.Activities.Presentation.View;
using System.Windows;

namespace Evdatia.BPMN2WF.Transformation.Transformers.Additions
{
    public class BPMN2WFTransformationLayouter: BPMN2WFTransformationDelegateBaseImpl
    {

	    private readonly IDictionary<string, BPMNElementVisual> _originalBpmnModelsAlignmentMetaData;

	    public BPMN2WFTransformationLayouter(
            IBPMN2WFTransformation @delegate,
            IDictionary<string, BPMNElementVisual> originalBpmnModelsAlignmentMetaData)
            : base(@delegate)
        {
	        _originalBpmnModelsAlignmentMetaData = originalBpmnModelsAlignmentMetaData;
        }

        public override BPMNTransformationResult Transform(IBPMN2WFTransformationContext ctx, BPMNFlowNode flowNode) {
            
            // The services come from the designer's own context, not from ctx.ModelTreeManager, so
            // ctx.WorkflowDesigner must be set before Transform is called.
            var viewStateService = ctx.WorkflowDesigner.Context.Services.GetService<ViewStateService>();
            var modelTreeManager = ctx.WorkflowDesigner.Context.Services.GetService<ModelTreeManager>();

            var result = Delegate.Transform(ctx, flowNode);
            var activity = result.Result;

	        if (activity is Flowchart)
	        {
				var flowchart = (Flowchart)activity;

		        // The flowchart is passed both as the container and as the item, so this reads the
		        // flowchart's own view state.
		        var flowchartViewState = GetViewState(modelTreeManager, viewStateService, flowchart, flowchart);
				if (flowchartViewState == null)
				{
					var originBPMNVisualMetaData = GetBPMNElementVisualById(flowNode.BPMNFlowNodeOrNodeIn().Id);
					if (originBPMNVisualMetaData != null)
					{
						var bounds = originBPMNVisualMetaData.Bounds;
						var modelItemOfFlowchart = modelTreeManager.CreateModelItem(null, activity);
						// For example, bounds at X 100 and Y 40 give the point (150, 60).
						viewStateService.StoreViewStateWithUndo(modelItemOfFlowchart, "ShapeLocation", new Point(bounds.X * 1.5, bounds.Y * 1.5));
					}
				}

				foreach (var each in flowchart.Nodes)
				{
					var viewState = GetViewState(modelTreeManager, viewStateService, flowchart, each);
					// A step's view state may have come from the flowchart through the fallback in
					// GetViewState; in that case the step receives the flowchart's location.
					if (viewState != null && viewState.ContainsKey("ShapeLocation"))
					{
						var modelItem = modelTreeManager.CreateModelItem(null, each);
						viewStateService.StoreViewStateWithUndo(modelItem, "ShapeLocation", viewState["ShapeLocation"]);

					}
					else
					{
						// Every node without a location gets the same point, derived from the
						// block's entry node rather than from the node itself.
						var originBPMNVisualMetaData = GetBPMNElementVisualById(flowNode.BPMNFlowNodeOrNodeIn().Id);
						if (originBPMNVisualMetaData != null)
						{
							var bounds = originBPMNVisualMetaData.Bounds;
							var modelItem = modelTreeManager.CreateModelItem(null, each);
							viewStateService.StoreViewStateWithUndo(modelItem, "ShapeLocation", new Point(bounds.X * 1.5, bounds.Y * 1.5));

						}
					}
				}
			}
	        else
	        {
				// An id that is not in the metadata leaves the activity without a stored location.
				var originBPMNVisualMetaData = GetBPMNElementVisualById(flowNode.BPMNFlowNodeOrNodeIn().Id);

				if (originBPMNVisualMetaData != null)
				{
					var bounds = originBPMNVisualMetaData.Bounds;
					var modelItem = modelTreeManager.CreateModelItem(null, activity);
					viewStateService.StoreViewStateWithUndo(modelItem, "ShapeLocation", new Point(bounds.X * 1.5, bounds.Y * 1.5));

				}
	        }

			return result;
        }

		/// <summary>
		/// Returns null when the id is not a key of the metadata dictionary.
		/// </summary>
		private BPMNElementVisual GetBPMNElementVisualById(string id)
		{
			BPMNElementVisual bpmnElementVisual;
			_originalBpmnModelsAlignmentMetaData.TryGetValue(id, out bpmnElementVisual);
			return bpmnElementVisual;
		}

		private static IDictionary<string, object> GetViewState(
			ModelTreeManager modelTreeManager, ViewStateService viewStateService, Flowchart flowchart, object each)
		{
			// A step without its own view state, and a switch, fall back to the flowchart's view
			// state.
			if (each is FlowStep) {
				return GetViewState (modelTreeManager, viewStateService, flowchart, ((FlowStep)each).Action) ??
				       GetViewState (modelTreeManager, viewStateService, flowchart, flowchart);
			}
			// A Flowchart is itself an Activity, so the recursive calls that pass the flowchart
			// end here.
			if (each is Activity) {
				var modelItem = modelTreeManager.CreateModelItem (null, each);
				return viewStateService.RetrieveAllViewState (modelItem);
			}
			if (each is FlowSwitch<string>) {
				return GetViewState (modelTreeManager, viewStateService, flowchart, flowchart);
			}
			// Any other node, including a FlowSwitch with a type argument other than string, gets
			// null and therefore no stored location.
			return null;
		}
	}
}

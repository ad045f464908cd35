/*
 * Wraps another transformation. It runs the inner transform first, then stores a "ShapeLocation"
 * view state on the produced activity and, for a flowchart, on each of its nodes. When no location
 * is already stored, the point comes from the original BPMN diagram bounds, found by element id in
 * a dictionary given at construction, scaled by 1.5. The inner result is returned unchanged.
 */
using System;
using System.Activities;
using System.Activities.Presentation;
using System.Activities.Presentation.Model;
using System.Activities.Presentation.View;
using System.Activities.Statements;
using System.Collections.Generic;
using System.Windows;
using Evdatia.BPMN2WF.BPMN.Model;
using Evdatia.BPMN2WF.BPMN.Schemas;
using Evdatia.BPMN2WF.Utils;

namespace Evdatia.BPMN2WF.Transformation.Transformers.Additions
{
    public class BPMN2WFTransformationLayouter : BPMN2WFTransformationDelegateBaseImpl
    {
        /// <summary>
        /// Diagram visuals keyed by BPMN element id. A missing id yields null, and the element then
        /// gets no location.
        /// </summary>
        private readonly IDictionary<string,BPMNElementVisual> _originalBpmnModelsAlignmentMetaData;
        public BPMN2WFTransformationLayouter(IBPMN2WFTransformation @delegate, IDictionary<string,BPMNElementVisual> originalBpmnModelsAlignmentMetaData) : base(@delegate)
        {
            _originalBpmnModelsAlignmentMetaData = originalBpmnModelsAlignmentMetaData;
        }

        public override BPMNTransformationResult Transform(IBPMN2WFTransformationContext ctx, BPMNFlowNode flowNode)
        {
            // Both services are fetched from the designer's context on every call, so the
            // context's WorkflowDesigner must be set before Transform runs.
            var viewStateService = ctx.WorkflowDesigner.Context.Services.GetService<ViewStateService>();
            var modelTreeManager = ctx.WorkflowDesigner.Context.Services.GetService<ModelTreeManager>();

            // The delegate runs first so that there is an activity to attach view state to.
            var result = Delegate.Transform(ctx, flowNode);

            var activity = result.Result;

            if (activity is Flowchart)
            {
                var fc = (Flowchart) activity;

                var viewState = GetViewState(modelTreeManager, viewStateService, (Flowchart) activity, activity);
                // The flowchart is placed from the BPMN bounds only when no view state comes back
                // for it. For example, bounds at (100, 40) become the point (150, 60).
                if (viewState == null)
                {
                    var bpmnElementVisualById = GetBPMNElementVisualById(flowNode.BPMNFlowNodeOrNodeIn().Id);
                    if (bpmnElementVisualById != null)
                    {
                        var bounds = bpmnElementVisualById.Bounds;

                        var modelItem = modelTreeManager.CreateModelItem(null, activity);
                        viewStateService.StoreViewStateWithUndo(modelItem,
                            "ShapeLocation",
                            new Point(bounds.X*1.5 , bounds.Y*1.5));
                    }
                }

                // A node with a stored ShapeLocation has it stored again with undo. Otherwise it
                // gets the position of the block itself, looked up by the block's id rather than
                // the node's, so all such nodes of one flowchart get the same point.
                foreach (var each in fc.Nodes)
                {
                    // A switch node reads the flowchart's own view state, so it takes the
                    // flowchart's ShapeLocation when one is stored.
                    var eachViewState = GetViewState(modelTreeManager, viewStateService, fc, each);

                    if (eachViewState != null && eachViewState.ContainsKey("ShapeLocation"))
                    {
                        var modelItem = modelTreeManager.CreateModelItem(null, each);
                        viewStateService.StoreViewStateWithUndo(modelItem,
                            "ShapeLocation",
                            eachViewState["ShapeLocation"]);
                    }
                    else
                    {
                        var bpmnElementVisualById = GetBPMNElementVisualById(flowNode.BPMNFlowNodeOrNodeIn().Id);
                        if (bpmnElementVisualById != null)
                        {
                            var bounds = bpmnElementVisualById.Bounds;

                            var modelItem = modelTreeManager.CreateModelItem(null, each);
                            viewStateService.StoreViewStateWithUndo(modelItem,
                                "ShapeLocation",
                                new Point(bounds.X*1.5 , bounds.Y*1.5));
                        }
                    }
                }
            }
            else
            {
                // An activity that is not a flowchart is always placed from the BPMN bounds when
                // its id is found, with the same 1.5 scaling.
                var bpmnElementVisualById = GetBPMNElementVisualById(flowNode.BPMNFlowNodeOrNodeIn().Id);
                if (bpmnElementVisualById != null)
                {
                    var bounds = bpmnElementVisualById.Bounds;

                    var modelItem = modelTreeManager.CreateModelItem(null, activity);
                    viewStateService.StoreViewStateWithUndo(modelItem,
                        "ShapeLocation",
                        new Point(bounds.X*1.5 , bounds.Y*1.5));
                }
            }

            return result;
        }

        private BPMNElementVisual GetBPMNElementVisualById(string id)
        {
            BPMNElementVisual bpmnElementVisual;
            // TryGetValue leaves the out value null on a miss, so callers test for null instead of
            // catching.
            _originalBpmnModelsAlignmentMetaData.TryGetValue(id, out bpmnElementVisual);
            return bpmnElementVisual;
        }

        /// <summary>
        /// A FlowStep uses its action's view state, then falls back to the enclosing flowchart's
        /// state. An Activity is looked up directly. A FlowSwitch&lt;string&gt; takes the
        /// flowchart's state. Anything else returns null.
        /// </summary>
        private static IDictionary<string, object> GetViewState(ModelTreeManager modelTreeManager,
            ViewStateService viewStateService, Flowchart flowchart, object each)
        {
            if (each is FlowStep)
            {
                // The recursion goes one level deep. A non-null action and the flowchart both take
                // the Activity branch, while a null action matches no branch, returns null, and so
                // falls back to the flowchart.
                return GetViewState(modelTreeManager, viewStateService, flowchart, ((FlowStep) each).Action) ??
                       GetViewState(modelTreeManager, viewStateService, flowchart, flowchart);
            }

            if(each is Activity)
            {
                // A fresh ModelItem is created around the object just to query its view state.
                var modelItem = modelTreeManager.CreateModelItem(null, each);

                return viewStateService.RetrieveAllViewState(modelItem);
            }

            if (each is FlowSwitch<String>)
            {
                return GetViewState(modelTreeManager, viewStateService, flowchart, flowchart);
            }
            return null;

        }
    }
}

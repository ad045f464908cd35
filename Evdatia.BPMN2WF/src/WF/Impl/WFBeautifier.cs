/*
 * Tidies a finished workflow designer. It pins the root flowchart at (300, 2.5), lays out every
 * nested item recursively, then sizes the flowchart to the laid-out extent plus an 80 margin.
 */
using System;
using System.Activities.Presentation;
using System.Activities.Presentation.Model;
using System.Windows;

namespace Evdatia.BPMN2WF.WF.Impl
{
    
    public class WFBeautifier
    {
        private readonly WFWorkflowDesigner _wfWorkflowDesigner;

        public WFBeautifier(WorkflowDesigner workflowDesigner)
        {
            _wfWorkflowDesigner = new WFWorkflowDesigner(workflowDesigner);
        }

        public WorkflowDesigner Beautify()
        {
            var item = _wfWorkflowDesigner.FlowChartItem;
            item.ShapeLocation = new Point(300, 2.5);

            // The 3000 by 5000 size stays in place while children are aligned and is replaced once
            // their extent is known.
            _wfWorkflowDesigner.ViewStateService.StoreViewStateWithUndo(item.InnerItem, "Height", 5000d);
            _wfWorkflowDesigner.ViewStateService.StoreViewStateWithUndo(item.InnerItem, "Width",3000d);

            var point = FixPositionAndConnectors(item);
            // For example, an extent of (900, 1200) gives Height 1280 and Width 980.
            _wfWorkflowDesigner.ViewStateService.StoreViewStateWithUndo(item.InnerItem,"Height", point.Y + 80);
            _wfWorkflowDesigner.ViewStateService.StoreViewStateWithUndo(item.InnerItem,"Width", point.X + 80);

            return _wfWorkflowDesigner.WorkflowDesigner;
        }


        /// <summary>
        /// Aligns and reconnects this item's children, then recurses into each child.
        /// </summary>
        private Point FixPositionAndConnectors(AbstractModelItem currentItem)
        {
            var maxPosition = currentItem.AlignChildren();
            currentItem.ResetConnector();


            // The furthest bottom-right corner of the placed child and of every item below it is
            // returned. With no children the result is (0, 0).
            foreach (ModelItem eachItem in currentItem.ImmediateChildren)
            {
                // Each child is wrapped anew through ModelItemFactory, so a child of an unlisted
                // type stops the layout with an exception.
                var position =
                    FixPositionAndConnectors(ModelItemFactory.Create(eachItem, _wfWorkflowDesigner.ViewStateService,
                       _wfWorkflowDesigner.WfActivityDesigner.ViewService));
                maxPosition = new Point(Math.Max(maxPosition.X, position.X), Math.Max(maxPosition.Y, position.Y));
            }
            return maxPosition;
        }
    }
}

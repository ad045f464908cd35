/*
 * Lays out the designer tree of a converted workflow and draws its connectors. FixFlow fixes the
 * root implementation's location and size, and Connect then walks the tree depth-first from it. A
 * lone child is centered under its parent and joined by an elbow connector, while a pair of
 * children is joined from the parent's left and right edges. All positions and connectors are
 * written with StoreViewStateWithUndo, and each parent must already have ShapeLocation and
 * ShapeSize in view state because both are read by direct casts.
 */
using System.Activities;
using System.Activities.Presentation;
using System.Activities.Presentation.Model;
using System.Activities.Presentation.Services;
using System.Activities.Presentation.View;
using System.Activities.Statements;
using System.Collections.Generic;
using System.Windows;
using System.Windows.Media;
using Evdatia.BPMN2WF.WF.Activities;

namespace Evdatia.BPMN2WF.WF.Impl
{
    public static class ModelBeautifier
    {
        public static void Connect(ModelItem parent, ViewStateService viewStateService, ViewService activityDesignerViewService)
        {
            Point parentLocation = (Point)viewStateService.RetrieveViewState(parent, "ShapeLocation");
            Size parentSize = (Size)viewStateService.RetrieveViewState(parent, "ShapeSize");

			ModelItemUtils utils = new ModelItemUtils(parent, activityDesignerViewService);
            IList<ModelItem> children = utils.ImmediateChildren;
            List<PointCollection> connectors = new List<PointCollection>();

            // CALCULATE CHILD'S POSITION AND CONNECTORS POINTS
            foreach (ModelItem child in children)
            {
                // Each child is positioned before its connector is computed, because
                // CalculateConnector reads the child location that CalculatePosition has just
                // stored.
                CalculatePosition(child, children, parentLocation, parentSize, activityDesignerViewService, viewStateService);
                connectors.Add(CalculateConnector(child, children, parentLocation, parentSize, activityDesignerViewService, viewStateService));
            }

            // STORE CONNECTORS' POINTS
            if (connectors.Count == 1)
            {
                // One connector is stored as ConnectorLocation, and two are stored as the True and
                // False connectors in the order ImmediateChildren returns them. Any other count
                // stores nothing.
                viewStateService.StoreViewStateWithUndo(parent, "ConnectorLocation", connectors[0]);
            }
            else if (connectors.Count == 2)
            {
                viewStateService.StoreViewStateWithUndo(parent, "TrueConnector", connectors[0]);
                viewStateService.StoreViewStateWithUndo(parent, "FalseConnector", connectors[1]);
            }

            // BEAUTIFY CHILDREN RECURSIVELY
            foreach (ModelItem child in children)
            {
                // Recursion runs after this level is placed, so each child has its new location
                // when it acts as the parent of its own children.
                Connect(child, viewStateService, activityDesignerViewService);
            }
        }

        /// <summary>
        /// Acts only when there is exactly one child. It keeps the child's Y and sets its X so the
        /// rendered width is centered on the parent's center. Example: a parent at X 270 and 60
        /// wide has its center at 300, so a child 200 wide moves to X 200.
        /// </summary>
        private static void CalculatePosition(ModelItem child, IList<ModelItem> children, Point parentLocation, Size parentSize, ViewService viewService, ViewStateService viewStateService)
        {
            if (children.Count != 1) return;

			ModelItemUtils modelItemChild = new ModelItemUtils(child, viewService);
            FrameworkElement childView = modelItemChild.View;
            Point childLocation = (Point)viewStateService.RetrieveViewState(child, "ShapeLocation");
            Size childSize = (Size)viewStateService.RetrieveViewState(child, "ShapeSize");
            WorkflowViewElement childViewElement = childView as WorkflowViewElement;
            double childActualHeight = childViewElement.ActualHeight;
            double childActualWidth = childViewElement.ActualWidth;
            double parentCenterX = parentLocation.X + parentSize.Width / 2;
            double parentCenterY = parentLocation.Y + parentSize.Height;
            double childCenterX = parentCenterX - childActualWidth / 2;

            viewStateService.StoreViewStateWithUndo(child, "ShapeLocation", new Point(childCenterX, childLocation.Y));
        }

        /// <summary>
        /// Returns the connector points for one child. A lone child gets four points from the
        /// parent's bottom center, through the halfway height, to the child's top center. In a
        /// pair, the first child's line starts at the parent's left edge and the second's at its
        /// right edge, both at half the parent's height; each runs across to the child's center X
        /// and drops to its top. Any other count gives an empty collection.
        /// </summary>
        private static PointCollection CalculateConnector(ModelItem child, IList<ModelItem> children, Point parentLocation, Size parentSize, ViewService viewService, ViewStateService viewStateService)
        {
            PointCollection points = new PointCollection();

			ModelItemUtils modelItemChild = new ModelItemUtils(child, viewService);
            FrameworkElement childView = modelItemChild.View;
            Point childLocation = (Point)viewStateService.RetrieveViewState(child, "ShapeLocation");
            double childActualWidth = childView.ActualWidth;
            double childActualHeight = childView.ActualHeight;
            double parentCenterX = parentLocation.X + parentSize.Width / 2;
            double parentCenterY = parentLocation.Y + parentSize.Height;
            double childCenterX = childLocation.X + (childActualWidth / 2);
            double childCenterY = childLocation.Y;

            if (children.Count == 1)
            {
                double middle = parentCenterY + (childCenterY - parentCenterY) / 2;
                points.Add(new Point(parentCenterX, parentCenterY));
                points.Add(new Point(parentCenterX, middle));
                points.Add(new Point(childCenterX, middle));
                points.Add(new Point(childCenterX, childCenterY));
            }
            if (children.Count == 2 && child == children[0])
            {
                // Example: a parent at (270, 2.5) and 75 high starts this line at (270, 40).
                points.Add(new Point(parentLocation.X, parentLocation.Y + parentSize.Height / 2));
                points.Add(new Point(childCenterX, parentLocation.Y + parentSize.Height / 2));
                points.Add(new Point(childCenterX, childCenterY));
            }
            else if (children.Count == 2 && child == children[1])
            {
                points.Add(new Point(parentLocation.X + parentSize.Width, parentLocation.Y + parentSize.Height / 2));
                points.Add(new Point(childCenterX, parentLocation.Y + parentSize.Height / 2));
                points.Add(new Point(childCenterX, childCenterY));
            }
            return points;
        }

        /// <summary>
        /// Requires the root's Implementation to be shown by an ActivityDesigner, whose context
        /// supplies the ViewService. The root's location and size are set first so that Connect has
        /// parent geometry to read.
        /// </summary>
        public static void FixFlow(WorkflowDesigner wfDesigner)
        {
            ModelService modelService = wfDesigner.Context.Services.GetService<ModelService>();
            ViewStateService viewStateService = wfDesigner.Context.Services.GetService<ViewStateService>();
            ModelItem root = modelService.Root.Properties["Implementation"].Value;
            ActivityDesigner designer = root.View as ActivityDesigner;
            ViewService viewService = designer.Context.Services.GetService<ViewService>();
            viewStateService.StoreViewStateWithUndo(root, "ShapeLocation", new Point(270, 2.5));
            viewStateService.StoreViewStateWithUndo(root, "ShapeSize", new Size(60.0, 75.0));
            
			Connect(root, viewStateService, viewService);
        }
    }
}

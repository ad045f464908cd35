/*
 * Wraps a designer ModelItem together with its view-state and view services to read and change its
 * layout. Location and size are kept in view state under ShapeLocation and ShapeSize, the rendered
 * size comes from the item's view, and children are read from a fixed list of properties.
 * AlignChildren and ResetConnector act only on the first child, which they wrap through
 * ModelItemFactory.Create with this item's services. Every write goes through
 * StoreViewStateWithUndo.
 */
using System;
using System.Collections.Generic;
using System.Activities.Presentation.Model;
using System.Windows;
using System.Activities.Presentation.Services;
using System.Activities.Presentation.View;
using System.Windows.Media;
using Evdatia.BPMN2WF.WF.Activities;

namespace Evdatia.BPMN2WF.WF.Impl
{
	public abstract class AbstractModelItem
    {
        readonly ModelItem _modelItem;
        readonly ViewStateService _viewStateService;
        readonly ViewService _viewService;

        protected AbstractModelItem(ModelItem modelItem, ViewStateService viewStateService, ViewService viewService)
        {
            _modelItem = modelItem;
            _viewStateService = viewStateService;
            _viewService = viewService;
        }

		/// <summary>
		/// Centers the first child under this shape and moves it to at least 40 below this shape's
		/// bottom, keeping any lower Y it already has, then returns the child's bottom-right
		/// corner. Example: this shape at (100, 10), 60 wide and 75 high, with a child 40 wide at Y
		/// 50, gives a center of 130, a child X of 110 and a child Y of 125. With no children it
		/// returns (0, 0).
		/// </summary>
		public virtual Point AlignChildren()
        {
            if (ImmediateChildren.Count < 1)
                return new Point();

            AbstractModelItem firstChild = ModelItemFactory.Create(ImmediateChildren[0], InnerViewStateService, InnerViewService);

            double actualCenterX = ShapeLocation.X + ActualWidth / 2;
            double newChildX = actualCenterX - firstChild.ActualWidth / 2;
			double heightMargin = ShapeLocation.Y + ActualHeight + 40;
            double newChildY = firstChild.ShapeLocation.Y < heightMargin ? heightMargin : firstChild.ShapeLocation.Y;
			firstChild.ShapeLocation = new Point(newChildX, newChildY);
            
            return new Point(newChildX + firstChild.ActualWidth, newChildY + firstChild.ActualHeight);
        }

        /// <summary>
        /// Builds a four-point elbow from this shape's bottom center down to half the vertical gap,
        /// across to the first child's center X, and down to the child's top. It does nothing when
        /// there are no children.
        /// </summary>
        public virtual void ResetConnector()
        {
            if (ImmediateChildren.Count < 1)
                return;

            AbstractModelItem firstChild = ModelItemFactory.Create(ImmediateChildren[0], InnerViewStateService, InnerViewService);

            // This uses the stored ShapeSize, while AlignChildren uses the rendered ActualWidth;
            // with no stored size the two agree.
            double actualCenterX = ShapeLocation.X + ShapeSize.Width / 2;
            double actualCenterY = ShapeLocation.Y + ShapeSize.Height;
            double newChildCenterX = firstChild.ShapeLocation.X + firstChild.ShapeSize.Width / 2;
            double newChildCenterY = firstChild.ShapeLocation.Y;
            double middle = actualCenterY + (newChildCenterY - actualCenterY) / 2;

            PointCollection connector = new PointCollection
                 {
                     new Point(actualCenterX, actualCenterY),
                     new Point(actualCenterX, middle),
                     new Point(newChildCenterX, middle),
                     new Point(newChildCenterX, newChildCenterY)
                 };
            // The connector is stored on this item, not on the child.
            InnerViewStateService.StoreViewStateWithUndo(InnerItem, "ConnectorLocation", connector);
        }
        
        public ModelItem InnerItem { get { return _modelItem; } }
        public ViewStateService InnerViewStateService { get { return _viewStateService; } }
        public ViewService InnerViewService { get { return _viewService; } }

        /// <summary>
        /// Returns null when the property does not exist or holds no value.
        /// </summary>
        protected static ModelItem GetValue(ModelItem modelItem, string propertiesKey)
        {
            ModelItem result = null;

            ModelProperty prop;
            if ((prop = modelItem.Properties[propertiesKey]) != null)
            {
                result = prop.Value;
            }

            return result;
        }

		/// <summary>
		/// Children are looked up in this fixed order, so the first child is the first of these
		/// properties that has a value. A new list is built on each read.
		/// </summary>
		public virtual IList<ModelItem> ImmediateChildren
        {
            get
            {
                var result = new List<ModelItem>();

                Action<string> add = x =>
                {
                    ModelItem element = GetValue(_modelItem, x);
                    if (element != null)
                    {
                        result.Add(element);
                    }
                };

				add("Implementation");
				add("StartNode");
                add("Next");
                add("True");
				add("False");

				return result;
            }
        }

		public Point ShapeLocation
        {
            // Unlike ShapeSize, this has no fallback, so the getter relies on a location already
            // being stored.
            get { return (Point)_viewStateService.RetrieveViewState(_modelItem, "ShapeLocation"); }
            set { _viewStateService.StoreViewStateWithUndo(_modelItem, "ShapeLocation", value); }
        }

		/// <summary>
		/// If the view state holds no size, the cast or the lookup can throw, and the rendered size
		/// is returned instead.
		/// </summary>
		public virtual Size ShapeSize
        {
            get
            {
                try
                {
                    return (Size)_viewStateService.RetrieveViewState(_modelItem, "ShapeSize");
                }
                catch
                {
                    return new Size(ActualWidth, ActualHeight);
                }
            }
            set
            {
                _viewStateService.StoreViewStateWithUndo(_modelItem, "ShapeSize", value);
            }
        }

		public virtual double ActualWidth { get { return View.ActualWidth; } }
		public virtual double ActualHeight { get { return View.ActualHeight; } }

		/// <summary>
		/// Prefers the view of the item's Action value, as on a FlowStep, and otherwise asks the
		/// view service for the item's own view.
		/// </summary>
		public FrameworkElement View
		{
			get
			{
				ModelItem mdlActionProperty = GetValue(_modelItem, "Action");

				return mdlActionProperty != null && mdlActionProperty.View != null
					 ? (FrameworkElement)mdlActionProperty.View
					 : (FrameworkElement)_viewService.GetView(_modelItem);
			}
		}
    }
}

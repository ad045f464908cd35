/*
 * Designer layout helper for a flow switch shape. It reports a fixed 60 by 75 size and treats the
 * values of the switch's Cases dictionary as its children. It moves any child whose top is less
 * than 50 units below the switch's top down to exactly 50 below. Connectors are left as they are.
 */
using System.Activities.Presentation.Model;
using System.Activities.Presentation.Services;
using System.Activities.Presentation.View;
using System.Collections;
using System.Collections.Generic;
using System.Windows;

namespace Evdatia.BPMN2WF.WF.Impl
{
public class ModelItemFlowSwitch : AbstractModelItem
{

    public ModelItemFlowSwitch(ModelItem modelItem, ViewStateService viewStateService, ViewService viewService)
        : base(modelItem, viewStateService, viewService)
    {
    }

    #region Overrides of AbstractModelItem

    public override double ActualWidth
    {
        get { return 60; }
    }

    public override double ActualHeight
    {
        get { return 75; }
    }

    public override IList<ModelItem> ImmediateChildren
    {
        get
        {
            List<ModelItem> result = new List<ModelItem>();
            // If Cases is missing or is not a dictionary, the switch has no children.
            IDictionary dictionary = GetValue(InnerItem, "Cases") as IDictionary;
            if (dictionary != null)
            {
                foreach (var each in dictionary.Values)
                    result.Add((ModelItem) each);
            }
            return result;
        }
    }

    public override Point AlignChildren()
    {
        foreach (var each in ImmediateChildren)
        {
            var child = ModelItemFactory.Create(each, InnerViewStateService, InnerViewService);
            // Example: with the switch at Y 100, a child at Y 130 moves to 150, while a child at
            // 200 stays where it is.
            if (child.ShapeLocation.Y < ShapeLocation.Y + 50)
            {
                child.ShapeLocation = new Point(child.ShapeLocation.X, ShapeLocation.Y + 50);
            }
        }
        return default(Point);
    }

    public override void ResetConnector()
    {
    }

    #endregion
}

}

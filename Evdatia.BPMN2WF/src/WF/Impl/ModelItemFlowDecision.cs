/*
 * Designer layout helper for a flow decision shape. It reports a fixed 60 by 75 size and does no
 * child alignment. ResetConnector routes connectors only when there are exactly two children. The
 * true connector runs from the shape's left edge to the top centre of the left-most child. The
 * false connector runs from the right edge to the other child. Both are stored as undoable view
 * state.
 */
using System.Activities.Presentation.Model;
using System.Activities.Presentation.Services;
using System.Activities.Presentation.View;
using System.Windows;
using System.Windows.Media;

namespace Evdatia.BPMN2WF.WF.Impl
{

public class ModelItemFlowDecision : AbstractModelItem
{

    public ModelItemFlowDecision(ModelItem modelItem, ViewStateService viewStateService, ViewService viewService)
        : base(modelItem, viewStateService, viewService)
    {
    }

    #region Overrides of AbstractModelItem

    public override Size ShapeSize
    {
        get { return new Size(60, 75); }
        // The setter ignores assigned values, so the size stays fixed.
        set { }
    }

    public override Point AlignChildren()
    {
        return default (Point);
    }

    public override void ResetConnector()
    {
        // Any child count other than two leaves the existing connectors untouched.
        if (ImmediateChildren.Count != 2)
            return;

        AbstractModelItem mi0 = ModelItemFactory.Create(ImmediateChildren[0], InnerViewStateService, InnerViewService);
        AbstractModelItem mi1 = ModelItemFactory.Create(ImmediateChildren[1], InnerViewStateService, InnerViewService);

        // Children are ordered by X; when the two X values are equal, mi1 is taken as the left
        // child.
        AbstractModelItem miLeft = mi0.ShapeLocation.X < mi1.ShapeLocation.X ? mi0 : mi1;
        AbstractModelItem miRight = miLeft == mi0 ? mi1 : mi0;
        double ctxX0 = ShapeLocation.X;
        double ctxX1 = ShapeLocation.X + ShapeSize.Width;
        double ctxY = ShapeLocation.Y + ShapeSize.Height/2;

        double ctxXL = miLeft.ShapeLocation.X + miLeft.ShapeSize.Width/2;
        double ctxYL = miLeft.ShapeLocation.Y;

        double ctxXR = miRight.ShapeLocation.X + miRight.ShapeSize.Width/2;
        double ctxYR = miRight.ShapeLocation.Y;

        // Example: with the shape at (100,0) and a left child at X 10 with width 60, the true path
        // is (100,37.5) to (40,37.5) to (40,top of child), an elbow across and then down.
        PointCollection tPoints = new PointCollection
                                      {
                                          new Point(ctxX0, ctxY),
                                          new Point(ctxXL, ctxY),
                                          new Point(ctxXL, ctxYL),
                                      };

        InnerViewStateService.StoreViewStateWithUndo(InnerItem, "TrueConnector", tPoints);

        PointCollection fPoints = new PointCollection
                                      {
                                          new Point(ctxX1, ctxY),
                                          new Point(ctxXR, ctxY),
                                          new Point(ctxXR, ctxYR),
                                      };

        InnerViewStateService.StoreViewStateWithUndo(InnerItem, "FalseConnector", fPoints);
    }

    #endregion

}

}

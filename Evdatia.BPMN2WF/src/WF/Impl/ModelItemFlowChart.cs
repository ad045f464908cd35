/*
 * Layout wrapper for a flowchart model item that reports a fixed size, 60 wide and 75 high,
 * whatever the flowchart holds.
 */
using System;
using System.Activities;
using System.Activities.Presentation.Model;
using System.Activities.Presentation.Services;
using System.Activities.Presentation.View;
using System.Windows;
using Rect = System.Windows.Rect;

namespace Evdatia.BPMN2WF.WF.Impl
{
    public class ModelItemFlowChart : AbstractModelItem
    {
        public ModelItemFlowChart(ModelItem modelItem, ViewStateService viewStateService, ViewService viewService)
            : base(modelItem, viewStateService, viewService)
        {
        }

        public override Size ShapeSize
        {
            get
            {
                return new Size(60, 75);
            }
            // The size cannot be set, and assigning it throws NotImplementedException.
            set { throw new NotImplementedException(); }
        }

        public override double ActualWidth
        {
            get { return 60; }
        }

        public override double ActualHeight
        {
            get { return 75; }
        }
    }
}

/*
 * Reaches, from a WorkflowDesigner's services, the view state service, the root activity's
 * Implementation item, and that item's rendered ActivityDesigner, whose own context gives the
 * ViewService. FlowChartItem hands these three to ModelItemFactory to build an AbstractModelItem.
 * Nothing is cached: each property looks the services up again on every read. WfActivityDesigner
 * and FlowChartItem also build a new wrapper on every call.
 */
using System.Activities.Presentation;
using System.Activities.Presentation.Model;
using System.Activities.Presentation.Services;
using System.Activities.Presentation.View;

namespace Evdatia.BPMN2WF.WF.Impl
{
    /// <summary>
    /// Gives the beautifier the designer's root flowchart and services, reached as
    /// ModelBeautifier.FixFlow reaches them.
    /// </summary>
    public class WFWorkflowDesigner
    {
        private readonly WorkflowDesigner _workflowDesigner;

        public WFWorkflowDesigner(WorkflowDesigner workflowDesigner)
        {
            _workflowDesigner = workflowDesigner;
        }

        public WorkflowDesigner WorkflowDesigner
        {
            get { return _workflowDesigner; }
        }

        public ViewStateService ViewStateService
        {
            // Looked up on every read rather than kept, so it follows whatever the designer's
            // context holds at that moment.
            get { return _workflowDesigner.Context.Services.GetService<ViewStateService>(); }
        }

        /// <summary>
        /// The root's Implementation, the flowchart the conversion puts there.
        /// </summary>
        private ModelItem Root
        {
            // Goes one level below the ModelService root, into its Implementation property.
            get { return _workflowDesigner.Context.Services.GetService<ModelService>().Root.Properties["Implementation"].Value; }
        }

        public WFActivityDesigner WfActivityDesigner
        {
            // A null View passes this cast unchanged and only fails later, when ViewService is
            // read. A View that is not an ActivityDesigner throws here.
            get { return new WFActivityDesigner((ActivityDesigner) Root.View); }
        }

        public AbstractModelItem FlowChartItem
        {
            // Builds a new item on each read, reading Root twice, once directly and once through
            // WfActivityDesigner.
            get { return ModelItemFactory.Create(Root, ViewStateService, WfActivityDesigner.ViewService); }
        }

        /// <summary>
        /// The root's rendered designer, whose context holds the ViewService.
        /// </summary>
        public class WFActivityDesigner
        {
            private readonly ActivityDesigner _activityDesigner;

            public WFActivityDesigner(ActivityDesigner activityDesigner)
            {
                _activityDesigner = activityDesigner;
            }

            public ViewService ViewService
            {
                get { return _activityDesigner.Context.Services.GetService<ViewService>(); }
            }
        }
    }
}

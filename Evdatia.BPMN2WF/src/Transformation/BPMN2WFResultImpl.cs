/*
 * Holds the WorkflowDesigner a conversion filled, and hands it back unchanged through Model, typed
 * only as object.
 */
using System.Activities.Presentation;

namespace Evdatia.BPMN2WF.Transformation
{
    internal class BPMN2WFResultImpl : IBPMN2WFResult
    {
        private readonly WorkflowDesigner _workflowDesigner;

        public BPMN2WFResultImpl(WorkflowDesigner workflowDesigner)
        {
            _workflowDesigner = workflowDesigner;
        }

        public object Model
        {
            get { return _workflowDesigner; }
        }
    }
}

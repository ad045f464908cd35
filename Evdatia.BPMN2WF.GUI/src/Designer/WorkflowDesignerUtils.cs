/*
 * Creates a WorkflowDesigner, loads the workflow definition from the given file path into it, and
 * returns it so the caller can place its views.
 */
using System.Activities.Presentation;
using System.Activities.Core.Presentation;
using Evdatia.BPMN2WF.WF.Activities;
using System.Activities.Presentation.Toolbox;
using System.Windows;
using System.Windows.Controls;

namespace Evdatia.BPMN2WF.GUI.Designer
{
    public static class WorkflowDesignerUtils
    {
        public static WorkflowDesigner CreateWorkflowDesigner(string filename)
        {
            var workflowDesigner = new WorkflowDesigner();
            workflowDesigner.Load(filename);
            return workflowDesigner;
        }

    }

}

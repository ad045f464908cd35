/*
 * Test builder that returns a new WorkflowDesigner with nothing loaded each time Create is called.
 */
namespace Evdatia.BPMN2WF.Testing.TestObjCtors
{
    public class WorkflowDesignerCtor : ITestObjCtor<System.Activities.Presentation.WorkflowDesigner>
    {
        public System.Activities.Presentation.WorkflowDesigner Create()
        { return new System.Activities.Presentation.WorkflowDesigner(); }
    }
}

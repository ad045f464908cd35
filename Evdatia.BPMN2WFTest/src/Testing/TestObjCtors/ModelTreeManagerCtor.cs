/*
 * Test builder that returns, on each Create call, a ModelTreeManager attached to a new, empty
 * EditingContext.
 */
using System.Activities.Presentation.Model;
using System.Activities.Presentation;

namespace Evdatia.BPMN2WF.Testing.TestObjCtors
{
    public class ModelTreeManagerCtor : ITestObjCtor<ModelTreeManager>
    {
        public ModelTreeManager Create()
        { return new ModelTreeManager(new EditingContext()); }
    }
}

using Evdatia.BPMN2WF.BPMN.Schemas;

namespace Evdatia.BPMN2WF.Testing.TestObjCtors
{
    /// <summary>
    /// Builds a root element: a new, empty process.
    /// </summary>
    public class tRootElementCtor : ITestObjCtor<tRootElement>
    {
        public tRootElement Create()
        {
            return new tProcess();
        }
    }
}

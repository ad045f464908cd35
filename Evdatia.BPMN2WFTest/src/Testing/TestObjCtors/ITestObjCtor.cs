/*
 * Defines the builder contracts for test objects: Create returns the built object, and the process
 * builder chains flow elements through With.
 */
using Evdatia.BPMN2WF.BPMN.Schemas;
using Evdatia.BPMN2WF.Transformation;
using Evdatia.BPMN2WF.Transformation.Transformers;
using Rhino.Mocks;

namespace Evdatia.BPMN2WF.Testing.TestObjCtors
{
    public interface ITestObjCtor<T>
    {
        T Create();
    }

    public interface ItProcessCtor : ITestObjCtor<tProcess>
    {    
        tProcessCtor With(params tFlowElement[] tFlowElements);
    }

}

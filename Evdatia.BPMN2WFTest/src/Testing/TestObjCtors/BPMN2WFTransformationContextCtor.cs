/*
 * Builds a transformation context already filled with a new designer, a test process and the
 * testing mappings, for tests that need every part of the context present.
 */
using Evdatia.BPMN2WF.Transformation;
using Evdatia.BPMN2WF.Transformation.Transformers.Additions;

namespace Evdatia.BPMN2WF.Testing.TestObjCtors
{
    public class BPMN2WFTransformationContextCtor : ITestObjCtor<IBPMN2WFTransformationContext>
    {
        public IBPMN2WFTransformationContext Create()
        {
            return
                new BPMN2WFTransformationContext
                {
                    WorkflowDesigner = new WorkflowDesignerCtor().Create(),
                    BPMNProcess = new BPMNProcessCtor().Create(),
                    BPMN2WFTransformations = new BPMN2WFTransformations4TestingCtor().Create()
                };
        }
    }
}

/*
 * Produces a transformation result whose three constructor arguments are all null, for tests that
 * only need some distinct instance.
 */
using Evdatia.BPMN2WF.BPMN.Model;
using Evdatia.BPMN2WF.Transformation;

namespace Evdatia.BPMN2WF.Testing.TestObjCtors
{
    public class BPMNTransformationResultCtor : ITestObjCtor<BPMNTransformationResult>
    {
        public BPMNTransformationResult Create()
        {
            return new BPMNTransformationResult(null, null, null);
        }
    }
}

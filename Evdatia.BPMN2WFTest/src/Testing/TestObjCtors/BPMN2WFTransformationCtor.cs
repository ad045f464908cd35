using Evdatia.BPMN2WF.Transformation;

namespace Evdatia.BPMN2WF.Testing.TestObjCtors
{
    /// <summary>
    /// Builds a new transformation instance each time.
    /// </summary>
    public class BPMN2WFTransformationCtor : ITestObjCtor<IBPMN2WFTransformation>
    {
        public IBPMN2WFTransformation Create()
        {
            return new BPMN2WFTransformation_4TestingAssign();
        }
    }
}

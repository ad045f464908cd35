using System.Xml;
using Evdatia.BPMN2WF.BPMN.Schemas;

namespace Evdatia.BPMN2WF.Testing.TestObjCtors
{
    /// <summary>
    /// Builds a diagram shape with bounds, for the BPMN element of the given id.
    /// </summary>
    public class BPMNShapeCtor : ITestObjCtor<BPMNShape>
    {
        private string _bpmnElementId;

        public BPMNShape Create()
        {
            return new BPMNShape
            {
                id = _bpmnElementId + "_di",
                bpmnElement = new XmlQualifiedName(_bpmnElementId),
                Bounds = new Bounds { x = 10, y = 20, width = 100, height = 80 }
            };
        }

        public BPMNShapeCtor WithForBPMNElementHavingId(string bpmnElementId)
        {
            _bpmnElementId = bpmnElementId;
            return this;
        }
    }
}

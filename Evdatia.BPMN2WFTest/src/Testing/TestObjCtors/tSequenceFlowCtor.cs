using System;
using Evdatia.BPMN2WF.BPMN.Schemas;

namespace Evdatia.BPMN2WF.Testing.TestObjCtors
{
    /// <summary>
    /// Builds a tSequenceFlow; without WithId it gets an id of its own.
    /// </summary>
    public class tSequenceFlowCtor : ITestObjCtor<tSequenceFlow>
    {
        private string _id;

        public tSequenceFlow Create()
        {
            return new tSequenceFlow { id = _id ?? Guid.NewGuid().ToString() };
        }

        public tSequenceFlowCtor WithId(string id)
        {
            _id = id;
            return this;
        }
    }
}

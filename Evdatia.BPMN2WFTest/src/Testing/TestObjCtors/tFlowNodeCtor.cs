/*
 * Fluent builder for test flow nodes. Every node it creates is a tUserTask carrying the id passed
 * to WithId.
 */
using Evdatia.BPMN2WF.BPMN.Schemas;

namespace Evdatia.BPMN2WF.Testing.TestObjCtors
{
    public class tFlowNodeCtor : ITestObjCtor<tFlowNode>
    {
        string _id;
        tProcessCtor _tProcessCtor;

        public tFlowNodeCtor(tProcessCtor tProcessCtor = null)
        { _tProcessCtor = tProcessCtor; }

        public tFlowNode Create()
        {
            // If WithId was never called, the id stays null.
            return new tUserTask
                {
                    id = _id
                };
        }

        public tFlowNodeCtor WithId(string id)
        {
            _id = id;
            return this;
        }
    }
}

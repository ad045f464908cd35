/*
 * Process builder whose With only hands the given flow elements to the constructor's delegate and
 * returns null. Create also returns null, so callers can record arguments but cannot chain or
 * build a process.
 */
using System;
using Evdatia.BPMN2WF.BPMN.Schemas;

namespace Evdatia.BPMN2WF.Testing.TestObjCtors
{
    public class tProcessCtorStub : ItProcessCtor, ITestObjCtor<tProcess>
    {
        private readonly Action<tFlowElement[]> _withDelegate;

        public tProcessCtorStub(Action<tFlowElement[]> func)
        {
            _withDelegate = func;
        }

        public tProcess Create()
        {
            return null;
        }

        public tProcessCtor With(params tFlowElement[] tFlowElements)
        {
            _withDelegate(tFlowElements);
            return null;
        }
    }
}

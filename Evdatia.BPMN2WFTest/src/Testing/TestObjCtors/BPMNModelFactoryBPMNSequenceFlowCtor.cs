/*
 * Builds a Rhino Mocks stub of BPMNSequenceFlowFactory whose CreateBPMNSequenceFlows returns the
 * list given to With. Create reads the list when it sets up the stub, so With must come first;
 * without it the stub returns null.
 */
namespace Evdatia.BPMN2WF.Testing.TestObjCtors
{
    using System.Collections.Generic;
    using Rhino.Mocks;
    using Evdatia.BPMN2WF.BPMN.Model;

    public class BPMNModelFactoryBPMNSequenceFlowCtor : ITestObjCtor<BPMNSequenceFlowFactory>
    {
        IList<BPMNSequenceFlow> _bpmnSeqFlows;

        public BPMNSequenceFlowFactory Create()
        {
            BPMNSequenceFlowFactory stubBPMNModelFactoryBPMNSequenceFlow = MockRepository.GenerateStub<BPMNSequenceFlowFactory>();
            // IgnoreArguments makes the null placeholders match a call with any arguments.
            stubBPMNModelFactoryBPMNSequenceFlow.Expect(x => x.CreateBPMNSequenceFlows(null, null)).IgnoreArguments().Return(_bpmnSeqFlows);
            return stubBPMNModelFactoryBPMNSequenceFlow;
        }

        public BPMNModelFactoryBPMNSequenceFlowCtor With(IList<BPMNSequenceFlow> bpmnSeqFlows)
        {
            _bpmnSeqFlows = bpmnSeqFlows;
            return this;
        }
    }
}

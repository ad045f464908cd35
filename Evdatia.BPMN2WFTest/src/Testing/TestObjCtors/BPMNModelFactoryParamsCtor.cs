/*
 * Test builder for BPMNProcessFactoryParams. The With methods record process arguments, flow
 * nodes, sequence flows or a ready argument factory. Create turns them into the three factories
 * the params object holds, using a sibling builder for each, and any value left unset is passed on
 * to those builders as null.
 */
using System.Collections.Generic;
using Evdatia.BPMN2WF.BPMN.Model;

namespace Evdatia.BPMN2WF.Testing.TestObjCtors
{
    public class BPMNModelFactoryParamsCtor : ITestObjCtor<BPMNProcessFactoryParams>
    {
        private IList<BPMNArgument> _bpmnProcArgs;
        private IList<BPMNFlowNode> _bpmnFlowNodes;
        private IList<BPMNSequenceFlow> _bpmnSeqFlows;
        private BPMNArgumentFactory _bpmnArgumentFactory;


        public BPMNProcessFactoryParams Create()
        {
            // Each Create call runs new sibling builders with the current field values, so the
            // builder can be changed and called again.
            var bpmnSequenceFlowFactory = new BPMNModelFactoryBPMNSequenceFlowCtor()
                .With(_bpmnSeqFlows).Create();

            var bpmnFlowNodeFactory = new BPMNModelFactoryBPMNFlowNodeCtor()
                .With(_bpmnFlowNodes).Create();

            // A factory given through With(BPMNArgumentFactory) takes precedence. Only without one
            // is a factory built from the recorded process arguments, which are otherwise ignored.
            var bpmnArgumentFactory =
                _bpmnArgumentFactory
                ?? new BPMNModelFactoryBPMNArgumentCtor()
                .WithBPMNProcessArguments(_bpmnProcArgs)
                .Create();

            return new BPMNProcessFactoryParams(bpmnSequenceFlowFactory, bpmnFlowNodeFactory, bpmnArgumentFactory);
        }

        public BPMNModelFactoryParamsCtor WithBPMNProcessArguments(IList<BPMNArgument> bpmnProcArgs)
        {
            _bpmnProcArgs = bpmnProcArgs;
            return this;
        }

        public BPMNModelFactoryParamsCtor WithBPMNFlowNodes(IList<BPMNFlowNode> bpmnFlowNodes)
        {
            _bpmnFlowNodes = bpmnFlowNodes;
            return this;
        }

        public BPMNModelFactoryParamsCtor WithBPMNSequenceFlows(IList<BPMNSequenceFlow> bpmnSeqFlows)
        {
            _bpmnSeqFlows = bpmnSeqFlows;
            return this;
        }

        public BPMNModelFactoryParamsCtor With(BPMNArgumentFactory bpmnArgumentFactory)
        {
            _bpmnArgumentFactory = bpmnArgumentFactory;
            return this;
        }
    }
}

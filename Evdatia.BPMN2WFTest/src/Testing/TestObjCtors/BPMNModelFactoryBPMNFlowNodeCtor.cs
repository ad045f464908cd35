/*
 * Builds a Rhino Mocks stub of BPMNFlowNodeFactory whose CreateBPMNFlowNodes returns the list set
 * through With, whatever arguments are passed. With returns the builder for chaining; if it is
 * never called, the stub returns null.
 */
using System.Collections.Generic;

using Rhino.Mocks;
using Evdatia.BPMN2WF.BPMN.Schemas;
using Evdatia.BPMN2WF.BPMN.Model;
using System.Runtime.CompilerServices;
using System.Collections;

namespace Evdatia.BPMN2WF.Testing.TestObjCtors {
	public class BPMNModelFactoryBPMNFlowNodeCtor : ITestObjCtor<BPMNFlowNodeFactory> {
		IList<BPMNFlowNode> _bpmnFlowNodes;

		public BPMNFlowNodeFactory Create() {
			var result = MockRepository.GenerateStub<BPMNFlowNodeFactory>();
			result
				.Expect(x => x.CreateBPMNFlowNodes(null, null, null))
					.IgnoreArguments()
					.Return(_bpmnFlowNodes);

			return result;
		}

		public BPMNModelFactoryBPMNFlowNodeCtor With(IList<BPMNFlowNode> bpmnFlowNodes) {
			_bpmnFlowNodes = bpmnFlowNodes;
			return this;
		}
	}
}

/*
 * Builds a BPMNSequenceFlow around a new tSequenceFlow with the chosen id, optionally linking it
 * to source and target flow nodes. The With methods only store values and return the builder for
 * chaining.
 */
using System;
using Evdatia.BPMN2WF.BPMN.Schemas;
using Evdatia.BPMN2WF.BPMN.Model;


namespace Evdatia.BPMN2WF.Testing.TestObjCtors {
	public class BPMNSequenceFlowCtor : ITestObjCtor<BPMNSequenceFlow> {
		String _id;
		tFlowNode _tFlowNodeTarget, _tFlowNodeSource;

		public BPMNSequenceFlow Create() {
			var result = new BPMNSequenceFlow(
				new tSequenceFlowCtor()
					.WithId(_id)
					.Create());

			// Only the nodes' ids are copied into the refs; an endpoint that was never set leaves
			// its ref null.
			result.TElement.sourceRef = _tFlowNodeSource == null ? null : _tFlowNodeSource.id;
			result.TElement.targetRef = _tFlowNodeTarget == null ? null : _tFlowNodeTarget.id;

			return result;
		}

		public BPMNSequenceFlowCtor WithId(String id) {
			_id = id;
			return this;
		}

		public BPMNSequenceFlowCtor WithFlowTo(tFlowNode tFlowNodeTarget) {
			_tFlowNodeTarget = tFlowNodeTarget;
			return this;
		}

		public BPMNSequenceFlowCtor WithFlowFrom(tFlowNode tFlowNodeSource) {
			_tFlowNodeSource = tFlowNodeSource;
			return this;
		}
	}
}

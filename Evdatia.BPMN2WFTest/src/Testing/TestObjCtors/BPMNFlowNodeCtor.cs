/*
 * Builds BPMNFlowNode objects for tests through chained With calls followed by Create. Create
 * wraps either a caller-supplied schema element or a freshly built tFlowNode whose id is the
 * configured one or a new GUID. The node always gets empty input and output argument lists.
 */
using System;
using System.Collections.Generic;
using Evdatia.BPMN2WF.BPMN.Model;
using Evdatia.BPMN2WF.BPMN.Schemas;

namespace Evdatia.BPMN2WF.Testing.TestObjCtors {
  public class BPMNFlowNodeCtor : ITestObjCtor<BPMNFlowNode> {

    /// <summary>
    /// Null unless WithId is called, which makes Create generate a GUID id.
    /// </summary>
    private string _id;
    private int _numOfSeqFlowsIn;

    private readonly IList<string> _bpmnSequenceFlowsTargetRefs;

    private tFlowElement _tFlowElement;

    public BPMNFlowNodeCtor() {
      _bpmnSequenceFlowsTargetRefs = new List<string>();
    }

    /// <summary>
    /// Each call builds a new node, so with no id configured every call gets a different GUID.
    /// </summary>
    public BPMNFlowNode Create() {
      // A supplied element takes precedence, and any id set through WithId is then ignored;
      // otherwise the "B" format gives a braced, hyphenated GUID string.
      var tFlowElement = _tFlowElement
                         ?? new tFlowNodeCtor(null).
                              WithId(_id ?? Guid.NewGuid().ToString("B")).
                              Create();

      // The cast throws InvalidCastException if WithTFlowElement was given a tFlowElement that is
      // not a tFlowNode.
      return new BPMNFlowNode((tFlowNode)tFlowElement, 
                              new List<BPMNArgument>(),
                              new List<BPMNArgument>());
    }

    public BPMNFlowNodeCtor WithId(string id) {
      _id = id;
      return this;
    }
    public BPMNFlowNodeCtor WithNumBPMNSequenceFlowsIn(int numberOfSequenceFlowsIn) {
      _numOfSeqFlowsIn = numberOfSequenceFlowsIn;
      return this;
    }
    public BPMNFlowNodeCtor WithNumBPMNSequenceFlowsOutTo(string bpmnFlowNodeIn) {
      _bpmnSequenceFlowsTargetRefs.Add(bpmnFlowNodeIn);
      return this;
    }

    public BPMNFlowNodeCtor WithTFlowElement(tFlowElement tFlowElement) {
      _tFlowElement = tFlowElement;
      return this;
    }

  }

}

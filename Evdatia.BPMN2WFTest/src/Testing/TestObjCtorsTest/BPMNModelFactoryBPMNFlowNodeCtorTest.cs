/*
 * Tests the flow-node factory stub builder: Create gives a non-null stub, With returns the builder
 * itself, and the built stub hands back the exact list given to With.
 */
using System.Collections.Generic;
using Microsoft.VisualStudio.TestTools.UnitTesting;
using Evdatia.BPMN2WF.Testing.TestObjCtors;
using Assert = Microsoft.VisualStudio.TestTools.UnitTesting.Assert;
using Evdatia.BPMN2WF.BPMN.Model;


namespace Evdatia.BPMN2WF.Testing.TestObjCtorsTest {
	[TestClass]
	public class BPMNModelFactoryBPMNFlowNodeCtorTest {
		BPMNModelFactoryBPMNFlowNodeCtor _sut;

		[TestInitialize]
		public void SetUp() {
			_sut = new BPMNModelFactoryBPMNFlowNodeCtor();
		}

		[TestMethod]
		public void Create() {
			var result = _sut.Create();
			Assert.IsNotNull(result);
		}

		[TestMethod]
		public void With_is_chaining() {
			Assert.AreSame(_sut, _sut.With(new List<BPMNFlowNode>()));
		}

		[TestMethod]
		public void With_Create() {
			var bpmnFNs = new List<BPMNFlowNode>();
			var result = _sut.With(bpmnFNs).Create();

			// The null arguments still match because the stub ignores arguments; AreSame checks
			// that the list is handed back without being copied.
			Assert.AreSame(bpmnFNs, result.CreateBPMNFlowNodes(null, null, null));
		}
	}
}

/*
 * Tests tFlowNodeCtor, built here with a null argument: Create yields a tFlowNode, WithId returns
 * the same builder for chaining, and the id given to WithId ends up on the created node.
 */
using Microsoft.VisualStudio.TestTools.UnitTesting;
using Evdatia.BPMN2WF.Testing.TestObjCtors;
using Evdatia.BPMN2WF.BPMN.Schemas;

namespace Evdatia.BPMN2WF.Testing.TestObjCtorsTest {
	[TestClass]
	public class tFlowNodeCtorTest {
		tFlowNodeCtor _sut;

		[TestInitialize]
		public void SetUp() {
			_sut = new tFlowNodeCtor(null);
		}

		[TestMethod]
		public void Create() {
			var result = _sut.Create();
			Assert.IsNotNull(result);
			Assert.IsInstanceOfType(result, typeof(tFlowNode));
		}

		[TestMethod]
		public void WithId_is_chaining() {
			Assert.AreSame(_sut, _sut.WithId("**id**"));
		}

		[TestMethod]
		public void WithId_Create() {
			var result = _sut.WithId("**id**").Create();
			Assert.AreEqual("**id**", result.id);
		}
	}
}

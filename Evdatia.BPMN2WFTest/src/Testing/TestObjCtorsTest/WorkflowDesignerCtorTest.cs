/*
 * Checks only that WorkflowDesignerCtor.Create returns a non-null object when the builder is left
 * unconfigured.
 */
using Microsoft.VisualStudio.TestTools.UnitTesting;
using Evdatia.BPMN2WF.Testing.TestObjCtors;

namespace Evdatia.BPMN2WF.Testing.TestObjCtorsTest {
	[TestClass]
	public class WorkflowDesignerCtorTest {
		WorkflowDesignerCtor _sut;

		[TestInitialize]
		public void SetUp() {
			_sut = new WorkflowDesignerCtor();
		}

		[TestMethod]
		public void Create() {
			var result = _sut.Create();
			Assert.IsNotNull(result);
		}
	}
}

/*
 * Runs the shared delegate-wrapper fixture for BPMN2WFTransformationsCacheWrapper and adds one
 * check: every BPMN2WFTransformationCache that Get hands out, for different flow nodes, uses the
 * wrapper's single Cache instance.
 */
using Microsoft.VisualStudio.TestTools.UnitTesting;
using Evdatia.BPMN2WF.Transformation.Transformers.Additions;

namespace Evdatia.BPMN2WF.Transformation.BPMN2TransformerMappings.Additions {
	[TestClass]
	public class BPMN2WFTransformationsCacheWrapperTest : BPMN2WFTransformationsDelegateBaseImplTestFixture<BPMN2WFTransformationsCacheWrapper, BPMN2WFTransformationCache> {
		protected override BPMN2WFTransformationsCacheWrapper CreateSut(IBPMN2WFTransformations @delegate) {
			return new BPMN2WFTransformationsCacheWrapper(@delegate);
		}

		[TestMethod]
		public void Get_verf_Cache_set() {
			var ibt1 = (BPMN2WFTransformationCache)_sut.Get(_flowNode1);
			var ibt2 = (BPMN2WFTransformationCache)_sut.Get(_flowNode2);

			Assert.AreSame(_sut.Cache, ibt1.Cache);
			Assert.AreSame(_sut.Cache, ibt2.Cache);
		}
	}
}

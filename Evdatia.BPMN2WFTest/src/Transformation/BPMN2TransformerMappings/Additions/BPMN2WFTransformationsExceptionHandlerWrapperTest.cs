/*
 * Runs the shared delegate-set fixture against the exception-handler wrapper, built from the
 * delegate alone, and inherits the check that the wrapper keeps that delegate.
 */
using Evdatia.BPMN2WF.Transformation.Transformers.Additions;
using Microsoft.VisualStudio.TestTools.UnitTesting;

namespace Evdatia.BPMN2WF.Transformation.BPMN2TransformerMappings.Additions
{
	[TestClass]
	public class BPMN2WFTransformationsExceptionHandlerWrapperTest : BPMN2WFTransformationsDelegateBaseImplTestFixture<BPMN2WFTransformationsExceptionHandlerWrapper, BPMN2WFTransformationExceptionHandler>
	{
		protected override BPMN2WFTransformationsExceptionHandlerWrapper CreateSut(IBPMN2WFTransformations @delegate)
		{
			return new BPMN2WFTransformationsExceptionHandlerWrapper(@delegate);
		}
	}
}

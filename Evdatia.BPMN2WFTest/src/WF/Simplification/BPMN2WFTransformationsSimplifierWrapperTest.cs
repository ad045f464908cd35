/*
 * Runs the shared delegate-set fixture against the simplifier wrapper, built from the delegate
 * alone, and inherits the check that the wrapper keeps that same delegate instance.
 */
using Evdatia.BPMN2WF.Transformation;
using Evdatia.BPMN2WF.Transformation.BPMN2TransformerMappings.Additions;
using Evdatia.BPMN2WF.Transformation.Transformers.Additions;
using Evdatia.BPMN2WF.WF.Simplification;
using Microsoft.VisualStudio.TestTools.UnitTesting;

namespace Evdatia.BPMN2WF.WF.Simplification
{
	[TestClass]
	public class BPMN2WFTransformationsSimplifierWrapperTest : BPMN2WFTransformationsDelegateBaseImplTestFixture<BPMN2WFTransformationsSimplifierWrapper, BPMN2WFTransformationSimplifier>
	{
		protected override BPMN2WFTransformationsSimplifierWrapper CreateSut(IBPMN2WFTransformations @delegate)
		{
			return new BPMN2WFTransformationsSimplifierWrapper(@delegate);
		}
	}
}

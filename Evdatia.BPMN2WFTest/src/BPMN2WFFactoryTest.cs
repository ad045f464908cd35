/*
 * Verifies how BPMN2WFFactory.Create wraps a given transformations object, depending on its
 * boolean argument and on whether a tDefinitions is passed. Each test casts the result to
 * BPMN2WFImpl and walks its BPMN2WFTransformations chain through the Delegate properties,
 * asserting the wrapper type at each layer. The tests expect this chain, outermost first: an
 * exception-handler wrapper, then a simplifier wrapper when the flag is true, then a layouter
 * wrapper when definitions are non-null, then a results collector, then a cache wrapper around the
 * original object.
 */
using System;
using System.Activities;
using System.Activities.Statements;
using Microsoft.VisualStudio.TestTools.UnitTesting;

using Evdatia.BPMN2WF;
using Evdatia.BPMN2WF.Testing.TestObjCtors;
using Evdatia.BPMN2WF.WF.Activities;
using Evdatia.BPMN2WF.WF.Simplification;
using Evdatia.BPMN2WF.BPMN.Model;
using Evdatia.BPMN2WF.BPMN.BlockModel;
using Evdatia.BPMN2WF.BPMN.Schemas;
using Evdatia.BPMN2WF.Transformation;
using Evdatia.BPMN2WF.Transformation.BPMN2TransformerMappings;
using Evdatia.BPMN2WF.Transformation.BPMN2TransformerMappings.Additions;
using Evdatia.BPMN2WF.Transformation.Transformers.Additions;



namespace Evdatia.BPMN2WF {
	[TestClass]
	public class BPMN2WFFactoryTest {
		IBPMN2WFTransformations _bpmn2WfTransformations;

		[TestInitialize]
		public void SetUp() {
			_bpmn2WfTransformations = new BPMN2WFTransformations4TestingCtor().Create();
		}

		[TestMethod]
		public void Create_Default() {
			// Null definitions with the flag true: the expected chain has the simplifier but no
			// layouter.
			var actual = BPMN2WFFactory.Create(
				_bpmn2WfTransformations, true, null) as BPMN2WFImpl;

			Assert.IsNotNull(actual);
			Verify_BPMN2WFTransformations_true_false(actual.BPMN2WFTransformations);
		}

		[TestMethod]
		public void Create_inco_true_true() {
			var actual = BPMN2WFFactory.Create(
				_bpmn2WfTransformations, true, new tDefinitions()) as BPMN2WFImpl;

			Assert.IsNotNull(actual);
			Verify_BPMN2WFTransformations_true_true(actual.BPMN2WFTransformations);
		}

		[TestMethod]
		public void Create_inco_false_false() {
			var actual = BPMN2WFFactory.Create(
				_bpmn2WfTransformations, false, null) as BPMN2WFImpl;

			Assert.IsNotNull(actual);
			Verify_BPMN2WFTransformations_false_false(actual.BPMN2WFTransformations);
		}

		[TestMethod]
		public void Create_inco_true_false() {
			var actual = BPMN2WFFactory.Create(
				_bpmn2WfTransformations, true, null) as BPMN2WFImpl;

			Assert.IsNotNull(actual);
			Verify_BPMN2WFTransformations_true_false(actual.BPMN2WFTransformations);
		}

		[TestMethod]
		public void Create_inco_false_true() {
			var actual = BPMN2WFFactory.Create(
				_bpmn2WfTransformations, false, new tDefinitions()) as BPMN2WFImpl;

			Assert.IsNotNull(actual);
			Verify_BPMN2WFTransformations_false_true(actual.BPMN2WFTransformations);
		}

		/// <summary>
		/// Both layers on: exception handler, then simplifier, then layouter, then the fixed inner
		/// part. The simplifier must sit outside the layouter, so swapping them makes the casts
		/// fail.
		/// </summary>
		void Verify_BPMN2WFTransformations_true_true(IBPMN2WFTransformations actual) {
			Assert.IsNotNull(actual);

			// outermost
			actual = VerifyExceptionWrapper(actual);

			// still outermost
			var bpmn2WFTransformationsSimplifierWrapper = actual as BPMN2WFTransformationsSimplifierWrapper;
			Assert.IsNotNull(bpmn2WFTransformationsSimplifierWrapper);

			var bpmn2WFTransformationsLayouterWrapper
				= bpmn2WFTransformationsSimplifierWrapper.Delegate as BPMN2WFTransformationsLayouterWrapper;
			Assert.IsNotNull(bpmn2WFTransformationsLayouterWrapper);

			Verify_BPMN2WFTransformationsFixPart(bpmn2WFTransformationsLayouterWrapper.Delegate);
		}

		/// <summary>
		/// Checks the inner layers that every configuration shares: a results collector directly
		/// wrapping a cache wrapper, whose delegate must be the exact transformations object built
		/// in SetUp, not a copy.
		/// </summary>
		void Verify_BPMN2WFTransformationsFixPart(IBPMN2WFTransformations bpmn2WfTransformations) {
			var bpmn2WFTransformationsResultsCollector
				= bpmn2WfTransformations as BPMN2WFTransformationsResultsCollectorWrapper;
			Assert.IsNotNull(bpmn2WFTransformationsResultsCollector);

			var bpmn2WFTransformationsCacheWrapper
				= bpmn2WFTransformationsResultsCollector.Delegate as BPMN2WFTransformationsCacheWrapper;
			Assert.IsNotNull(bpmn2WFTransformationsCacheWrapper);

			Assert.AreSame(_bpmn2WfTransformations, bpmn2WFTransformationsCacheWrapper.Delegate);
		}

		/// <summary>
		/// Both options off: only the exception handler sits above the fixed part.
		/// </summary>
		void Verify_BPMN2WFTransformations_false_false(IBPMN2WFTransformations actual) {
			// outermost
			actual = VerifyExceptionWrapper(actual);

			Verify_BPMN2WFTransformationsFixPart(actual);
		}

		void Verify_BPMN2WFTransformations_true_false(IBPMN2WFTransformations actual) {
			// outermost
			actual = VerifyExceptionWrapper(actual);

			Assert.IsNotNull(actual);

			var bpmn2WFTransformationsSimplifierWrapper = actual as BPMN2WFTransformationsSimplifierWrapper;
			Assert.IsNotNull(bpmn2WFTransformationsSimplifierWrapper);

			Verify_BPMN2WFTransformationsFixPart(bpmn2WFTransformationsSimplifierWrapper.Delegate);
		}

		/// <summary>
		/// Flag false with definitions: the layouter sits directly under the exception handler,
		/// with no simplifier.
		/// </summary>
		void Verify_BPMN2WFTransformations_false_true(IBPMN2WFTransformations actual) {
			// outermost
			actual = VerifyExceptionWrapper(actual);

			Assert.IsNotNull(actual);

			var bpmn2WFTransformationsLayouterWrapper = actual as BPMN2WFTransformationsLayouterWrapper;
			Assert.IsNotNull(bpmn2WFTransformationsLayouterWrapper);

			Verify_BPMN2WFTransformationsFixPart(bpmn2WFTransformationsLayouterWrapper.Delegate);
		}

		/// <summary>
		/// Asserts that the given layer is the exception-handler wrapper and returns its delegate,
		/// so callers continue one layer further in; every Verify helper starts with this step.
		/// </summary>
		static IBPMN2WFTransformations VerifyExceptionWrapper(IBPMN2WFTransformations actual) {
			var bpmn2WFT
				= actual as BPMN2WFTransformationsExceptionHandlerWrapper;
			Assert.IsNotNull(bpmn2WFT);

			return bpmn2WFT.Delegate;
		}
	}
}

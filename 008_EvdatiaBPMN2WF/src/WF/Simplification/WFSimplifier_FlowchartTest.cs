using System.Activities;
using System.Activities.Statements;
using Microsoft.VisualStudio.TestTools.UnitTesting;
using Rhino.Mocks;
using Evdatia.BPMN2WF.Testing.TestObjCtors;
using Evdatia.BPMN2WF.Transformation;
using System.Activities.Presentation.Model;
using Evdatia.BPMN2WF.Testing;
using System.Diagnostics;
using Evdatia.BPMN2WF.WF.Activities;

namespace Evdatia.BPMN2WF.WF.Simplification
{
    /// <summary>
    /// Shared setup for simplifier tests; derived classes supply the system under test through
    /// CreateSut.
    /// </summary>
    [TestClass]
    public abstract class WFSimplifier_TestFixture<T> where T : IWFSimplifier
    {
        protected T _sut;
        protected IBPMN2WFTransformationContext _ctx;
        protected Activity _activity1;
        protected Activity _activity2;
        protected Activity _activity3;

        protected abstract T CreateSut();

        [TestInitialize]
        public void SetUpTestFixture()
        {
            _activity1 = new If();
            _activity2 = new Throw();
            _activity3 = new Flowchart();
            // The context is built before CreateSut so derived setup can rely on it.
            _ctx = new BPMN2WFTransformationContextCtor().Create();
            // CreateSut runs on every test initialize, so per-test fields set inside it are fresh
            // for each test.
            _sut = CreateSut();
        }

        /// <summary>
        /// Activities are added in argument order; with no arguments the sequence is empty.
        /// </summary>
        protected static Sequence CreateSequence(params Activity[] activities)
        {
            var seq = new Sequence();
            foreach (var a in activities)
            { seq.Activities.Add(a); }
            return seq;
        }
    }

    [TestClass]
    public class WFSimplifier_FlowchartTest : WFSimplifier_TestFixture<WFSimplifierFlowchart>
    {
        private Flowchart _flowchart;
        private object _flowIn;
        private object _flowOut;

        /// <summary>
        /// The flow objects are plain objects so the checks below can compare them by reference
        /// only.
        /// </summary>
        protected override WFSimplifierFlowchart CreateSut()
        {
            _flowchart = new Flowchart();
            _flowIn = new object();
            _flowOut = new object();

            return new WFSimplifierFlowchart();
        }

        /// <summary>
        /// The simplifier must pass the result activity and both flow objects through unchanged, as
        /// the same instances.
        /// </summary>
        private void Verify_BPMNTransformationResult(Activity activity, BPMNTransformationResult actual)
        {
            Assert.AreSame(activity, actual.Result);
            Assert.AreSame(_flowIn, actual.FlowIn);
            Assert.AreSame(_flowOut, actual.FlowOut);
        }

        private BPMNTransformationResult CreateBPMNTransformationResult(Activity activity)
        {
            return new BPMNTransformationResult(activity, _flowIn, _flowOut);
        }

        [TestMethod]
        public void Probe_inco_Flowchart()
        {
            Assert.AreEqual(true, _sut.Probe(_ctx, CreateBPMNTransformationResult(_flowchart)));
        }

        [TestMethod]
        public void Probe_inco_any_other_Activity_but_not_Flowchart()
        {
            Assert.AreEqual(false, _sut.Probe(_ctx, CreateBPMNTransformationResult(new Sequence())));
        }

        /// <summary>
        /// An empty flowchart comes back as the same instance, not a rebuilt one.
        /// </summary>
        [TestMethod]
        public void Simplify_inco_Flowchart_empty()
        {
            var actual = _sut.Simplify(_ctx, CreateBPMNTransformationResult(_flowchart));
            Verify_BPMNTransformationResult(_flowchart, actual);
        }

        [TestMethod]
        public void Currently_no_further_tests_because_of______()
        {
        }
    }
}

/*
 * Base for the simplifier tests. Before each test, TestInitialize supplies an empty context, three
 * distinct WriteLine activities and a new system under test from CreateSut. CreateSequence puts
 * the given activities into a Sequence in argument order.
 */
using System.Activities;
using System.Activities.Statements;
using Evdatia.BPMN2WF.Transformation;
using Evdatia.BPMN2WF.Transformation.Transformers.Additions;
using Microsoft.VisualStudio.TestTools.UnitTesting;

namespace Evdatia.BPMN2WF.WF.Simplification
{
    /// <summary>
    /// Base of the simplifier tests: a new simplifier, a context and three activities per test.
    /// </summary>
    public abstract class WFSimplifier_TestFixture<T> where T : IWFSimplifier
    {
        protected T _sut;
        protected IBPMN2WFTransformationContext _ctx;
        protected Activity _activity1;
        protected Activity _activity2;
        protected Activity _activity3;

        protected abstract T CreateSut();

        [TestInitialize]
        public void SetUpFixture()
        {
            // The context is empty, with no designer, process or registry, so the simplifiers
            // under test cannot rely on them.
            _ctx = new BPMN2WFTransformationContext();
            _activity1 = new WriteLine();
            _activity2 = new WriteLine();
            _activity3 = new WriteLine();
            // CreateSut runs last, so a subclass can already use the context and activities set
            // above.
            _sut = CreateSut();
        }

        protected static Sequence CreateSequence(params Activity[] activities)
        {
            var result = new Sequence();
            foreach (var each in activities) result.Activities.Add(each);
            return result;
        }
    }
}

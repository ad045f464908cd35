/*
 * Tests the simplifier that flattens nested sequences under an If's Then branch. CreateSut, called
 * by the base fixture, makes fresh flow-in and flow-out markers. The helpers wrap an activity with
 * these markers and later check that Simplify returns the same activity and markers. The tests
 * expect Probe to accept any result, even a null activity. They expect Simplify to leave empty
 * containers alone and to rewrite If.Then in place inside both a Sequence and a Flowchart. _ctx,
 * _activity1 to _activity3 and CreateSequence come from the base fixture.
 */
using System.Activities;
using System.Activities.Statements;
using Evdatia.BPMN2WF.Transformation;
using Microsoft.VisualStudio.TestTools.UnitTesting;

namespace Evdatia.BPMN2WF.WF.Simplification
{
    [TestClass]
    public class WFSimplifier_IfThenSequenceTest : WFSimplifier_TestFixture<WFSimplifier_IfThenSequence>
    {
        /// <summary>
        /// Plain objects serve only as identity markers; Verify checks them with AreSame, so any
        /// replacement by the simplifier fails the test.
        /// </summary>
        private object _flowIn;
        private object _flowOut;

        protected override WFSimplifier_IfThenSequence CreateSut()
        {
            _flowIn = new object();
            _flowOut = new object();
            return new WFSimplifier_IfThenSequence();
        }

        #region Helper

        private BPMNTransformationResult CreateBPMNTransformationResult(Activity activity)
        {
            return new BPMNTransformationResult(activity, _flowIn, _flowOut);
        }

        /// <summary>
        /// AreSame on Result shows the simplifier changes the given root activity rather than
        /// returning a new one.
        /// </summary>
        private void Verify_BPMNTransformationResult(Activity activity, BPMNTransformationResult actual)
        {
            Assert.AreSame(activity, actual.Result);
            Assert.AreSame(_flowIn, actual.FlowIn);
            Assert.AreSame(_flowOut, actual.FlowOut);
        }

        #endregion

        #region Test Methodes

        [TestMethod]
        public void Probe_always_returns_true()
        {
            Assert.AreEqual(true, _sut.Probe(_ctx, CreateBPMNTransformationResult(new If())));         
                 Assert.AreEqual(true, _sut.Probe(_ctx, CreateBPMNTransformationResult(new Flowchart())));
                 Assert.AreEqual(true, _sut.Probe(_ctx, CreateBPMNTransformationResult(new Sequence())));
            // A null activity must also be accepted, so Probe cannot depend on inspecting the
            // activity.
            Assert.AreEqual(true, _sut.Probe(_ctx, CreateBPMNTransformationResult(null)));
        }

        [TestMethod]
        public void Simplify_inco_empty_Sequence()
        {
            // An empty container has nothing to flatten; the test expects the same object back
            // with its markers kept.
            var activity = new Sequence();

            var actual = _sut.Simplify(_ctx, CreateBPMNTransformationResult(activity));

            Verify_BPMNTransformationResult(activity, actual);
        }

        [TestMethod]
        public void Simplify_inco_empty_Flowchart()
        {
            var activity = new Flowchart();

            var actual = _sut.Simplify(_ctx, CreateBPMNTransformationResult(activity));

            Verify_BPMNTransformationResult(activity, actual);
        }

        [TestMethod]
        public void Simplify_inco_Sequence_of_IfThen_Sequence_of_Sequences()
        {
            // The input is Sequence(a1, If(Then: Sequence(a1, Sequence(a2, a3))), a3); after
            // simplifying, the inner sequence is merged into Then, giving Sequence(a1, a2, a3).
            var activity =
                CreateSequence(
                    _activity1,
                    new If
                        {
                            Then =
                                CreateSequence(_activity1,
                                               CreateSequence(_activity2, _activity3))
                        },
                    _activity3);
            
            var actual = _sut.Simplify(_ctx, CreateBPMNTransformationResult(activity));

            Verify_BPMNTransformationResult(activity, actual);

            var act = (Sequence)actual.Result;
            var @if = (If)act.Activities[1];
            var seq = (Sequence)@if.Then;
            // A count of 3 rather than 2 shows the nested sequence's two children were spliced in
            // where it stood, keeping their order.
            Assert.AreEqual(3, seq.Activities.Count);
            Assert.AreSame(_activity1, seq.Activities[0]);
            Assert.AreSame(_activity2, seq.Activities[1]);
            Assert.AreSame(_activity3, seq.Activities[2]);
        }

        [TestMethod]
        public void Simplify_inco_Flowchart_of_IfThen_Sequence_of_Sequences()
        {
            // The If is added as the fourth node; the three plain steps before it must stay
            // untouched and in order.
            var activity = new Flowchart();
            activity.Nodes.Add(new FlowStep { Action = _activity1 });
            activity.Nodes.Add(new FlowStep { Action = _activity2 });
            activity.Nodes.Add(new FlowStep { Action = _activity3 });
            var ifthen =
                new If
                {
                    Then =
                        CreateSequence(_activity1,
                                       CreateSequence(_activity2, _activity3))
                };
            activity.Nodes.Add(new FlowStep { Action = ifthen });

            var actual = _sut.Simplify(_ctx, CreateBPMNTransformationResult(activity));

            Verify_BPMNTransformationResult(activity, actual);
            var act = (Flowchart) actual.Result;
            // The node count stays at 4 and the If keeps its identity, so only its Then branch is
            // rewritten.
            Assert.AreEqual(4, act.Nodes.Count);
            Assert.AreSame(_activity1, ((FlowStep)act.Nodes[0]).Action);
            Assert.AreSame(_activity2, ((FlowStep)act.Nodes[1]).Action);
            Assert.AreSame(_activity3, ((FlowStep)act.Nodes[2]).Action);
            Assert.AreSame(ifthen, ((FlowStep) act.Nodes[3]).Action);
            var @if = (If) ((FlowStep)act.Nodes[3]).Action;
            var seq = (Sequence)@if.Then;
            Assert.AreEqual(3, seq.Activities.Count);
            Assert.AreSame(_activity1, seq.Activities[0]);
            Assert.AreSame(_activity2, seq.Activities[1]);
            Assert.AreSame(_activity3, seq.Activities[2]);

        }

        #endregion Test Methodes
    }
}

using System.Activities;
using System.Activities.Statements;
using Evdatia.BPMN2WF.Transformation;
using Microsoft.VisualStudio.TestTools.UnitTesting;

namespace Evdatia.BPMN2WF.WF.Simplification {
  /// <summary>
  /// Checks that WFSimplifierSequence flattens child Sequences into their parent and keeps the
  /// FlowIn and FlowOut nodes right.
  /// </summary>
  [TestClass]
  public class WFSimplifier_SequenceTest :
    WFSimplifier_TestFixture<WFSimplifierSequence> {
    private Sequence _sequence;

    protected override WFSimplifierSequence CreateSut() {
      // A new Sequence per test, made together with the system under test, keeps activity lists
      // from leaking between tests.
      _sequence = new Sequence();
      return new WFSimplifierSequence();
    }

    private static BPMNTransformationResult CreateBPMNTransformationResult(Activity activity) {
      // One activity stands in as Result, FlowIn and FlowOut, as for a single-node block.
      return new BPMNTransformationResult(activity, activity, activity);
    }

    [TestMethod]
    public void Probe_inco_Sequence() {
      Assert.AreEqual(true, _sut.Probe(_ctx, 
                                       CreateBPMNTransformationResult(_sequence)));
    }

    [TestMethod]
    public void Probe_inco_any_other_Activity_but_not_Sequence() {
      Assert.AreEqual(false, _sut.Probe(_ctx,
                                        CreateBPMNTransformationResult(new Throw())));
    }

    [TestMethod]
    public void Simplify_inco_empty_Sequence() {
      BPMNTransformationResult result =
        _sut.Simplify(_ctx, CreateBPMNTransformationResult(_sequence));
      Assert.AreSame(_sequence, result.Result);
      Assert.AreSame(_sequence, result.FlowIn);
      Assert.AreSame(_sequence, result.FlowOut);
    }

    [TestMethod]
    public void Simplify_inco_Sequence_of_non_Sequences() {
      Throw startThrow = new Throw();
      Throw endThrow = new Throw();
      Sequence sequence1 = new Sequence();
      sequence1.Activities.Add(startThrow); 
      sequence1.Activities.Add(endThrow); 

      // Simplifying twice shows the step is idempotent: a flat Sequence keeps its identity and its
      // entry and exit nodes.
      BPMNTransformationResult result = 
        _sut.Simplify(_ctx, new BPMNTransformationResult(sequence1, startThrow, endThrow));
      BPMNTransformationResult finalResult = 
        _sut.Simplify(_ctx, result);

      Assert.AreSame(sequence1, finalResult.Result);
      Assert.AreSame(startThrow, finalResult.FlowIn);
      Assert.AreSame(endThrow, finalResult.FlowOut);
    }

    [TestMethod]
    public void Simplify_inco_Sequence_of_Sequences_verf_child_Sequences_are_simplified_into_parent_Sequence() {
      Throw throw1 = new Throw();
      Throw throw2 = new Throw();
      Throw throw3 = new Throw();
      Throw throw4 = new Throw();
      Throw throw5 = new Throw();
      Throw throw6 = new Throw();
      // Children are spliced in place: both nested pairs must end up at the positions their
      // Sequence held, giving 6 activities in order 1,3,4,2,5,6.
      Sequence sequence =
        CreateSequence(throw1,
                       CreateSequence(throw3, throw4),
                       throw2,
                       CreateSequence(throw5, throw6)
                       );
      BPMNTransformationResult result = _sut.Simplify(_ctx, new BPMNTransformationResult(sequence, throw1, throw2));
      Sequence parentSequence = (Sequence)result.Result;
      Assert.AreEqual(6, parentSequence.Activities.Count);
      Assert.AreSame(throw1, parentSequence.Activities[0]);
      Assert.AreSame(throw3, parentSequence.Activities[1]);
      Assert.AreSame(throw4, parentSequence.Activities[2]);
      Assert.AreSame(throw2, parentSequence.Activities[3]);
      Assert.AreSame(throw5, parentSequence.Activities[4]);
      Assert.AreSame(throw6, parentSequence.Activities[5]);
    }

    [TestMethod]
    public void Simplify_inco_Sequence_of_Sequences_inco_child_Sequence_at_position_0_verf_results_FlowIn_node() {
      Throw startThrow = new Throw();
      Throw endThrow = new Throw();
      Sequence sequence =
        CreateSequence(CreateSequence(startThrow), 
                       endThrow);
      BPMNTransformationResult result = _sut.Simplify(_ctx, new BPMNTransformationResult(sequence, startThrow, endThrow));
      Assert.AreSame(startThrow, result.FlowIn);
      Assert.AreSame(endThrow, result.FlowOut);
    }

    [TestMethod]
    public void Simplify_inco_Sequence_of_Sequences_inco_child_Sequence_at_last_position_verf_results_FlowIn_node() {
      Throw startThrow = new Throw();
      Throw endThrow = new Throw();
      // Here the names are swapped on purpose: endThrow comes first and so becomes FlowIn, and
      // startThrow, inside the last child, becomes FlowOut.
      Sequence sequence =
        CreateSequence(endThrow,
                       CreateSequence(startThrow));
      BPMNTransformationResult result = _sut.Simplify(_ctx, new BPMNTransformationResult(sequence, startThrow, endThrow));
      Assert.AreSame(endThrow, result.FlowIn);
      Assert.AreSame(startThrow, result.FlowOut);
    }

    [TestMethod]
    public void Simplify_inco_Sequence_of_Sequences_inco_child_Sequence_at_last_position_verf_results_FlowIn_node_inco_no_FlowOut() {
      Throw startThrow = new Throw();
      Throw endThrow = new Throw();
      Sequence sequence =
        CreateSequence(endThrow,
                       CreateSequence(startThrow));
      // A null FlowOut must stay null after flattening instead of being set to the last activity.
      BPMNTransformationResult result = _sut.Simplify(_ctx, new BPMNTransformationResult(sequence, startThrow, null));
      Assert.AreSame(endThrow, result.FlowIn);
      Assert.AreEqual(null, result.FlowOut);
    }

  }
}

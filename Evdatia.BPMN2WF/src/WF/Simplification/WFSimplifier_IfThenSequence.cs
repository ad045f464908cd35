/*
 * Flattens nested sequences inside If branches of a transformation result. For a Sequence result,
 * each direct If whose Then is a Sequence is processed. For a Flowchart result, each If held as a
 * FlowStep action is processed, and Else branches are left alone. Probe always accepts, and the
 * activities are changed in place, so the same result object is returned.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Evdatia.BPMN2WF.BPMN.Model;
using Evdatia.BPMN2WF.Transformation.Transformers.Additions;
using Evdatia.BPMN2WF.BPMN.Utils;
using System.Activities;
using System.Activities.Statements;
using Evdatia.BPMN2WF.Transformation;

namespace Evdatia.BPMN2WF.WF.Simplification
{
    public class WFSimplifier_IfThenSequence : IWFSimplifier
    {
        public BPMNTransformationResult Simplify(IBPMN2WFTransformationContext ctx, BPMNTransformationResult transformationResult)
        {
            if (transformationResult.Result is Sequence)
            {
                Simplify((Sequence)transformationResult.Result);
            }

            if (transformationResult.Result is Flowchart)
            {
                Simplify((Flowchart)transformationResult.Result);
            }

            return transformationResult;
        }

        public bool Probe(IBPMN2WFTransformationContext ctx, BPMNTransformationResult transformationResult)
        {
            return true;
        }

        private static void Simplify(Sequence sequence)
        {
            foreach (Activity activity in sequence.Activities)
            {
                if (activity is If && ((If)activity).Then is Sequence)
                {
                    ((If)activity).Then = SimplifyInt((Sequence)((If)activity).Then);
                }
            }
        }

        /// <summary>
        /// Splices the children of each directly nested Sequence into this one, one level deep.
        /// Example: [A, Seq[B, C], D] becomes [A, B, C, D], while a Sequence nested inside B stays
        /// as it is. The copy is taken first because the original list is cleared before it is
        /// refilled.
        /// </summary>
        private static Sequence SimplifyInt(Sequence sequence)
        {
            List<Activity> list = new List<Activity>(sequence.Activities);
            sequence.Activities.Clear();
            foreach (Activity activity1 in list)
            {
                if (activity1 is Sequence)
                {
                    foreach (Activity activity2 in ((Sequence)activity1).Activities)
                    {
                        sequence.Activities.Add(activity2);
                    }
                }
                else
                {
                    sequence.Activities.Add(activity1);
                }
            }

            return sequence;
        }

        private static void Simplify(Flowchart flowchart)
        {
            var ifStatements = new List<If>();

            ifStatements.AddRange(
                from Activity x in flowchart.Nodes.OfType<FlowStep>().Select(x => x.Action)
                where x is If
                select x as If);

            // All is used only to visit every If; the lambda always returns true, so no item stops
            // the walk.
            ifStatements.All(x =>
            {
                if (x.Then is Sequence)
                {
                    SimplifyInt((Sequence)x.Then);
                }

                return true;
            });
        }
    }
}

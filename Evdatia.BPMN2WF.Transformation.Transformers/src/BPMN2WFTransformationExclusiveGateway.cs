/*
 * Turns an exclusive gateway block into a Flowchart. The first step runs a Sequence of If
 * activities; each If sets the string variable FlowDecisionVariable to a branch's expression id
 * when that branch's condition holds. A FlowSwitch on the variable then routes to that branch's
 * flow step. Successors of each branch are transformed recursively and chained through Next. The
 * default branch becomes the switch's Default; without one, the Default throws. The fields hold
 * the structure built during one call and are reset at its start.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Activities;
using Evdatia.BPMN2WF.BPMN;
using Evdatia.BPMN2WF.BPMN.Model;
using Evdatia.BPMN2WF.WF.Activities;
using Evdatia.BPMN2WF.BPMN.Schemas;
using Evdatia.BPMN2WF.BPMN.Utils;
using System.Activities.Statements;
using ActivityStatements = System.Activities.Statements;
using BPMN2WFTransformers = Evdatia.BPMN2WF.Transformation.Transformers;
using Microsoft.VisualBasic.Activities;

namespace Evdatia.BPMN2WF.Transformation.Transformers
{
    public class BPMN2WFTransformationExclusiveGateway : IBPMN2WFTransformation
    {
        /// <summary>
        /// CreateBranch adds its If tests to this sequence, so the sequence must exist before any
        /// branch is built.
        /// </summary>
        private ActivityStatements.Sequence _sequence;
        private FlowSwitch<string> _flowSwitch;
        private Flowchart _flowchart;
        private FlowNode _flowOut;
        /// <summary>
        /// Holds the BPMN nodes whose steps are already in the flowchart's Nodes.
        /// </summary>
        private readonly IList<object> _cache = new List<object>();

        public BPMNTransformationResult Transform(
            IBPMN2WFTransformationContext ctx, BPMNFlowNode flowNode)
        {
            // build switch structure
            var processBlock = (BPMNFlowNodesBlock)flowNode;
            // The switch reads the variable by name, and the flowchart declares that variable
            // below; the two names must match.
            _flowSwitch = new FlowSwitch<string> {
                Expression = new Microsoft.VisualBasic.Activities.VisualBasicValue<string> (
                    "FlowDecisionVariable")
            };
            _sequence = new ActivityStatements.Sequence ();
            // All conditions are evaluated in this step before the switch looks at the variable.
            var decisionVarAssignFlowStep = new FlowStep {
                Action = _sequence,
                Next = _flowSwitch
            };
            _flowchart = new Flowchart { StartNode = decisionVarAssignFlowStep };
            _flowchart.Nodes.Add (decisionVarAssignFlowStep);
            _flowchart.Nodes.Add (_flowSwitch);

            // outer switch contain the variable that hold the decision
            _flowchart.Variables.Add (new Variable<string> {
                Name = "FlowDecisionVariable"
            });

            // When the block has an exit node, the switch is the exit until a branch or descendant
            // matching NodeOut replaces it below. Nothing of an earlier call is kept.
            _flowOut = null;
            _cache.Clear();
            // With no NodeOut the result has a null exit.
            if (processBlock.NodeOut != null) {
                _flowOut = _flowSwitch;
            }

            var nextNodesInFlowFrom = processBlock.GetNextNodesInFlowFrom (processBlock.FlowNodeIn);
            foreach (var each in nextNodesInFlowFrom)
            {
                var branch = CreateBranchOrDefaultBranch (ctx, processBlock, each);
                var decisionCaseFlowStep = branch.Item2.Result.ToFlowStep ();
                _flowchart.Nodes.Add (decisionCaseFlowStep);
                // The default branch returns a null key tuple, so it can only go to Default. A
                // conditional branch is keyed by its expression id, the same string its If
                // assigns: for ("flow2", "amount > 5") the If sets "flow2" and the case "flow2"
                // leads to this step.
                if (ctx.BPMNProcess.IsDefaultBranchOf (processBlock.FlowNodeIn,
                                                       each.BPMNFlowNodeOrNodeIn ())) {
                    _flowSwitch.Default = decisionCaseFlowStep;
                }
                else {
                    _flowSwitch.Cases.Add (branch.Item1.Item1,
                                           decisionCaseFlowStep);
                }
                if (each.Equals (processBlock.NodeOut)) {
					_flowOut = decisionCaseFlowStep;
				}
                // The nodes after the branch's first node hang off the branch step.
                TransformRecursive
                    (ctx, processBlock, decisionCaseFlowStep,
                     processBlock.GetNextNodesInFlowFrom (each));
            }

            // Without a BPMN default, a decision value that matches no case reaches a Throw at run
            // time.
            if (!ctx.BPMNProcess.HasDefaultBranch (processBlock.FlowNodeIn))
            {
                _flowSwitch.Default = CreateDefaultBranchThrowingException ().Result.ToFlowStep ();
                _flowchart.Nodes.Add (_flowSwitch.Default);
            }

            // Execution enters at the step that evaluates the conditions; the exit is whichever
            // step was last set as _flowOut.
            return new BPMNTransformationResult (
                _flowchart, _flowchart.StartNode, _flowOut);
        }

        /// <summary>
        /// Returns the pair (expression id, condition text), or null for the default branch,
        /// together with the transformed target node.
        /// </summary>
        private Tuple<Tuple<string, string>, BPMNTransformationResult> CreateBranchOrDefaultBranch(
            IBPMN2WFTransformationContext ctx,
            BPMNFlowNodesBlock processBlock,
            BPMNFlowNode each)
        {
            if (ctx.BPMNProcess.IsDefaultBranchOf (processBlock.FlowNodeIn, each.BPMNFlowNodeOrNodeIn ())) {
                return CreateDefaultBranch (ctx, processBlock.FlowNodeIn, each);
            }
            return CreateBranch(ctx, processBlock.FlowNodeIn, each);
        }

        private void TransformRecursive(
			IBPMN2WFTransformationContext ctx,
			BPMNFlowNodesBlock processBlock,
			FlowStep flowStepParent,
			IEnumerable<BPMNFlowNode> flowNodes)
        {
            foreach (var each in flowNodes) {
                var result = ctx.BPMN2WFTransformations
                            .Get (each)
                            .Transform (ctx, each);
                var flowStepChild = result.Result.ToFlowStep ();
                flowStepParent.Next = flowStepChild;
                if (each.Equals (processBlock.NodeOut)) {
                    _flowOut = flowStepChild;
                }
                // A node reached through several paths adds its step to Nodes only once.
                if (!_cache.Contains (each)) {
                    _cache.Add (each);
                    _flowchart.Nodes.Add (flowStepChild);
                }
                TransformRecursive
                    (ctx, processBlock, flowStepChild,
                     processBlock.GetNextNodesInFlowFrom (each));
            }
        }

        /// <summary>
        /// The target node is transformed with no condition, so no If is added to the sequence and
        /// the key tuple is null.
        /// </summary>
        public Tuple<Tuple<string, string>, BPMNTransformationResult>
            CreateDefaultBranch(
                IBPMN2WFTransformationContext ctx,
                BPMNFlowNode gatewayNode,
                BPMNFlowNode flowNode)
        {
            var output = ctx.BPMN2WFTransformations
                            .Get (flowNode)
                            .Transform (ctx, flowNode);
            return new Tuple<Tuple<string, string>, BPMNTransformationResult>(
                null,
                output);
        }

        public BPMNTransformationResult CreateDefaultBranchThrowingException()
        {
            // The exception is built by a Visual Basic expression when the Throw runs, not when
            // the workflow is built.
            var @throw = new ActivityStatements.Throw {
                Exception = new InArgument<Exception>(
                    new Microsoft.VisualBasic.Activities.VisualBasicValue<Exception>(
                        "New System.Exception(\"Next flow step could not be determined and BPMN source model has not defined any default branch. BPMN execution semantics require to throw this exception.\")"))
            };
            return new BPMNTransformationResult (@throw, @throw, @throw);
        }

        public Tuple<Tuple<string, string>, BPMNTransformationResult>
            CreateBranch(
                IBPMN2WFTransformationContext ctx,
                BPMNFlowNode gatewayNode,
                BPMNFlowNode flowNode)
        {
            var transformation = ctx.BPMN2WFTransformations
                                    .Get (flowNode)
                                    .Transform (ctx, flowNode);
            // Item1 is the expression id and Item2 the condition text for the edge from the
            // gateway to this node.
            var expression = ctx.BPMNProcess.GetExpressionIdAndExpression (
                gatewayNode, flowNode.BPMNFlowNodeOrNodeIn ());

            // Each call overwrites the display name, so the sequence ends up named after the last
            // conditional branch.
            _sequence.DisplayName = expression.Item1;
            _sequence.Activities.Add (CreateIfActivity (expression));
            return new Tuple<Tuple<string, string>, BPMNTransformationResult> (
                expression, transformation);
        }

        /// <summary>
        /// For ("flow2", "amount &gt; 5") this builds: If amount &gt; 5 Then FlowDecisionVariable =
        /// "flow2". The id is wrapped in quotes so that Visual Basic reads it as a string literal.
        /// </summary>
        private static Activity CreateIfActivity(Tuple<string, string> expression)
        {
            return new If {
                Condition = new Microsoft.VisualBasic.Activities.VisualBasicValue<bool>(expression.Item2),
                Then = new Assign {
                    To = new OutArgument<string> {
                        Expression = new VisualBasicReference<string>{ ExpressionText = "FlowDecisionVariable"}
                    },
                    Value = new InArgument<string> {
                        Expression = new Microsoft.VisualBasic.Activities.VisualBasicValue<string>(
                            string.Format("\"{0}\"", expression.Item1))
                    }
                }
            };
        }
    }
}

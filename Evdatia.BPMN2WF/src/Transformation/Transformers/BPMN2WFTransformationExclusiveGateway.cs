/*
 * Turns a gateway block into a Workflow Foundation flowchart. Each outgoing branch is transformed
 * by the transformer the context picks, and its first step becomes either a switch case or the
 * switch's Default. The nodes after that step are chained one by one. Conditions are gathered into
 * one Sequence as branches are built, so CreateBranch depends on Transform having created it. All
 * calls share instance fields, so one instance must not run two transforms at the same time.
 */
using System;
using System.Activities;
using System.Activities.Statements;
using System.Collections.Generic;
using Evdatia.BPMN2WF.BPMN.Model;
using Evdatia.BPMN2WF.Utils;
using Microsoft.VisualBasic.Activities;

namespace Evdatia.BPMN2WF.Transformation.Transformers
{
    /// <summary>
    /// Builds a flowchart for a gateway block. A start step runs a Sequence of If activities that
    /// write the chosen case key into FlowDecisionVariable. A FlowSwitch&lt;string&gt; then
    /// branches on that key. Per-call state lives in fields, reset by each call.
    /// </summary>
    public class BPMN2WFTransformationExclusiveGateway : IBPMN2WFTransformation
    {
        /// <summary>
        /// Created anew by each Transform. CreateBranch appends If activities to it, so Transform
        /// must run first.
        /// </summary>
        private Sequence _sequence ; 
        private FlowSwitch<string> _flowSwitch ;
        private Flowchart _flowchart;
        /// <summary>
        /// Holds the block nodes already added to the flowchart, so a node reached again is not
        /// added twice.
        /// </summary>
        private readonly IList<object> _cache = new List<object>();
        /// <summary>
        /// The step through which control leaves this flowchart, returned as the result's exit.
        /// </summary>
        private FlowNode _flowOut;


        public BPMNTransformationResult Transform(IBPMN2WFTransformationContext ctx, BPMNFlowNode flowNode)
        {
            // The cast throws for a plain node; VNext routes only blocks to this transformer.
            var processBlock = (BPMNFlowNodesBlock) flowNode;

            _flowSwitch = new FlowSwitch<string>
            {
                Expression = new VisualBasicValue<string>("FlowDecisionVariable")
            };

            _sequence = new Sequence();

            // The condition sequence runs first and sets FlowDecisionVariable, and the switch then
            // branches on it.
            var startNode = new FlowStep { Action = _sequence, Next = _flowSwitch };

            _flowchart = new Flowchart { StartNode = startNode };
            _flowchart.Nodes.Add(startNode);
            _flowchart.Nodes.Add(_flowSwitch);
            // Declared on the flowchart so that the If assignments and the switch expression
            // resolve to the same variable.
            _flowchart.Variables.Add(new Variable<string> { Name = "FlowDecisionVariable" });


            // When the block has an exit node, the switch is the exit. A step that equals NodeOut
            // replaces it below. Nothing of an earlier call is kept.
            _flowOut = null;
            _cache.Clear();
            if (processBlock.NodeOut != null)
            {
                _flowOut = _flowSwitch;
            }

            foreach (var each in processBlock.GetNextNodesInFlowFrom(processBlock.FlowNodeIn))
            {
                // Item1 of the result holds the (expression id, condition) pair, and it is null
                // for the default branch.
                var result = CreateBranchOrDefaultBranch(ctx, processBlock, each);

                var flowStep = result.Item2.Result.ToFlowStep();
                _flowchart.Nodes.Add(flowStep);

                // The default branch has no expression, so it becomes Default instead of a case.
                // CreateBranchOrDefaultBranch makes the same test.
                if (ctx.BPMNProcess.IsDefaultBranchOf(processBlock.FlowNodeIn, each.BPMNFlowNodeOrNodeIn()))
                {
                    _flowSwitch.Default = flowStep;
                }
                else
                {
                    // The key is the expression id, the same string the matching If assigns, so a
                    // true condition routes control to this step.
                    _flowSwitch.Cases.Add(result.Item1.Item1, flowStep);
                }

                // When the exit node is a direct successor of the gateway, this branch step
                // becomes the exit.
                if (each.Equals(processBlock.NodeOut))
                    _flowOut = flowStep;

                // The rest of the branch is chained after its first step.
                TransformRecursive(ctx, processBlock, flowStep, processBlock.GetNextNodesInFlowFrom(each));
            }


            // Without a BPMN default branch, a key that matches no case, such as when no condition
            // holds, lands on a step that throws.
            if (!ctx.BPMNProcess.HasDefaultBranch(processBlock.FlowNodeIn))
            {
                //No Default branch. Let's add one that throws...
                _flowSwitch.Default = CreateDefaultBranchThrowingException().Result.ToFlowStep();
                _flowchart.Nodes.Add(_flowSwitch.Default);
            }

            // The start is the condition step. The exit is the switch, a step equal to NodeOut, or
            // null when the block has no NodeOut.
            return new BPMNTransformationResult(_flowchart, _flowchart.StartNode, _flowOut);
        }

        private Tuple<Tuple<string, string>, BPMNTransformationResult> CreateBranchOrDefaultBranch(IBPMN2WFTransformationContext ctx,
            BPMNFlowNodesBlock processBlock, BPMNFlowNode each)
        {
            if(ctx.BPMNProcess.IsDefaultBranchOf(processBlock.FlowNodeIn, each.BPMNFlowNodeOrNodeIn()))
            {
                return CreateDefaultBranch(ctx, processBlock.FlowNodeIn, each);
            }
            else
            {
                return CreateBranch(ctx, processBlock.FlowNodeIn, each);
            }
        }

        /// <summary>
        /// Walks depth first: each successor is transformed, set as the parent's Next, and then its
        /// own successors follow. The walk ends where GetNextNodesInFlowFrom returns nothing.
        /// </summary>
        private void TransformRecursive(IBPMN2WFTransformationContext ctx, BPMNFlowNodesBlock processBlock, FlowStep flowStepParent, IEnumerable<BPMNFlowNode> flowNodes)
        {
            foreach (var each in flowNodes)
            {

                var result = ctx.BPMN2WFTransformations.Get(each).Transform(ctx, each);

                var flowStep = result.Result.ToFlowStep();

                flowStepParent.Next = flowStep;

                if(each.Equals(processBlock.NodeOut))
                    _flowOut = flowStep;

                // Nodes receives only the first step made for a node; a later visit still links
                // its own new step as Next.
                if (!_cache.Contains(each))
                {
                    _cache.Add(each);
                    _flowchart.Nodes.Add(flowStep );
                }
                TransformRecursive(ctx, processBlock, flowStep, processBlock.GetNextNodesInFlowFrom(each));
            }
        }

        /// <summary>
        /// Returns no expression pair, because the switch reaches this branch through Default and
        /// no If is added for it.
        /// </summary>
        public Tuple<Tuple<string, string>,  BPMNTransformationResult> CreateDefaultBranch(IBPMN2WFTransformationContext ctx, BPMNFlowNode gatewayNode, BPMNFlowNode flowNode)
        {

            var result = ctx.BPMN2WFTransformations.Get(flowNode).Transform(ctx, flowNode);

            return new Tuple<Tuple<string, string>, BPMNTransformationResult>(null, result);

        }

        public BPMNTransformationResult CreateDefaultBranchThrowingException()
        {
            var throwActivity = new Throw
            {
                Exception = new InArgument<Exception>(new VisualBasicValue<Exception>(
                    "New System.Exception(\"Next flow step could not be determined and BPMN source model has not defined any default branch. BPMN execution semantics require to throw this exception.\")"))
            };
            // The Throw serves as start, body and exit alike.
            return new BPMNTransformationResult(throwActivity, throwActivity, throwActivity);
        }


        /// <summary>
        /// Transforms the target node, then adds an If that writes this branch's expression id into
        /// FlowDecisionVariable when its condition holds.
        /// </summary>
        public Tuple<Tuple<string, string>, BPMNTransformationResult> CreateBranch(IBPMN2WFTransformationContext ctx, BPMNFlowNode gatewayNode, BPMNFlowNode flowNode)
        {
            var result = ctx.BPMN2WFTransformations.Get(flowNode).Transform(ctx, flowNode);

            var expression = ctx.BPMNProcess.GetExpressionIdAndExpression(gatewayNode, flowNode.BPMNFlowNodeOrNodeIn());

            // Each branch overwrites the name, so the sequence shows the id of the last branch
            // built.
            _sequence.DisplayName = expression.Item1;
            // The If activities run in order and each true one overwrites the variable, so when
            // several conditions hold, the last branch added wins.
            _sequence.Activities.Add(CreateIfActivity(expression));

            return new Tuple<Tuple<string, string>, BPMNTransformationResult>(expression, result);
        }

        /// <summary>
        /// For example, id Flow_2 with condition x &gt; 5 gives: If x &gt; 5 Then
        /// FlowDecisionVariable = "Flow_2". The id is wrapped in quotes to form a VB string
        /// literal.
        /// </summary>
        private static Activity CreateIfActivity(Tuple<string, string> expression)
        {
            return new If
                {
                    Condition = new VisualBasicValue<bool>(expression.Item2),
                    Then = new Assign
                        {
                            To = new OutArgument<string>
                                {Expression = new VisualBasicReference<string> {ExpressionText = "FlowDecisionVariable"}},
                            Value =
                                new InArgument<string>
                                    {
                                        Expression =
                                            new VisualBasicValue<string>(string.Format("\"{0}\"", expression.Item1))
                                    }
                        }
                };
        }


    }
}

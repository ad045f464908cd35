// Stand-in for the WF4 control-flow activities of System.Activities.Statements (see Activities.cs).
using System.Collections.Generic;
using System.Collections.ObjectModel;

namespace System.Activities.Statements
{
    public abstract class FlowNode
    {
        internal FlowNode()
        {
        }

        /// <summary>Runs this node and gives the next one, null at the end.</summary>
        internal abstract FlowNode Run(ActivityContext context);
    }

    public sealed class FlowStep : FlowNode
    {
        public Activity Action { get; set; }

        public FlowNode Next { get; set; }

        internal override FlowNode Run(ActivityContext context)
        {
            if (Action != null) Action.Run(context);
            return Next;
        }
    }

    public sealed class FlowSwitch<T> : FlowNode
    {
        private readonly IDictionary<T, FlowNode> _cases = new Dictionary<T, FlowNode>();

        public IDictionary<T, FlowNode> Cases
        {
            get { return _cases; }
        }

        public FlowNode Default { get; set; }

        public Activity<T> Expression { get; set; }

        internal override FlowNode Run(ActivityContext context)
        {
            throw new NotSupportedException("The WF4 stand-in does not evaluate the expression of a FlowSwitch.");
        }
    }

    public sealed class FlowDecision : FlowNode
    {
        public FlowDecision()
        {
        }

        public FlowDecision(Activity<bool> condition)
        {
            Condition = condition;
        }

        public Activity<bool> Condition { get; set; }

        public FlowNode True { get; set; }

        public FlowNode False { get; set; }

        internal override FlowNode Run(ActivityContext context)
        {
            throw new NotSupportedException("The WF4 stand-in does not evaluate the condition of a FlowDecision.");
        }
    }

    public sealed class Flowchart : Activity
    {
        private readonly Collection<FlowNode> _nodes = new Collection<FlowNode>();
        private readonly Collection<Variable> _variables = new Collection<Variable>();

        public FlowNode StartNode { get; set; }

        public Collection<FlowNode> Nodes
        {
            get { return _nodes; }
        }

        public Collection<Variable> Variables
        {
            get { return _variables; }
        }

        internal override void Run(ActivityContext context)
        {
            for (var node = StartNode; node != null; node = node.Run(context))
            {
            }
        }
    }

    public sealed class Sequence : Activity
    {
        private readonly Collection<Activity> _activities = new Collection<Activity>();

        public Collection<Activity> Activities
        {
            get { return _activities; }
        }

        internal override void Run(ActivityContext context)
        {
            foreach (var each in _activities) each.Run(context);
        }
    }

    public sealed class If : Activity
    {
        public InArgument<bool> Condition { get; set; }

        public Activity Then { get; set; }

        public Activity Else { get; set; }
    }

    public sealed class Assign : CodeActivity
    {
        public OutArgument To { get; set; }

        public InArgument Value { get; set; }

        protected override void Execute(CodeActivityContext context)
        {
            throw new NotSupportedException("The WF4 stand-in does not evaluate the expressions of an Assign.");
        }
    }

    public sealed class Throw : CodeActivity
    {
        public InArgument<Exception> Exception { get; set; }

        protected override void Execute(CodeActivityContext context)
        {
            throw Exception.Get(context);
        }
    }

    public sealed class WriteLine : CodeActivity
    {
        public InArgument<string> Text { get; set; }

        protected override void Execute(CodeActivityContext context)
        {
            Console.WriteLine(Text == null ? null : Text.Get(context));
        }
    }
}

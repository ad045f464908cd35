// Stand-in for the VB expression activities of System.Activities (see Activities.cs): they hold
// their text; the stand-in does not evaluate them.
using System.Activities;
using System.Activities.Expressions;

namespace Microsoft.VisualBasic.Activities
{
    public sealed class VisualBasicValue<TResult> : CodeActivity<TResult>, ITextExpression
    {
        public VisualBasicValue()
        {
        }

        public VisualBasicValue(string expressionText)
        {
            ExpressionText = expressionText;
        }

        public string ExpressionText { get; set; }

        protected override TResult Execute(CodeActivityContext context)
        {
            throw new System.NotSupportedException("The WF4 stand-in does not evaluate expressions: " + ExpressionText);
        }
    }

    public sealed class VisualBasicReference<TResult> : CodeActivity<Location<TResult>>, ITextExpression
    {
        public string ExpressionText { get; set; }

        protected override Location<TResult> Execute(CodeActivityContext context)
        {
            throw new System.NotSupportedException("The WF4 stand-in does not evaluate expressions: " + ExpressionText);
        }
    }
}

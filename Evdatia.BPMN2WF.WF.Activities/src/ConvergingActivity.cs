/*
 * Workflow code activity with an empty Execute, so running it has no effect.
 */
using System.Activities;
using System.Activities.Statements;

namespace Evdatia.BPMN2WF.WF.Activities
{
    public sealed class ConvergingActivity : CodeActivity
    {
        protected override void Execute(CodeActivityContext context)
        {
        }
    }
}

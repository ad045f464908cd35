/*
 * Code activity whose Execute is empty, so each run completes without any side effect.
 */
using System.Activities;
using System.Activities.Statements;

namespace Evdatia.BPMN2WF.WF.Activities
{
    public sealed class DummyActivity : CodeActivity
    {
        protected override void Execute(CodeActivityContext context)
        {
        }
    }
}

/*
 * Code activity that writes its runtime type name to the console when run; the Designer attribute
 * gives it TerminateEndEventDesigner in the workflow designer.
 */
using System;
using System.Activities;
using System.Activities.Statements;
using System.Activities.Presentation.Services;
using System.ComponentModel;


namespace Evdatia.BPMN2WF.WF.Activities
{
    [Designer(typeof(TerminateEndEventDesigner))]
    public sealed class TerminateEndEvent : CodeActivity
    {
        protected override void Execute(CodeActivityContext context)
        {
            // Write adds no newline, so later console output continues on this line.
            Console.Write("{0}", GetType().Name);

        }
    }


}

/*
 * Code activity that prints its type name, the Text argument and EncodedParameters to the console,
 * framed by dashed lines, and uses UserTaskDesigner for editing.
 */
using System;
using System.Activities;
using System.Activities.Statements;
using System.Activities.Presentation.Services;
using System.ComponentModel;

namespace Evdatia.BPMN2WF.WF.Activities
{
    [Designer(typeof(UserTaskDesigner))]
    public sealed class UserTask : CodeActivity
    {
		/// <summary>
		/// RequiredArgument makes workflow validation fail when Text is left unbound.
		/// </summary>
		[RequiredArgument]
		public InArgument<String> Text { get; set; }

        public InArgument<String> EncodedParameters { get; set; }

        protected override void Execute(CodeActivityContext context)
        {
            string text = Text.Get(context);
            Console.WriteLine("------------------------------------");
            Console.WriteLine("{0}: {1}", GetType().Name, text);
            // A null value prints as empty, and newlines are removed to keep one line, e.g.
            // "a=1\r\nb=2" on Windows prints "a=1b=2".
            Console.WriteLine("   Params: {0}", (EncodedParameters.Get(context) ?? "").Replace(Environment.NewLine, ""));
            Console.WriteLine("------------------------------------");

        }
    }

}

/*
 * Holds an activity produced by a transformation, along with its transformation result. It runs
 * the activity while capturing everything the activity writes to the console, so tests can assert
 * on the printed output.
 */
using System;
using System.Activities;
using System.IO;
using Evdatia.BPMN2WF.Transformation;

namespace Evdatia.BPMN2WF.Testing
{
    public class BPMN2WFTransformationTesterResult
    {
        public Activity Activity { get; private set; }
        public BPMNTransformationResult BPMNTransformationResult { get; private set; }

        public BPMN2WFTransformationTesterResult(BPMNTransformationResult bpmnTransformationResult, Activity activity)
        {
            BPMNTransformationResult = bpmnTransformationResult;
            Activity = activity;
        }


        /// <summary>
        /// Invokes the activity synchronously. The finally block restores the previous console
        /// writer even if the workflow throws. In that case the exception reaches the caller and
        /// the captured output is not returned.
        /// </summary>
        public StringWriter Execute()
        {
            StringWriter writer = new StringWriter();
            var prevConsoleOut = Console.Out;
            try
            {
                Console.SetOut(writer);
                WorkflowInvoker.Invoke(Activity);
            }
            finally
            {
                Console.SetOut(prevConsoleOut);
            }


            return writer;

        }
    }
}

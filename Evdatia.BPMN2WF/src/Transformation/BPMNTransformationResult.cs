/*
 * Bundles a transformed activity with the objects callers link into as its entry and exit.
 */
using System.Activities;

namespace Evdatia.BPMN2WF.Transformation
{
    public class BPMNTransformationResult
    {
        /// <summary>
        /// FlowOut defaults to null, meaning there is no exit.
        /// </summary>
        public BPMNTransformationResult(Activity result, object flowIn, object flowOut = null) {
            Result = result;
            FlowIn = flowIn;
            FlowOut = flowOut;
        }

        public object FlowOut { get; set; }
        public object FlowIn { get; set; }
        public Activity Result { get; set; }
    }
}

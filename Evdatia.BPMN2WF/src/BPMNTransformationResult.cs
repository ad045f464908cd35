/*
 * Holds the WF activity produced for a BPMN node together with the entry and exit points that
 * other steps link to. Entry and exit are untyped, and the exit defaults to null when it is not
 * given.
 */
using System.Activities;

namespace Evdatia.BPMN2WF
{

public class BPMNTransformationResult
{

    private object _flowOut;
    private object _flowIn;
    private System.Activities.Activity _result;

    public BPMNTransformationResult(Activity result, object flowIn, object flowOut = null)
    {
        Result = result;
        FlowIn = flowIn;
        FlowOut = flowOut;
    }

    public object FlowOut
    {
        get { return _flowOut; }
        set { _flowOut = value; }
    }

    public object FlowIn
    {
        get { return _flowIn; }
        set { _flowIn = value; }
    }

    public System.Activities.Activity Result
    {
        get { return _result; }
        set { _result = value; }
    }
}

}

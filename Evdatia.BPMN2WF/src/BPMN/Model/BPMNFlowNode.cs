/*
 * Wraps a schema flow node with its id and with input and output argument lists given at
 * construction. GetArgumentsIn does not use those stored lists. It derives the inputs from an
 * activity's data input specification, turning each input into a string-typed argument.
 */
using System.CodeDom;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using Evdatia.BPMN2WF.BPMN.Schemas;

namespace Evdatia.BPMN2WF.BPMN.Model
{
public class BPMNFlowNode : BPMNBaseElement<tFlowNode>
{

    private IList<BPMNArgument> _argumentsIn;

    private IList<BPMNArgument> _argumentsOut;

    public BPMNFlowNode(tFlowNode tFlowNode, IList<BPMNArgument> argumentsIn, IList<BPMNArgument> argumentsOut)
        : base(tFlowNode, tFlowNode.id)
    {
        ArgumentsIn = argumentsIn;
        ArgumentsOut = argumentsOut;
    }

    #region Properties

    public IList<BPMNArgument> ArgumentsIn
    {
        get { return _argumentsIn; }
        private set { _argumentsIn = value; }
    }

    public IList<BPMNArgument> ArgumentsOut
    {
        get { return _argumentsOut; }
        private set { _argumentsOut = value; }
    }

    public IList<BPMNArgument> GetArgumentsIn()
    {
        IList<BPMNArgument> result = new List<BPMNArgument>();
        var act = TElement as tActivity;
        // Nodes that are not activities yield an empty list.
        if (act == null) return result;

        foreach (var each in act.ioSpecification.dataInput)
        {
            // Each data input needs a data input association that targets its id and has at least
            // one assignment; otherwise First or the index throws.
            var assignment = act.dataInputAssociation.First(x => x.targetRef == each.id).assignment[0];

            tExpression v = assignment.from;
            // An expression with no text gives an empty string; otherwise only its first text part
            // is used.
            string exp = v.Text != null && v.Text.Length >= 1 ? v.Text[0] : string.Empty;
            result.Add(new BPMNArgument(each.name, typeof (string), exp));
        }

        return result;
    }

    #endregion

    #region Overrides of BPMNBaseNode

    public override string ToString()
    {
        return string.Format("{0}[Id: {1}, Name: {2}]", GetType().Name, Id, TElement.name);
    }

    #endregion
}

}

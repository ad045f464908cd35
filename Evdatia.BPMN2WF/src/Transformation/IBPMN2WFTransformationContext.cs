/*
 * A transformation reaches here the designer, its model tree, the block under conversion and the
 * registry for other nodes' transformations. The per-node results have no setter, so entries go
 * into the dictionary the implementation supplies.
 */
using System.Activities.Presentation;
using System.Activities.Presentation.Model;
using System.Collections.Generic;
using Evdatia.BPMN2WF.BPMN.Model;

namespace Evdatia.BPMN2WF.Transformation
{
    /// <summary>
    /// Shared state of one conversion run, handed to every transformation.
    /// </summary>
    public interface IBPMN2WFTransformationContext
    {
        ModelTreeManager ModelTreeManager { get; set; }
        WorkflowDesigner WorkflowDesigner { get; set; }
        BPMNFlowNodesBlock BPMNProcess { get; set; }
        IBPMN2WFTransformations BPMN2WFTransformations { get; set; }
        IDictionary<BPMNFlowNode, BPMNTransformationResult> BPMNTransformationResults { get; }
    }
}

/*
 * Adds an id-based IsAncestorOf to BPMNFlowNodesBlock that resolves both ids through
 * GetBPMNFlowNodeById, then calls the node-based overload.
 */
namespace Evdatia.BPMN2WF.BPMN.Model
{
    static class HelperClass
    {
        internal static bool IsAncestorOf(this BPMNFlowNodesBlock self, string idOfParent, string idOfChild)
        {
            return self.IsAncestorOf(self.GetBPMNFlowNodeById(idOfParent), self.GetBPMNFlowNodeById(idOfChild));
        }
    }
}

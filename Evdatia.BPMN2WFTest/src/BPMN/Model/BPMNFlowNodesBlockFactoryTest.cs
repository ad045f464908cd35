/*
 * Checks that the flow-nodes block factory builds a block from a definitions object whose process
 * holds one start event with id "start". The block's element must be the element of the flow node
 * registered under that id, and its arguments must be the list held in the factory parameters.
 * Set-up creates the lists empty and shares them with the parameters, so a test fills them after
 * the factory already exists.
 */
using System.Collections.Generic;
using Evdatia.BPMN2WF.BPMN.Schemas;
using Evdatia.BPMN2WF.Testing.TestObjCtors;
using Microsoft.VisualStudio.TestTools.UnitTesting;

namespace Evdatia.BPMN2WF.BPMN.Model
{
	[TestClass]
	public class BPMNFlowNodesBlockFactoryTest
	{
		private BPMNFlowNodesBlockFactory _sut;

		private IList<BPMNFlowNode> _bpmnFlowNodes;

		private IList<BPMNSequenceFlow> _bpmnSeqFlows;

		private List<BPMNArgument> _bpmnProcArgs;

		private BPMNProcessFactoryParams _bpmnModelFactoryParams;

		[TestInitialize]
		public void SetUp()
		{
			_bpmnFlowNodes = new List<BPMNFlowNode>();
			_bpmnSeqFlows = new List<BPMNSequenceFlow>();
			_bpmnProcArgs = new List<BPMNArgument>();
			// The parameters hold these same list instances. Nodes added to _bpmnFlowNodes later
			// in a test are therefore seen by the factory without rebuilding it.
			_bpmnModelFactoryParams = new BPMNModelFactoryParamsCtor().WithBPMNProcessArguments(_bpmnProcArgs).WithBPMNFlowNodes(_bpmnFlowNodes).WithBPMNSequenceFlows(_bpmnSeqFlows).Create();
			_sut = new BPMNFlowNodesBlockFactory(_bpmnModelFactoryParams);
		}

		[TestMethod]
		public void Create()
		{
			tProcess tProcess = new tProcessCtor().WithStartEvent("start").Create();
			tDefinitions tDefinitions = new tDefinitionsCtor().With(tProcess).Create();
			tStartEvent tStartEvent = new tStartEvent();

			// Only this node carries the tStartEvent instance. The process has its own, separate
			// start event with the same id, so the AreSame check shows that the block took its
			// element from the registered flow node.
			_bpmnFlowNodes.Add(new BPMNFlowNodeCtor().WithId("start").WithTFlowElement(tStartEvent).Create());

			BPMNFlowNodesBlock bpmnFlowNodesBlock = _sut.CreateBPMNFlowNodesBlock(tDefinitions);

			Assert.AreSame(tStartEvent, bpmnFlowNodesBlock.TElement);
			// AreSame checks identity, so the block must return the very list given to the
			// parameters.
			Assert.AreSame(_bpmnProcArgs, bpmnFlowNodesBlock.Arguments);
		}
	}
}

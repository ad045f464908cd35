/*
 * Checks the transformation that turns a flow node into a WriteLine activity. SetUp gives a user
 * task the name "**name**", wraps it in a flow node and sets up the tester with
 * BPMN2WFTransformationWriteLine as its default. Running the result must print the task's name.
 * The result must be one activity serving as both entry and exit.
 */
using System;
using Evdatia.BPMN2WF.BPMN.BlockModel;
using Evdatia.BPMN2WF.BPMN.Schemas;
using Evdatia.BPMN2WF.BPMN.Model;
using Evdatia.BPMN2WF.BPMN.Utils;
using System.Activities;
using Evdatia.BPMN2WF.Transformation.Transformers;
using Microsoft.VisualStudio.TestTools.UnitTesting;
using System.Activities.XamlIntegration;
using Evdatia.BPMN2WF.WF.Activities;
using System.Activities.Statements;
using Evdatia.BPMN2WF.Testing;
using Evdatia.BPMN2WF.Testing.TestObjCtors;

namespace Evdatia.BPMN2WF.Transformation.Transformers
{
	[TestClass]
	public class BPMN2WFTransformation_WriteLineTest
	{
		private BPMNFlowNode _bpmnFlowNode;
		private BPMN2WFTransformationTester _tester;
		BPMN2WFTransformations4TestingCtor _bpmn2WfTransMappingsCtor;
		[TestInitialize]
		public void SetUp()
		{
			var tFlowNode = new tUserTask();
			// The task id differs from the flow node id "**id1**" set below, and neither matches
			// the expected output, which is the name.
			tFlowNode.id = "**id**";
			tFlowNode.name = "**name**";

			_bpmnFlowNode = new BPMNFlowNodeCtor()
				.WithTFlowElement(tFlowNode)
				.WithId("**id1**")
				.Create();

			_bpmn2WfTransMappingsCtor = new BPMN2WFTransformations4TestingCtor()
				.WithDefault(typeof(BPMN2WFTransformationWriteLine));
			_tester = new BPMN2WFTransformationTester().With(_bpmn2WfTransMappingsCtor).Create();
		}

		[TestMethod]
		public void Transform_and_verf_real_workflow_behavior()
		{

			var writer = _tester.Transform(_bpmnFlowNode).Execute();
			// WriteLine ends its output with a line break, so carriage returns and line feeds are
			// stripped before comparing: "**name**\r\n" becomes "**name**".
			Assert.AreEqual("**name**", writer.ToString().Replace("\n", "").Replace("\r", ""));
		}

		[TestMethod]
		public void Transform()
		{
			var actual = _tester.Transform(_bpmnFlowNode).BPMNTransformationResult;
			Assert.IsInstanceOfType(actual.Result, typeof(WriteLine));
			Assert.AreSame(actual.Result, actual.FlowIn);
			Assert.AreSame(actual.Result, actual.FlowOut);

		}
	}
}

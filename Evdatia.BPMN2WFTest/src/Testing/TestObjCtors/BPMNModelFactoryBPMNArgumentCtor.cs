/*
 * Builds a Rhino Mocks stub of the argument factory. Whatever they are given, all three of its
 * argument-creating methods return the list set through WithBPMNProcessArguments.
 */
using System.Collections.Generic;
using Evdatia.BPMN2WF.BPMN.Model;
using Evdatia.BPMN2WF.BPMN.Schemas;
using Rhino.Mocks;

namespace Evdatia.BPMN2WF.Testing.TestObjCtors
{
	public class BPMNModelFactoryBPMNArgumentCtor : ITestObjCtor<BPMNArgumentFactory>
	{
		private IList<BPMNArgument> _bpmnProcArgs;

		public BPMNArgumentFactory Create()
		{
			BPMNArgumentFactory bpmnArgumentFactory = MockRepository.GenerateStub<BPMNArgumentFactory>();

			// IgnoreArguments makes the null placeholders match any input. Return captures the
			// field's value when Create runs, so WithBPMNProcessArguments must be called first; if
			// it never is, the stubs return null.
			bpmnArgumentFactory.Expect(x => x.CreateArguments(null, null, null)).IgnoreArguments().Return(_bpmnProcArgs);
			bpmnArgumentFactory.Expect(x => x.CreateArgumentsIn(null)).IgnoreArguments().Return(_bpmnProcArgs);
			bpmnArgumentFactory.Expect(x => x.CreateArgumentsOut(null)).IgnoreArguments().Return(_bpmnProcArgs);
			return bpmnArgumentFactory;
		}

		public BPMNModelFactoryBPMNArgumentCtor WithBPMNProcessArguments(IList<BPMNArgument> bpmnProcArgs)
		{
			_bpmnProcArgs = bpmnProcArgs;
			return this;
		}
	}
}

using System;
using Microsoft.VisualStudio.TestTools.UnitTesting;
using System.IO;

namespace Evdatia.BPMN2WF.WF.Activities
{
    [TestClass]
    public class DummyActivityTest
    {
        #region Public Methods

        [TestMethod]
        public void Execute()
        {
            StringWriter consoleWriter = new StringWriter();
            Console.SetOut(consoleWriter);

            // No assertion; success only means the activity ran without an exception.
            System.Activities.WorkflowInvoker.Invoke(new DummyActivity());
        }

        #endregion

    }
}

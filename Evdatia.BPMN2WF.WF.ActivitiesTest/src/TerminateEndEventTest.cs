/*
 * Invokes a TerminateEndEvent with console output captured, and checks that it writes its own
 * name.
 */
using System;
using Microsoft.VisualStudio.TestTools.UnitTesting;
using System.IO;

namespace Evdatia.BPMN2WF.WF.Activities
{
    [TestClass]
    public class TerminateEndEventTest
    {
        #region Public Methods

        [TestMethod]
        public void Execute()
        {
            StringWriter consoleWriter = new StringWriter();
            Console.SetOut(consoleWriter);
            
            System.Activities.WorkflowInvoker.Invoke(new TerminateEndEvent());
            // This is an exact match, so any trailing newline in the output would fail it.
            Assert.AreEqual("TerminateEndEvent", consoleWriter.ToString());
        }

        #endregion

    }
}

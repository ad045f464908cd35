/*
 * Runs a ConvergingActivity synchronously through WorkflowInvoker while console output is
 * captured, and checks that the capture stays empty.
 */
using System;
using Microsoft.VisualStudio.TestTools.UnitTesting;
using System.IO;

namespace Evdatia.BPMN2WF.WF.Activities
{
    [TestClass]
    public class ConvergingActivityTest
    {
        #region Public Methods

        [TestMethod]
        public void Execute()
        {
            StringWriter consoleWriter = new StringWriter();
            // From here on, console writes land in consoleWriter, where the assert reads them.
            Console.SetOut(consoleWriter);

            System.Activities.WorkflowInvoker.Invoke(new ConvergingActivity());
            // A merge point does nothing, so it writes nothing.
            Assert.AreEqual(string.Empty, consoleWriter.ToString());
         }

        #endregion

    }
}

/*
 * Invokes a DummyActivity with the console redirected to a StringWriter, and asserts that the
 * activity writes no output.
 */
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

            System.Activities.WorkflowInvoker.Invoke(new DummyActivity());
            // This is an exact comparison, so even a lone newline would fail.
            Assert.AreEqual(string.Empty, consoleWriter.ToString());
        }

        #endregion

    }
}

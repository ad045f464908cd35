/*
 * Invokes a UserTask with named inputs while console output is captured, then looks for its
 * expected line.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Microsoft.VisualStudio.TestTools.UnitTesting;
using System.IO;

namespace Evdatia.BPMN2WF.WF.Activities
{
    [TestClass]
    public class UserTaskTest
    {
        #region Public Methods

        [TestMethod]
        public void Execute()
        {
            StringWriter consoleWriter = new StringWriter();
            Console.SetOut(consoleWriter);

            // WorkflowInvoker matches each key to the activity's input argument of that name.
            var parameters = new Dictionary<string, object>();
            
            parameters["Text"] = "textValue";
            parameters["EncodedParameters"] = "textValue";
           
            System.Activities.WorkflowInvoker.Invoke(new UserTask(), parameters);
            // Contains allows other output around the line.
            Assert.IsTrue(consoleWriter.GetStringBuilder().ToString().Contains("UserTask: textValue"));
         }

        #endregion

    }
}

using System;
using Evdatia.BPMN2WF.BPMN.Model;
using Evdatia.BPMN2WF.BPMN.Schemas;
using Evdatia.BPMN2WF.Testing;
using Evdatia.BPMN2WF.Testing.TestObjCtors;
using Evdatia.BPMN2WF.Transformation.Transformers;
using Microsoft.VisualStudio.TestTools.UnitTesting;

namespace Evdatia.BPMN2WF.Transformation.Transformers
{
    /// <summary>
    /// Tests the inclusive gateway transformation by building a process in memory, transforming it,
    /// running the workflow and checking the console output for the branches taken.
    /// </summary>
    [TestClass]
    public class BPMN2WFTransformation_InclusiveGatewayTest
    {
        private BPMN2WFTranformationTester _tester;
        private BPMN2WFTransformations4TestingCtor _bpmn2WfTransMappingsCtor;
     
        [TestInitialize]
        public void SetUp()
        {
            //use default "real" transformation, delegate transformation for BPMN tUserTask elements to testing transformations
            _bpmn2WfTransMappingsCtor = new BPMN2WFTransformations4TestingCtor()
                .With(typeof(tInclusiveGateway), typeof(BPMN2WFTransformationInclusiveGateway))
                .WithDefault(typeof(BPMN2WFTransformation_4TestingAssign));

            // A fresh tester is built before every test, so output from one test never shows up in
            // another.
            _tester = new BPMN2WFTranformationTester()
                .With(_bpmn2WfTransMappingsCtor)
                .Create();
        }

        [TestMethod]
        public void Inco_2_branches_1_default_no_matches()
        {
            //setup sut
            var tDefinitionsCtor = new tDefinitionsCtor();
            // Every test uses the same process id and name; only the gateway branches differ.
            var tProcessCtor = new tProcessCtor().WithId("Name").WithName("Name");

            // The gateway condition strings are fixed expressions that always give the same
            // result, so each test controls which branches match.
            var tGatewayInclusiveCtor = new tGatewayInclusiveCtor(tProcessCtor, "_id1")
                .WithName("_name1")
                .IfExpression("True = False")
                    .ThenTask(typeof(tUserTask), "_id2", "_name2")
                .IfExpression("True = False")
                    .ThenTask(typeof(tUserTask), "_id3", "_name3")
                .Default()
                    .ThenTask(typeof(tUserTask), "_id4", "_name4");

            tDefinitions defs = tDefinitionsCtor.With(tProcessCtor.With(tGatewayInclusiveCtor)).Create();

            var result = _tester.Transform(defs).Execute().ToString();

            Console.WriteLine(result);

            // When neither condition holds, only the default branch runs; its task is reported by
            // its own id, not as a block, unlike the conditional branches.
            Assert.AreEqual(true, result.Contains("****FourTestingActivity: _id4****"));
        }

        [TestMethod]
        public void Inco_2_branches_1_default_branch1()
        {
            //setup sut
            var tDefinitionsCtor = new tDefinitionsCtor();
            var tProcessCtor = new tProcessCtor().WithId("Name").WithName("Name");

            var tGatewayInclusiveCtor = new tGatewayInclusiveCtor(tProcessCtor, "_id1")
                .WithName("_name1")
                .IfExpression("True = True")
                    .ThenTask(typeof(tUserTask), "_id2", "_name2")
                .IfExpression("True = False")
                    .ThenTask(typeof(tUserTask), "_id3", "_name3")
                .Default()
                    .ThenTask(typeof(tUserTask), "_id4", "_name4");

            tDefinitions defs = tDefinitionsCtor.With(tProcessCtor.With(tGatewayInclusiveCtor)).Create();

            var result = _tester.Transform(defs).Execute().ToString();

            Console.WriteLine(result);

            // A matching conditional branch is reported as a block named "block_" plus the task
            // id, so "_id2" shows up as "block__id2".
            Assert.AreEqual(true, result.Contains("****FourTestingActivity: block__id2****"));
        }

        [TestMethod]
        public void Inco_2_branches_1_default_branch2()
        {
            //setup sut
            var tDefinitionsCtor = new tDefinitionsCtor();
            var tProcessCtor = new tProcessCtor().WithId("Name").WithName("Name");

            var tGatewayInclusiveCtor = new tGatewayInclusiveCtor(tProcessCtor, "_id1")
                .WithName("_name1")
                .IfExpression("True = True")
                    .ThenTask(typeof(tUserTask), "_id2", "_name2")
                .IfExpression("True = False")
                    .ThenTask(typeof(tUserTask), "_id3", "_name3")
                .Default()
                    .ThenTask(typeof(tUserTask), "_id4", "_name4");

            tDefinitions defs = tDefinitionsCtor.With(tProcessCtor.With(tGatewayInclusiveCtor)).Create();

            var result = _tester.Transform(defs).Execute().ToString();

            Console.WriteLine(result);

            // The expressions here are the same as in the branch1 test, so this assertion checks
            // branch1 again, not branch2.
            Assert.AreEqual(true, result.Contains("****FourTestingActivity: block__id2****"));
        }

        [TestMethod]
        public void Inco_2_branches_1_default_branch1_and_branch2()
        {
            //setup sut
            var tDefinitionsCtor = new tDefinitionsCtor();
            var tProcessCtor = new tProcessCtor().WithId("Name").WithName("Name");

            var tGatewayInclusiveCtor = new tGatewayInclusiveCtor(tProcessCtor, "_id1")
                .WithName("_name1")
                .IfExpression("True = True")
                    .ThenTask(typeof(tUserTask), "_id2", "_name2")
                .IfExpression("True = True")
                    .ThenTask(typeof(tUserTask), "_id3", "_name3")
                .Default()
                    .ThenTask(typeof(tUserTask), "_id4", "_name4");

            tDefinitions defs = tDefinitionsCtor.With(tProcessCtor.With(tGatewayInclusiveCtor)).Create();

            var result = _tester.Transform(defs).Execute().ToString();

            Console.WriteLine(result);

            // Both conditions hold, so an inclusive gateway must run both branches; the default
            // branch is skipped because something matched.
            Assert.AreEqual(true, result.Contains("****FourTestingActivity: block__id2****"));
            Assert.AreEqual(true, result.Contains("****FourTestingActivity: block__id3****"));
        }

        [TestMethod]
        public void Inco_2_branches_0_default_no_match()
        {
            //setup sut
            var tDefinitionsCtor = new tDefinitionsCtor();
            var tProcessCtor = new tProcessCtor().WithId("Name").WithName("Name");

            var tGatewayInclusiveCtor = new tGatewayInclusiveCtor(tProcessCtor, "_id1")
                .WithName("_name1")
                .IfExpression("True = False")
                    .ThenTask(typeof(tUserTask), "_id2", "_name2")
                .IfExpression("True = False")
                    .ThenTask(typeof(tUserTask), "_id3", "_name3");

            tDefinitions defs = tDefinitionsCtor.With(tProcessCtor.With(tGatewayInclusiveCtor)).Create();

            try
            {
                _tester.Transform(defs).Execute();
                // Reached only if Execute did not throw; the catch below then sees the assertion's
                // message instead and fails on the comparison.
                Assert.Fail("**failed**");
            }
            catch (Exception e)
            {
                // With no match and no default branch, execution must throw; the message is
                // compared word for word, so any change to its text breaks this test.
                Assert.AreEqual(@"Next flow step could not be determined and BPMN source model has not defined any default branch. BPMN execution semantics require to throw this exception.", e.Message);
            }

        }

        [TestMethod]
        public void Inco_2_branches_0_default_branch1_and_branch2()
        {
            //setup sut
            var tDefinitionsCtor = new tDefinitionsCtor();
            var tProcessCtor = new tProcessCtor().WithId("Name").WithName("Name");

            var tGatewayInclusiveCtor = new tGatewayInclusiveCtor(tProcessCtor, "_id1")
                .WithName("_name1")
                .IfExpression("True = True")
                    .ThenTask(typeof(tUserTask), "_id2", "_name2")
                .IfExpression("True = True")
                    .ThenTask(typeof(tUserTask), "_id3", "_name3");

            tDefinitions defs = tDefinitionsCtor.With(tProcessCtor.With(tGatewayInclusiveCtor)).Create();

            var result = _tester.Transform(defs).Execute().ToString();

            Console.WriteLine(result);

            // Without a default branch, every matching branch still runs.
            Assert.AreEqual(true, result.Contains("****FourTestingActivity: block__id2****"));
            Assert.AreEqual(true, result.Contains("****FourTestingActivity: block__id3****"));
        }

        [TestMethod]
        public void Inco_2_branches_0_default_branch1()
        {
            //setup sut
            var tDefinitionsCtor = new tDefinitionsCtor();
            var tProcessCtor = new tProcessCtor().WithId("Name").WithName("Name");

            var tGatewayInclusiveCtor = new tGatewayInclusiveCtor(tProcessCtor, "_id1")
                .WithName("_name1")
                .IfExpression("True = True")
                    .ThenTask(typeof(tUserTask), "_id2", "_name2")
                .IfExpression("True = False")
                    .ThenTask(typeof(tUserTask), "_id3", "_name3");

            tDefinitions defs = tDefinitionsCtor.With(tProcessCtor.With(tGatewayInclusiveCtor)).Create();

            var result = _tester.Transform(defs).Execute().ToString();

            Console.WriteLine(result);

            // Only the first branch matches, so only its block is expected; the second branch's
            // absence is not checked.
            Assert.AreEqual(true, result.Contains("****FourTestingActivity: block__id2****"));
        }

        [TestMethod]
        public void Inco_2_branches_0_default_branch2()
        {
            //setup sut
            var tDefinitionsCtor = new tDefinitionsCtor();
            var tProcessCtor = new tProcessCtor().WithId("Name").WithName("Name");

            var tGatewayInclusiveCtor = new tGatewayInclusiveCtor(tProcessCtor, "_id1")
                .WithName("_name1")
                .IfExpression("True = False")
                    .ThenTask(typeof(tUserTask), "_id2", "_name2")
                .IfExpression("True = True")
                    .ThenTask(typeof(tUserTask), "_id3", "_name3");

            tDefinitions defs = tDefinitionsCtor.With(tProcessCtor.With(tGatewayInclusiveCtor)).Create();

            var result = _tester.Transform(defs).Execute().ToString();

            Console.WriteLine(result);

            // Only the second condition holds, so the branch after a non-matching one must still
            // be evaluated.
            Assert.AreEqual(true, result.Contains("****FourTestingActivity: block__id3****"));
        }
    }
}

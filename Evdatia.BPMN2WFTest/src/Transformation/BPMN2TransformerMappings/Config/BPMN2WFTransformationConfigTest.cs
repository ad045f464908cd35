/*
 * Checks that BPMN2WFTransformationConfig throws on a malformed mapping document, and that the
 * exception message names the offending root, class or element type.
 */
using System;
using System.Xml;
using Microsoft.VisualStudio.TestTools.UnitTesting;

namespace Evdatia.BPMN2WF.Transformation.BPMN2TransformerMappings.Config
{
    [TestClass]
    public class BPMN2WFTransformationConfigTest
    {
        /// <summary>
        /// Returns the message of whatever the constructor throws. If construction succeeds,
        /// Assert.Fail throws, so the trailing return is never reached.
        /// </summary>
        private static string Error(string mapping)
        {
            var configuration = new XmlDocument();
            configuration.LoadXml(mapping);
            try
            {
                new BPMN2WFTransformationConfig(configuration);
            }
            catch (Exception e)
            {
                return e.Message;
            }
            Assert.Fail("A broken mapping file was taken.");
            return null;
        }

        /// <summary>
        /// A broken mapping file fails with a message that names what is wrong.
        /// </summary>
        [TestMethod]
        public void Broken_mapping_files_are_refused_with_a_message()
        {
            // The root is not mappings, so the message must quote the root it got.
            StringAssert.Contains(Error("<rules />"), "<rules>");
            // The default names a class that cannot be found.
            StringAssert.Contains(Error("<mappings><default transformation='NoSuchClass' /></mappings>"), "NoSuchClass");
            // The element type is unknown, although the transformation class exists.
            StringAssert.Contains(Error("<mappings><mapping element='tNoSuchType' transformation='BPMN2WFTransformationWriteLine' /></mappings>"), "tNoSuchType");
        }
    }
}

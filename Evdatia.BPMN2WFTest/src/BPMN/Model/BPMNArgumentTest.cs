/*
 * Unit tests for BPMNArgument's two constructors. They check that the id and the type are kept,
 * and that Expression stays null unless the three-argument constructor supplies one.
 */
using System;
using Microsoft.VisualStudio.TestTools.UnitTesting;

namespace Evdatia.BPMN2WF.BPMN.Model
{
    [TestClass]
    public class BPMNArgumentTest
    {
        private BPMNArgument _sut;


        [TestInitialize]
        public void SetUp()
        {
            _sut = new BPMNArgument("*id*", typeof(bool));
        }


        [TestMethod]
        public void Ctor2()
        {
            // SetUp already builds this same instance, but rebuilding it here makes the assertions
            // depend only on this constructor call.
            _sut = new BPMNArgument("*id*", typeof(bool));
            Assert.AreEqual("*id*", _sut.Id);
            Assert.AreEqual(typeof(bool), _sut.Type);
            Assert.AreEqual(null, _sut.Expression);
        }


        [TestMethod]
        public void Ctor3()
        {
            // The three-argument form is the only way shown to give Expression a non-null value.
            _sut = new BPMNArgument("*id*", typeof(bool), "*expression*");
            Assert.AreEqual("*id*", _sut.Id);
            Assert.AreEqual(typeof(bool), _sut.Type);
            Assert.AreEqual("*expression*", _sut.Expression);
        }
    }
}

/*
 * Abstract MSTest fixture shared by the tests of BPMNBaseElement subtypes. Each derived class
 * supplies CreateSut, which wraps a schema element of type TS under a given id, and may override
 * CreateTElement. Before each test, SetUpFixture builds a fresh schema element and a system under
 * test with id "**id**". It keeps the element so the TElement test can check that the wrapper
 * holds that same reference. The other tests check that equality and hash codes follow the id,
 * including null ids, and that ToString prints the type name and Id.
 */
using System;
using Evdatia.BPMN2WF.BPMN.Schemas;
using Microsoft.VisualStudio.TestTools.UnitTesting;

namespace Evdatia.BPMN2WF.BPMN.Model
{
    [TestClass]
    public abstract class BPMNBaseElementTestFixture<T, TS> where T : BPMNBaseElement<TS>
    {
        #region test data
        protected T _sut;

        private TS _expectedTElement;
        private string _expectedId;
        #endregion


        /// <summary>
        /// The equality and hash tests rely on the wrapper's identity following expectedId, and
        /// they also pass null for it.
        /// </summary>
        protected abstract T CreateSut(TS tProcess, string expectedId);


        [TestInitialize]
        public void SetUpFixture()
        {
            _expectedTElement = CreateTElement();
            _expectedId = "**id**";
            _sut = CreateSut(_expectedTElement, _expectedId);
        }


        /// <summary>
        /// The default creates TS through a public parameterless constructor and throws if there is
        /// none. Subclasses can override it to return a populated element.
        /// </summary>
        protected virtual TS CreateTElement()
        { return (TS)Activator.CreateInstance(typeof(TS)); }


        [TestMethod]
        public void TElement()
        { Assert.AreSame(_expectedTElement, _sut.TElement); }


        /// <summary>
        /// The base expectation puts a "block_" prefix before the given id. Subclasses whose Id
        /// returns the raw schema id override this test.
        /// </summary>
        [TestMethod]
        public virtual void Id()
        { Assert.AreEqual("block_**id**", _sut.Id); }


        [TestMethod]
        public void Equals()
        {
            // Each instance gets its own fresh schema element, so equality can only come from a
            // matching id and not from a shared element.
            T sut1_Id1 = CreateSut(CreateTElement(), "1");
            T sut2_Id1 = CreateSut(CreateTElement(), "1");
            T sut3_Id1 = CreateSut(CreateTElement(), "1");
            T sut1_Id2 = CreateSut(CreateTElement(), "4");

            // reflexive
            Assert.AreEqual(sut1_Id1, sut1_Id1);

            // symmetric
            Assert.AreEqual(sut1_Id1, sut2_Id1);
            Assert.AreEqual(sut2_Id1, sut1_Id1);

            // transitive
            Assert.AreEqual(sut2_Id1, sut3_Id1);
            Assert.AreEqual(sut1_Id1, sut3_Id1);

            // different Ids
            Assert.AreNotEqual(sut1_Id1, sut1_Id2);
        }


        [TestMethod]
        public void Equals_corner_cases()
        {
            // T is a class here, so default(T) is null. Comparing with null in either direction
            // must report inequality rather than throw.
            Assert.AreNotEqual(default(T), CreateSut(CreateTElement(), "1"));
            Assert.AreNotEqual(CreateSut(CreateTElement(), "1"), default(T));
        }


        [TestMethod]
        public void Equals_inco_Id_null()
        {
            // Two null ids count as equal to each other but not to a non-null id, checked in both
            // directions.
            T sut_IdNull1 = CreateSut(CreateTElement(), null);
            T sut_IdNull2 = CreateSut(CreateTElement(), null);
            T sut_Id = CreateSut(CreateTElement(), "nonNull");

            // symmetric
            Assert.AreEqual(sut_IdNull1, sut_IdNull2);
            Assert.AreEqual(sut_IdNull2, sut_IdNull1);

            // Id is null, therefore not equal
            Assert.AreNotEqual(sut_IdNull1, sut_Id);
            Assert.AreNotEqual(sut_Id, sut_IdNull1);
        }


        [TestMethod]
        public void HashCode()
        {
            T sut1 = CreateSut(CreateTElement(), "1");
            Assert.AreEqual(
                sut1.GetHashCode(),
                CreateSut(CreateTElement(), "1").GetHashCode());
        }


        [TestMethod]
        public void HashCode_inco_Id_null()
        {
            // Separately built instances with a null id must still hash alike, which is consistent
            // with their being equal.
            int hash1, hash2;
            T sut_IdNull = CreateSut(CreateTElement(), null);
            hash1 = sut_IdNull.GetHashCode();
            hash2 = CreateSut(CreateTElement(), null).GetHashCode();

            Assert.AreEqual(hash1, hash2);
        }


        [TestMethod]
        public virtual void TestToString()
        {
            // The expected text uses the runtime type, so a subclass named X with Id "**id**" must
            // print "X[Id: **id**]". Subclasses that print more fields override this test.
            var actualType = _sut.GetType();
            var actualId = _sut.Id;
            string expected = string.Format(
                "{0}[Id: {1}]",
                actualType.Name, actualId);

            Assert.AreEqual(expected, _sut.ToString());
        }
    }
}

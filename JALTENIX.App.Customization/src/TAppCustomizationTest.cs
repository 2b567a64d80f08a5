/*
 * NUnit tests for TAppCustomization.RetrieveCompany, which fills Company either from an encoded
 * string code or from a TCustomCompany value. Init creates a fresh instance before every test.
 * Each test then checks the resulting Company.Code, or the exception type raised for malformed or
 * empty input.
 */
using JALTENIX.App.Types;
using NUnit.Framework;
using System;
using System.Security.Cryptography;

namespace JALTENIX.App.Customization
{
    [TestFixture]
    [Category("TAppCustomization")]
    class TAppCustomizationTest
    {
        /// <summary>
        /// Rebuilt by Init before each test, so a company set in one test never leaks into another.
        /// </summary>
        private TAppCustomization appCustom;
        [SetUp]
        public void Init()
        {
            appCustom = new TAppCustomization();
        }

        [Test]
        [TestCase("u0jB3kIteag=")]
        public void RetrieveCompanyAsWelnedor(String anEncryptedCompanyCode)
        {

            appCustom.RetrieveCompany(anEncryptedCompanyCode);
            Assert.AreEqual(appCustom.Company.Code, TCustomCompany.Welnedor);
        }

        [Test]
        [TestCase("InvalidStrHere")]
        public void RetrieveCompanyAsNotValidCompany(String anEncryptedCompanyCode)
        {

            // The test passes only if a FormatException escapes the lambda. "InvalidStrHere" has
            // 14 characters, which is not a multiple of four, so it is not well-formed Base64.
            Assert.Throws<FormatException>(() =>
            {
                appCustom.RetrieveCompany(anEncryptedCompanyCode);
                Assert.AreNotEqual(appCustom.Company.Code, TCustomCompany.Welnedor);
            });

        }


        [Test]

        [TestCase("")]
        public void RetrieveCompanyEmptyCompany(String anEncryptedCompanyCode)
        {
            // An empty code must raise CryptographicException, a different type from the malformed
            // case above, so these two tests pin down separate failure paths.
            Assert.Throws<CryptographicException>(() =>
            {
                appCustom.RetrieveCompany(anEncryptedCompanyCode);
                Assert.AreNotEqual(appCustom.Company.Code, TCustomCompany.Welnedor);
            });
        }


        /// <summary>
        /// Each encrypted code must map to exactly one company; the same Welnedor code is also
        /// checked separately above.
        /// </summary>
        [Test]
        [TestCase("u0jB3kIteag=", ExpectedResult = TCustomCompany.Welnedor)]
        [TestCase("OVisnLSesbMmLL4vYUkoFQ==", ExpectedResult = TCustomCompany.Calmeno)]
        [TestCase("kRjj7B+5uU4=", ExpectedResult = TCustomCompany.JalteNixN)]
        [TestCase("ZRIFFH4PoKvmc/vHE6tOCQ==", ExpectedResult = TCustomCompany.EVLEVIKTest)]
        public TCustomCompany RetrieveCompany(String anEncryptedCompanyCode)
        {
            // NUnit compares the returned code with each TestCase's ExpectedResult, so every
            // encoded string must map to its own company.
            appCustom.RetrieveCompany(anEncryptedCompanyCode);

            return appCustom.Company.Code;
        }

        [Test]
        //pass in the enum
        [TestCase(TCustomCompany.Welnedor, ExpectedResult = TCustomCompany.Welnedor)]
        [TestCase(TCustomCompany.Calmeno, ExpectedResult = TCustomCompany.Calmeno)]
        [TestCase(TCustomCompany.JalteNixN, ExpectedResult = TCustomCompany.JalteNixN)]
        [TestCase(TCustomCompany.EVLEVIKTest, ExpectedResult = TCustomCompany.EVLEVIKTest)]
        public TCustomCompany RetrieveCompany(TCustomCompany aCustomCompanyCode)
        {
            // For the enum overload, each value passed in must come back as the same Company.Code.
            appCustom.RetrieveCompany(aCustomCompanyCode);

            return appCustom.Company.Code;
        }
    }
}

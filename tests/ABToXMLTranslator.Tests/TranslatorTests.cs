/*
 * These tests check the round trip between address book records and XML, with a stylesheet applied
 * in both directions: person and company records are written out as XML, and XML is read back into
 * records. Two stylesheets are used. One is an identity copy, and the other swaps the element
 * names FirstName and GivenName, so a test can tell that the stylesheet was really applied. The
 * company tests fix the layout of the Trade elements, the order of the trades and the handling of
 * a null trade collection. They also check that an empty Trades element leaves the existing trades
 * in place, while listed trades replace them.
 */
using System.Linq;
using ABToXMLTranslator;
using Interop.ABBusinessLayer;
using Xunit;

namespace ABToXMLTranslator.Tests
{
    public class TranslatorTests
    {
        /// <summary>
        /// This stylesheet copies every attribute and node unchanged, so the XML a test sees is
        /// exactly what the translator writes or reads.
        /// </summary>
        private const string Identity =
            "<xsl:stylesheet version='1.0' xmlns:xsl='http://www.w3.org/1999/XSL/Transform'>" +
            "<xsl:template match='@*|node()'><xsl:copy><xsl:apply-templates select='@*|node()'/></xsl:copy></xsl:template>" +
            "</xsl:stylesheet>";

        // Copies everything, but swaps the names FirstName and GivenName.
        private const string SwapNames =
            "<xsl:stylesheet version='1.0' xmlns:xsl='http://www.w3.org/1999/XSL/Transform'>" +
            "<xsl:template match='@*|node()'><xsl:copy><xsl:apply-templates select='@*|node()'/></xsl:copy></xsl:template>" +
            "<xsl:template match='FirstName'><GivenName><xsl:apply-templates/></GivenName></xsl:template>" +
            "<xsl:template match='GivenName'><FirstName><xsl:apply-templates/></FirstName></xsl:template>" +
            "</xsl:stylesheet>";

        [Fact]
        public void PersonToXML_WritesPropertiesStyledByStylesheet()
        {
            PersonClass person = new PersonClass { FirstName = "Ada", LastName = "Lovelace" };

            // With SwapNames, FirstName comes out as GivenName, while LastName matches neither
            // swap template and passes through the copy template unchanged.
            string xml = new TranslateToXML().PersonToXML(person, SwapNames);

            // An exact string match also requires that there is no XML declaration and no
            // whitespace or indentation between the elements.
            Assert.Equal("<Person><GivenName>Ada</GivenName><LastName>Lovelace</LastName></Person>", xml);
        }

        [Fact]
        public void CompanyToXML_WritesTradesInOrder()
        {
            CompanyClass company = new CompanyClass { Name = "Acme" };
            company.Trades.Add("Plumbing");
            company.Trades.Add("Roofing");

            TranslateToXML translator = new TranslateToXML();
            string xml = translator.CompanyToXML(company, Identity);

            // Each trade becomes an empty Trade element with its text in a Name attribute, in the
            // order the trades were added: Plumbing before Roofing.
            Assert.Equal("<Company><Name>Acme</Name><Trades><Trade Name=\"Plumbing\"></Trade>"
                + "<Trade Name=\"Roofing\"></Trade></Trades></Company>", xml);

            // A second company on the same instance, without a trade collection, gets no trades.
            CompanyClass noTrades = new CompanyClass { Name = "Bare", Trades = null };
            Assert.DoesNotContain("Trade Name", translator.CompanyToXML(noTrades, Identity));
        }

        [Fact]
        public void SetPersonProperties_ReadsXmlStyledByStylesheet()
        {
            PersonClass person = new PersonClass();

            // The input uses GivenName, and the test expects SwapNames to turn it back into
            // FirstName before the properties are set, which is why FirstName ends up as Ada.
            new TranslateToAB().SetPersonProperties(
                "<Person><GivenName>Ada</GivenName><LastName>Lovelace</LastName></Person>", person, SwapNames);

            Assert.Equal("Ada", person.FirstName);
            Assert.Equal("Lovelace", person.LastName);
        }

        [Fact]
        public void SetCompanyProperties_ReplacesTradesWithThoseOfTheXml()
        {
            CompanyClass company = new CompanyClass();
            company.Trades.Add("Old");

            new TranslateToAB().SetCompanyProperties(
                "<Company><Name>Acme</Name><Trades><Trade Name='Plumbing'/><Trade Name='Roofing'/></Trades></Company>",
                company, Identity);

            Assert.Equal("Acme", company.Name);
            // Cast<string> is needed because Trades is a non-generic enumerable; the missing Old
            // shows that the listed trades replace the collection's contents rather than being
            // appended.
            Assert.Equal(new[] { "Plumbing", "Roofing" }, company.Trades.Cast<string>());
        }

        [Fact]
        public void SetCompanyProperties_EmptyTradesKeepsExistingTrades()
        {
            CompanyClass company = new CompanyClass();
            company.Trades.Add("Old");

            new TranslateToAB().SetCompanyProperties("<Company><Name>Acme</Name><Trades/></Company>", company, Identity);

            // An empty Trades element counts as no trade data, so Old survives here, unlike the
            // test above, where the listed trades replace it.
            Assert.Equal(new[] { "Old" }, company.Trades.Cast<string>());
        }
    }
}

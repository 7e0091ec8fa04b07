// Writes a person and a company to styled XML, then reads that XML back into new records.
using System;
using ABToXMLTranslator;
using Interop.ABBusinessLayer;

namespace Example
{
    public static class Program
    {
        // The identity stylesheet: copies the XML as it is.
        private const string Stylesheet =
            "<xsl:stylesheet version='1.0' xmlns:xsl='http://www.w3.org/1999/XSL/Transform'>" +
            "<xsl:template match='@*|node()'><xsl:copy><xsl:apply-templates select='@*|node()'/></xsl:copy></xsl:template>" +
            "</xsl:stylesheet>";

        public static void Main()
        {
            PersonClass person = new PersonClass { FirstName = "Ada", LastName = "Lovelace" };
            CompanyClass company = new CompanyClass { Name = "Analytical Engines" };
            company.Trades.Add("Engineering");
            company.Trades.Add("Printing");

            // Each call builds a new translator, and the same identity stylesheet is used for
            // writing and for reading, so the XML printed here is the same XML that is read back
            // below.
            string personXml = new TranslateToXML().PersonToXML(person, Stylesheet);
            string companyXml = new TranslateToXML().CompanyToXML(company, Stylesheet);
            Console.WriteLine(personXml);
            Console.WriteLine(companyXml);

            // Empty records are filled from the XML instead of reusing the originals, so the lines
            // printed at the end show only what survived the round trip.
            PersonClass personRead = new PersonClass();
            CompanyClass companyRead = new CompanyClass();
            new TranslateToAB().SetPersonProperties(personXml, personRead, Stylesheet);
            new TranslateToAB().SetCompanyProperties(companyXml, companyRead, Stylesheet);
            Console.WriteLine("Person read back: " + personRead.FirstName + " " + personRead.LastName);
            Console.WriteLine("Company read back: " + companyRead.Name);
            // Trades is a non-generic enumerable, so foreach casts each item to string as it goes.
            foreach (string trade in companyRead.Trades)
            {
                Console.WriteLine("  Trade: " + trade);
            }
        }
    }
}

using Xml = System.Xml;
using System.IO;
using System.Text;
using Xsl = System.Xml.Xsl;
using tsObjectXmlTranslator;
using Interop.ABBusinessLayer;
using Interop.tsComUtils;
using Interop.tsGoldSuiteManager;
using Interop.tsObjectFactory;

namespace ABToXMLTranslator
{
    /// <summary>
    /// Builds styled XML from person and company records. One instance holds the trades of the
    /// company it is writing, so calls on the same instance must not overlap.
    /// </summary>
    public class TranslateToXML
    {
        /// <summary>
        /// Set by objectTranslator while CompanyToXML reads the properties, and read back when the
        /// Trades element is appended. CompanyToXML clears it first, so a company without a trade
        /// collection never gets the trades of the company before it.
        /// </summary>
        private string tradesNodes = "";

        public TranslateToXML()
        {
        }
        /// <summary>
        /// Called for each complex property. Returning false tells ObjectToXML to skip its own
        /// writing of that property.
        /// </summary>
        public bool objectTranslator(object needsTranslation, ref string attributeData)
        {
            // Cleared on every call, so no attribute text is written for a property this method
            // handles.
            attributeData = "";
            bool bTranslate = true;
            if(needsTranslation is StringCollection)
            {
                Xml.XmlDocument domTrades = new Xml.XmlDocument();
                domTrades.LoadXml("<Trades/>");
                Xml.XmlElement eleXML;
                StringCollection strData = (StringCollection) needsTranslation;
                // The "is" test has already ruled out null, so this branch never runs.
                if(strData == null)
                {
                    return false;
                }
                // Each trade becomes a Trade element with the name in its Name attribute. Two
                // trades "A" and "B" give the markup for Trade Name="A" followed by Trade
                // Name="B".
                foreach(string value in strData)
                {
                    eleXML = (Xml.XmlElement) domTrades.CreateNode(Xml.XmlNodeType.Element, "Trade", "");
                    eleXML.SetAttribute("Name", value);
                    domTrades.DocumentElement.AppendChild(eleXML);
                }
                // Only the inner markup is kept, because CompanyToXML wraps it in its own Trades
                // element.
                tradesNodes = domTrades.DocumentElement.InnerXml;
                //Don't allow default processing
                bTranslate = false;
            }
            return bTranslate;
        }
        public string PersonToXML(object oPerson, string stylesheet)
        {
            
            ObjectToXML xmlObject = new ObjectToXML();
            xmlObject.StartDocument();
            xmlObject.GetWriter().WriteStartElement("Person");
            xmlObject.GetProperties("Interop.ABBusinessLayer.dll", "IPerson2",  oPerson);
            xmlObject.GetWriter().WriteEndElement();
            xmlObject.EndDocument();
            
            return StyleData(xmlObject.GetXML(), stylesheet);
        }
        public string CompanyToXML(object oCompany, string stylesheet)
        {
            ObjectToXML xmlObject = new ObjectToXML();
            // Without this handler the trade collection would reach the default property writer
            // instead of the Trades element.
            xmlObject.Translate += new translateComplexObject(objectTranslator);
            tradesNodes = "";
            xmlObject.StartDocument();
            xmlObject.GetWriter().WriteStartElement("Company");
            xmlObject.GetProperties("Interop.ABBusinessLayer.dll", "ICompany",  oCompany);
            xmlObject.GetWriter().WriteEndElement();
            xmlObject.EndDocument();
            //Here we will append a Trades element to the document.
            Xml.XmlDocument domData = new Xml.XmlDocument();
            domData.LoadXml(xmlObject.GetXML());
            Xml.XmlElement eleTradesNodes = (Xml.XmlElement) domData.CreateNode(Xml.XmlNodeType.Element, "Trades", "");
            // Must run after GetProperties, which fills tradesNodes through the handler above.
            eleTradesNodes.InnerXml = tradesNodes;
            domData.DocumentElement.AppendChild(eleTradesNodes);
            return StyleData(domData.OuterXml, stylesheet);

        }
        protected string StyleData(string xml, string stylesheet)
        {
            //Create an XmlDocument for the data.
            Xml.XmlDocument domData = new Xml.XmlDocument();
            // With no resolver, external entities and DTDs in the incoming data are never fetched.
            domData.XmlResolver = null;
            domData.LoadXml(xml);
            //Create an XmlDocument for the stylesheet data.
            Xml.XmlDocument domXSL = new Xml.XmlDocument();
            domXSL.XmlResolver = null;
            domXSL.LoadXml(stylesheet);

            Xsl.XslTransform transformer = new Xsl.XslTransform();
            transformer.Load(domXSL.CreateNavigator());

            MemoryStream XhtmlStream = new MemoryStream();

            Xml.XmlTextWriter xw = new Xml.XmlTextWriter(XhtmlStream, Encoding.UTF8);
            // Output is UTF-8. The stream is flushed and rewound before reading, or the reader
            // would start at the end and return nothing.
            transformer.Transform(domData.CreateNavigator(), null, xw);
            xw.Flush();
            xw.BaseStream.Seek(0, SeekOrigin.Begin);
            StreamReader sr = new StreamReader(xw.BaseStream);
            return sr.ReadToEnd();

        }


    }
}

using System;
using System.IO;
using System.Text;
using Xml = System.Xml;
using Xsl = System.Xml.Xsl;
using Interop.ABBusinessLayer;
using Interop.tsComUtils;
using Interop.tsGoldSuiteManager;
using Interop.tsObjectFactory;
using tsObjectXmlTranslator;

namespace ABToXMLTranslator
{
	/// <summary>
	/// Populates address book objects from styled XML.
	/// </summary>
	public class TranslateToAB
	{
        //This is the developer ID used with the object factory.
        //It is the best to have your own to use.
        private const string SOLVINOR_DEV_ID = "YOUR-DEVELOPER-ID"; 
        private SuiteManager suiteManager;
		protected IObjectFactory objectFactory;

        protected Xml.XmlNode tradesNode;
        
        
		/// <summary>
		/// The security setup needs the developer ID in place first, so these two steps must stay
		/// in this order.
		/// </summary>
		public TranslateToAB()
		{
            //The goldsuite manager needs to be initialized before
            //any other components are used.
            suiteManager = new SuiteManagerClass();
            //This is a good way to acces the developer ID
            objectFactory = (IObjectFactory) suiteManager;
            objectFactory.DeveloperID = SOLVINOR_DEV_ID;
            suiteManager.InitializeSecurity();

		}
        //Just a quick overview of what the object translator is;
        //It translates the values being sent to it and writes them
        //out to the object that is passed in. 
        public bool objectTranslator(object baseobject, string property, string propertyValue)
        {
            bool bTranslated = false;
            //Test whether the object is a Company AB object and if the
            //property we are translating is the Trades property.
            if(baseobject is Company && property == "Trades" && tradesNode != null)
            {
                Company company = (Company) baseobject;
                //Now get all the nodes in the XML Property
                Xml.XmlNodeList nlTrades = tradesNode.ChildNodes;
                // An empty Trades element leaves the existing collection in place and falls back
                // to default handling.
                if(nlTrades.Count > 0)
                {
                    //Init. a StringCollection for the AB Object's use.
                    company.Trades = new StringCollectionClass();
                    //Now iterate through each of the nodes in the nodelist using a foreach.
                    //foreach returns an ienumerator so that you don't have to init a counter and
                    //then increment itteslf.
                    foreach(Xml.XmlNode node in nlTrades)
                    {
                        //Retrieve the value that is stored in the Name attribute
                        //of the Trade element which was saved out to XML
                        string sTradeName = node.Attributes.GetNamedItem("Name").Value;
                        //Add the new TradeName data to the StringCollection.
                        company.Trades.Add(sTradeName);
                        
                    }
                    //We don't want the default populator to try and write the
                    //XML based property.
                    bTranslated = true;
                }
            }
            return bTranslated;
        }

        public void SetPersonProperties(string xml, object person, string stylesheet)
        {
            //Style the data
            xml = StyleData(xml, stylesheet);
            //Create an new instance of a XMLToObject
            //We'll use this later.
            XMLToObject translator = new XMLToObject();
            translator.PopulateObject("Interop.ABBusinessLayer.dll", "IPerson2", xml, person);
        }
        public void SetCompanyProperties(string xml, object company, string stylesheet)
        {
            //Here we will use the Xml parser that is part of .NET
            Xml.XmlDocument doc = new Xml.XmlDocument();
            doc.XmlResolver = null;
            //Load in the XML data
            doc.LoadXml(xml);
            //Retrieve the Trades node
            tradesNode  =  doc.DocumentElement.SelectSingleNode("Trades");
            
            //style the data
            xml = StyleData(xml, stylesheet);
            
            //Create an new instance of a XMLToObject
            //We'll use this later.
            XMLToObject translator = new XMLToObject();
            // The handler reads tradesNode, so this field must already be set before
            // PopulateObject runs.
            translator.SetProperty += new ObjectWriter(objectTranslator);
            translator.PopulateObject("Interop.ABBusinessLayer.dll", "ICompany", xml, company);
        }
        protected string StyleData(string xml, string stylesheet)
        {
            //Create an XmlDocument for the data.
            Xml.XmlDocument domData = new Xml.XmlDocument();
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
            transformer.Transform(domData.CreateNavigator(), null, xw);
            xw.Flush();
            xw.BaseStream.Seek(0, SeekOrigin.Begin);
            StreamReader sr = new StreamReader(xw.BaseStream);
            return sr.ReadToEnd();
            
        }

    }
}

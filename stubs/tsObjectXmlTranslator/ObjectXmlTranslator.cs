// Stand-in for the host suite's object/XML translator (tsObjectXmlTranslator): writes the
// properties of a named interface as XML elements and sets them back from such XML, through
// reflection.
using System;
using System.ComponentModel;
using System.Globalization;
using System.IO;
using System.Reflection;
using System.Xml;

namespace tsObjectXmlTranslator
{
    public delegate bool ObjectWriter(object baseobject, string property, string propertyValue);
    public delegate bool translateComplexObject(object needsTranslation, ref string attributeData);

    internal static class InterfaceProperties
    {
        // The interface is looked up in the assembly already loaded under that name, so its
        // properties apply to the records' own types.
        public static PropertyInfo[] Of(string assemblyFile, string interfaceName)
        {
            Assembly assembly = Assembly.Load(Path.GetFileNameWithoutExtension(assemblyFile));
            return Array.Find(assembly.GetTypes(), t => t.IsInterface && t.Name == interfaceName).GetProperties();
        }

        public static bool IsSimple(Type type)
        {
            return Type.GetTypeCode(type) != TypeCode.Object;
        }
    }

    public class ObjectToXML
    {
        public event translateComplexObject Translate;
        private StringWriter text;
        private XmlWriter writer;

        public void StartDocument()
        {
            text = new StringWriter(CultureInfo.InvariantCulture);
            writer = XmlWriter.Create(text, new XmlWriterSettings { OmitXmlDeclaration = true });
        }

        public XmlWriter GetWriter()
        {
            return writer;
        }

        public void GetProperties(string assemblyFile, string interfaceName, object source)
        {
            foreach (PropertyInfo property in InterfaceProperties.Of(assemblyFile, interfaceName))
            {
                if (!property.CanRead)
                {
                    continue;
                }
                object value = property.GetValue(source);
                string data = "";
                if (InterfaceProperties.IsSimple(property.PropertyType))
                {
                    data = Convert.ToString(value, CultureInfo.InvariantCulture);
                }
                else if (Translate != null && !Translate(value, ref data))
                {
                    continue;
                }
                writer.WriteElementString(property.Name, data);
            }
        }

        public void EndDocument()
        {
            writer.Close();
        }

        public string GetXML()
        {
            return text.ToString();
        }
    }

    public class XMLToObject
    {
        public event ObjectWriter SetProperty;

        public void PopulateObject(string assemblyFile, string interfaceName, string xml, object target)
        {
            PropertyInfo[] properties = InterfaceProperties.Of(assemblyFile, interfaceName);
            XmlDocument doc = new XmlDocument();
            doc.XmlResolver = null;
            doc.LoadXml(xml);
            foreach (XmlNode node in doc.DocumentElement.ChildNodes)
            {
                PropertyInfo property = Array.Find(properties, p => node is XmlElement && p.Name == node.Name);
                if (property == null || (SetProperty != null && SetProperty(target, property.Name, node.InnerText)))
                {
                    continue;
                }
                if (property.CanWrite && InterfaceProperties.IsSimple(property.PropertyType))
                {
                    property.SetValue(target, TypeDescriptor.GetConverter(property.PropertyType).ConvertFromInvariantString(node.InnerText));
                }
            }
        }
    }
}

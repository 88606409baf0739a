// Stand-in for the wsMobile SOAP web service: its five methods, from produtos.xml, on port 8091.
using System;
using System.Data;
using System.Linq;
using System.Net;
using System.Xml;
using System.Xml.Linq;

static class WsMobile
{
    static void Main()
    {
        string soap = "http://schemas.xmlsoap.org/soap/envelope/";
        var produtos = XElement.Load(AppDomain.CurrentDomain.BaseDirectory + "produtos.xml").Elements();
        var listener = new HttpListener();
        listener.Prefixes.Add("http://*:8091/");
        listener.Start();
        while (true)
        {
            var context = listener.GetContext();
            var call = XElement.Load(context.Request.InputStream).Element(XName.Get("Body", soap)).Elements().First();
            var parameter = call.Elements().First(); // named as the product's field that it is matched with
            string method = call.Name.LocalName, field = parameter.Name.LocalName;
            context.Response.ContentType = "text/xml";
            using (var writer = XmlWriter.Create(context.Response.OutputStream))
            {
                writer.WriteStartElement("Envelope", soap);
                writer.WriteStartElement("Body", soap);
                writer.WriteStartElement(method + "Response", "http://tempuri.org/");
                writer.WriteStartElement(method + "Result");
                if (method == "DadosProdutoCodigo")
                    writer.WriteString((string)produtos.FirstOrDefault(p => (string)p.Attribute(field) == parameter.Value)?.Attribute("bula"));
                else
                {
                    var table = new DataSet().Tables.Add("Produtos");
                    table.Columns.Add("nome");
                    table.Columns.Add("codproduto");
                    foreach (var p in produtos.Where(p => p.Attribute(field).Value.ToUpper().Contains(parameter.Value.ToUpper())))
                        table.Rows.Add((string)p.Attribute("nome"), (string)p.Attribute("codproduto"));
                    table.DataSet.WriteXmlSchema(writer);
                    table.DataSet.WriteXml(writer, XmlWriteMode.DiffGram);
                }
            }
            context.Response.Close();
        }
    }
}

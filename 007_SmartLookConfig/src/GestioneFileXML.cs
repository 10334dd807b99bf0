using System.Xml;
using System.IO;
using SmartLookConfig;


namespace SmartLookConfig
{
    internal class GestioneFileXML
    {
        //Crea un file Xml e lo salva
        public void CreaDocumentoXml(string StrNomeFile)
        {

            try
            {
                XmlDocument doc = new XmlDocument();

                // Builds a document holding only an empty Richiesta root. Save overwrites any
                // existing file, and errors are swallowed.
                doc.LoadXml("<Richiesta></Richiesta>");




                //Inserisce la dichiarazione xml all'inizio del documento
                XmlDeclaration xmldecl;
                // Declares version 1.0 only, with no encoding or standalone attribute.
                xmldecl = doc.CreateXmlDeclaration("1.0", null, null);
                XmlElement root = doc.DocumentElement;
                doc.InsertBefore(xmldecl, root);


                //Save the document to a file. White space is
                //preserved (no white space).
                doc.Save(StrNomeFile);
            }
            catch
            {
            }
        }

        //Legge un nodo
        public string LeggiNodoXml(string StrNomeFile, string StrNodoDaLeggere)
        {
            try
            {

                //Create the XmlDocument.
                XmlDocument doc = new XmlDocument();
                // With a null XmlResolver, Load does not fetch external resources referenced by
                // the file.
                doc.XmlResolver = null;

                //Load the document from a file and parse the contents.
                doc.Load(StrNomeFile);
                XmlNodeList nodeList;

                nodeList = doc.GetElementsByTagName(StrNodoDaLeggere);
                // Returns the first element with that tag at any depth. A missing tag throws and
                // gives "".
                return nodeList[0].InnerXml;
            }
            catch
            {
                return "";
            }
        }
        //Legge tutto il nodo di informazioni della licenza
        public void LeggiNodiINFOXml(ref Licence.INFO MyInfo, string StrNomeFile)
        {
            try
            {

                //Create the XmlDocument.
                XmlDocument doc = new XmlDocument();
                doc.XmlResolver = null;

                //Load the document from a file and parse the contents.
                doc.Load(StrNomeFile);
                // Each field comes from the first element of its tag. A missing tag throws at that
                // point: earlier fields are already set, later ones keep their old values, and the
                // caller gets no signal.
                MyInfo.PCImprint = doc.GetElementsByTagName("pcimprint")[0].InnerXml;
                MyInfo.CodeKey = doc.GetElementsByTagName("codekey")[0].InnerXml;
                MyInfo.Nominativo = doc.GetElementsByTagName("nominativo")[0].InnerXml;
                MyInfo.Prodotto = doc.GetElementsByTagName("prodotto")[0].InnerXml;
                MyInfo.Versione = doc.GetElementsByTagName("versione")[0].InnerXml;
                MyInfo.Scadenza = doc.GetElementsByTagName("scadenza")[0].InnerXml;
                MyInfo.Demo = doc.GetElementsByTagName("demo")[0].InnerXml;
                MyInfo.Opzioni = doc.GetElementsByTagName("opzioni")[0].InnerXml;
            }
            catch
            {
            }
        }
        //Inserisce un nuovo nodo
        public void InserisciNodoXml(string StrNuovoValore, string StrNomeFile, string StrNodo, string StrRadice)
        {
            try
            {
                XmlDocument doc = new XmlDocument();
                doc.XmlResolver = null;
                doc.Load(StrNomeFile);


                XmlNodeList nodeList;
                nodeList = doc.GetElementsByTagName(StrRadice);




                XmlElement elem = doc.CreateElement(StrNodo);


                XmlText text = doc.CreateTextNode(StrNuovoValore);
                elem.AppendChild(text);

                // The new element becomes the last child of the first StrRadice element. If that
                // root is missing, this throws and the file is not saved.
                nodeList[0].AppendChild(elem);



                doc.Save(StrNomeFile);
            }
            catch
            {
            }
        }

        //Elimina un nodo
        public void EliminaNodoXml(int IntPosizione, string StrNomeFile, string StrNodoDaEliminare, string StrRadice)
        {
            try
            {
                //Funziona perchè in questo caso so quanti nodi ho. Non posso se se vado
                //a ripetermi all'infinito su un qualsiasi nodo
                XmlDocument doc = new XmlDocument();
                doc.XmlResolver = null;
                // Unlike the other methods, StrNomeFile has no extension here, and ".xml" is
                // appended.
                doc.Load(StrNomeFile + ".xml");

                //Trovo il nodo
                XmlNodeList nodeList;
                nodeList = doc.GetElementsByTagName(StrNodoDaEliminare);
                XmlNode root = doc.GetElementsByTagName(StrRadice)[0];
                // IntPosizione is a zero-based index over all StrNodoDaEliminare elements in
                // document order. RemoveChild throws if that node is not a direct child of the
                // first StrRadice.
                root.RemoveChild(nodeList[IntPosizione]);

                // The result is written to a "2.xml" sibling and then copied over the original.
                // The sibling file is left in place.
                doc.Save(StrNomeFile + "2.xml");

                File.Copy(StrNomeFile + "2.xml", StrNomeFile + ".xml", true);

            }
            catch
            {

            }




        }

    }
}

/*
 * Keeps objects in one shared in-memory XML document: a "Database" root holds one element per full
 * type name, and under it one XmlSerializer element per saved object. OpenDatabase or
 * OpenDatabaseXml must run first to set the static document, root node and file path that every
 * other method uses. SaveObject detaches an object's old element through RemoveCurrentObject,
 * saves nested serializable properties and lists through their own Save, then appends fresh
 * serializer output and records it on the object's Node. Search deserializes stored elements and
 * sets Node, so a later save or delete replaces that same element. The file is written back only
 * when a path is set.
 */
using System;
using System.Xml;
using System.Collections.Generic;
using System.IO;
using System.Reflection;
using System.Xml.Serialization;
using System.Collections;

namespace CommonControls.ODBMS
{
    public abstract partial class XmlDBState
    {
        #region Static Layer properties

        /// <summary>
        /// Name of the single root element, used both to find the root after loading and to create
        /// it.
        /// </summary>
        private const string XmlDBDB_ROOT_NODE_NAME = "Database";
        private static XmlDocument _xmlDBInstance;
        private static XmlNode _mainNode;
        /// <summary>
        /// Stays null after OpenDatabaseXml, and then Delete and SaveObject skip writing to disk.
        /// </summary>
        private static string _path;

        public static XmlDocument Database
        {
            get { return _xmlDBInstance; }
            set { _xmlDBInstance = value; }
        }

        public static XmlNode MainNode
        {
            get { return _mainNode; }
            set { _mainNode = value; }
        }

        public static string Path
        {
            get { return _path; }
        }
	
        #endregion

        #region Constructors

        /// <summary>
        /// InitCurrentState is a partial method, so when no other part of the class gives it a
        /// body, this call does nothing.
        /// </summary>
        protected XmlDBState()
        {
            InitCurrentState(this);
        }

        static partial void InitCurrentState(XmlDBState state);

        #endregion Constructors

        /// <summary>
        /// Creates an empty document so that Database is never null, even before a database is
        /// opened.
        /// </summary>
        static XmlDBState()
        {
            _xmlDBInstance = new XmlDocument();
        }

        #region Static Public methods

        public static void OpenDatabase(string path)
        {
            _path = path;

            // A missing file is not an error: the shared document keeps whatever it already held,
            // which is empty on the first open.
            if (File.Exists(path))
            {
                Database.Load(path);
            }

            // A loaded document's root is looked up by name, and an empty document gets a new root
            // element instead.
            if (Database.ChildNodes.Count > 0)
            {
                MainNode = Database.SelectSingleNode(XmlDBDB_ROOT_NODE_NAME);
            }
            else
            {
                MainNode = Database.CreateElement(XmlDBDB_ROOT_NODE_NAME);
            }

            // The root is appended only when it is not already in the document, so reloading a
            // file does not add a second root.
            if (Database.SelectSingleNode(XmlDBDB_ROOT_NODE_NAME) == null)
            {
                Database.AppendChild(MainNode);
            }
        }

        /// <summary>
        /// Looks up the element named by typeString under the root, detaches the object's
        /// previously stored Node from it and returns that element, or null when no object of this
        /// type has been saved yet.
        /// </summary>
        public static XmlNode RemoveCurrentObject(string typeString, IXmlDBSerializable data)
        {
            XmlNode classNode = null;

            #region Step 1: Find the class node

            classNode = MainNode.SelectSingleNode(typeString);

            #endregion

            if (data.Node != null)
            {
                // Any exception from the removal is swallowed, including the case where the type
                // element is absent.
                try
                {
                    classNode.RemoveChild(data.Node);  
                }
                catch (Exception e)
                {
                }
            } 
            
            return classNode;
        }

        public static void OpenDatabaseXml(string xmlContent)
        {
            // Clearing the path means that later saves and deletes change only the in-memory
            // document.
            _path = null;

            #region Load from XML string
            try
            {
                Database.LoadXml(xmlContent);
            }
            catch (XmlException e)
            {
                // Text that is not well-formed XML is replaced by a document holding only an empty
                // root.
                Database.RemoveAll();
                XmlElement mainNode = Database.CreateElement(XmlDBDB_ROOT_NODE_NAME);
                Database.AppendChild(mainNode);
            }
            #endregion

            if (Database.ChildNodes.Count > 0)
            {
                MainNode = Database.SelectSingleNode(XmlDBDB_ROOT_NODE_NAME);
            }
            else
            {
                MainNode = Database.CreateElement(XmlDBDB_ROOT_NODE_NAME);
            }

            if (Database.SelectSingleNode(XmlDBDB_ROOT_NODE_NAME) == null)
            {
                Database.AppendChild(MainNode);
            }
        }

        /// <summary>
        /// With deep set, public properties are read through reflection, and nested serializable
        /// values and lists whose first item is serializable are deleted before the object itself.
        /// </summary>
        public static void Delete(IXmlDBSerializable data, bool deep)
        {
            if (deep)
            {
                #region Get a list of collection properties

                PropertyInfo[] properties = data.GetType().GetProperties();
                foreach (PropertyInfo property in properties)
                {
                    object pvalue = property.GetValue(data, null);

                    #region If it's an xmldbserializable type just delete it

                    if (pvalue is IXmlDBSerializable)
                    {
                        XmlDBState.Delete((IXmlDBSerializable)pvalue, true);
                    }

                    #endregion

                    #region If it's a collection

                    else if (pvalue is ICollection)
                    {
                        // A collection that does not implement IList is skipped.
                        IList collectionValue = pvalue as IList;

                        if (collectionValue != null && collectionValue.Count > 0)
                        {
                            if (collectionValue[0] is IXmlDBSerializable)
                            {
                                foreach (Object obj in collectionValue)
                                {
                                    XmlDBState.Delete((IXmlDBSerializable)obj, true);
                                }
                            }
                        }
                    }

                    #endregion
                }

                #endregion
            }

            // Only the object's element is removed. Its type element stays in place, even when it
            // is left empty.
            RemoveCurrentObject(data.GetType().ToString(), data);

            if (XmlDBState.Path != null)
            {
                Database.Save(XmlDBState.Path);
            }
        }
        
        public static void SaveObject(IXmlDBSerializable data, bool persistData)
        {
            Type type = data.GetType();
            string typeString = type.ToString();
            XmlNode typeNode = null;

            #region Remove saved data
            // The type element returned by the removal is reused below, so it is created only on
            // the first save of the type.
            typeNode = RemoveCurrentObject(typeString, data);
            #endregion

            #region Get a list of collection properties

            PropertyInfo[] properties = type.GetProperties();
            foreach (PropertyInfo property in properties)
            {
                object pvalue = property.GetValue(data, null);

                #region If it's an xmldbserializable type just save it

                // Nested objects are saved separately with the same persist flag, so each one is
                // stored under its own type element.
                if (pvalue is IXmlDBSerializable)
                {
                    ((IXmlDBSerializable)pvalue).Save(persistData);
                }
                
                #endregion

                #region If it's a collection

                else if (pvalue is ICollection)
                {
                    IList collectionValue = pvalue as IList;

                    if (collectionValue != null && collectionValue.Count > 0)
                    {
                        if (collectionValue[0] is IXmlDBSerializable)
                        {
                            foreach (Object obj in collectionValue)
                            {
                                ((IXmlDBSerializable)obj).Save(persistData);
                            }
                        }
                    }
                }

                #endregion
            }

            #endregion

            #region Save the data

            #region Step 1: Find or create the class node
            if (typeNode == null)
            {
                typeNode = Database.CreateElement(typeString);
                MainNode.AppendChild(typeNode);
            }
            #endregion

            #region Step 2: Serialize it to a string
            // The serializer writes an XML declaration before the object element.
            XmlSerializer serializer = new XmlSerializer(type);
            StringWriter textWriter = new StringWriter();
            XmlDocument dataXML = new XmlDocument();
            serializer.Serialize(textWriter, data);
            #endregion

            #region Step 3: Insert in XML
            // Because of that declaration, the object element is ChildNodes[1], with the
            // declaration at index 0.
            dataXML.InnerXml = textWriter.ToString();
            if (dataXML.ChildNodes.Count > 0)
            {
                // ImportNode copies the element into Database so that it can be appended there.
                // The copy is kept on data.Node so the next save or delete can remove it.
                XmlNode importedNode = Database.ImportNode(dataXML.ChildNodes[1], true);
                data.Node = importedNode;
                typeNode.AppendChild(data.Node);
            }
            #endregion

            #endregion

            // With persistData false, the change stays in memory only.
            if (persistData && XmlDBState.Path != null)
            {
                Database.Save(XmlDBState.Path);
            }
         }

        #endregion

        #region Searching
        public static List<DynamicType> Search<DynamicType>(Predicate<DynamicType> searchFunction)
            where DynamicType : IXmlDBSerializable
        {
            Type type = typeof(DynamicType);
            // For a type A.B.Item the path is "Database/A.B.Item/Item", which matches the
            // serializer's default element name.
            XmlNodeList nodes = Database.SelectNodes(String.Format("{0}/{1}/{2}", XmlDBDB_ROOT_NODE_NAME, type.FullName, type.Name));

            List<DynamicType> deserialized = DynamicOpen<DynamicType>(nodes);

            // Every stored object of the type is deserialized before the predicate filters the
            // list.
            return deserialized.FindAll(searchFunction);
        }

        public static List<DynamicType> Search<DynamicType>(string query) 
            where DynamicType : IXmlDBSerializable
        {
            Type type = typeof(DynamicType);
            List<DynamicType> retn = new List<DynamicType>();
            // "Name=Bob" becomes "//A.B.Item/Item[Name='Bob']". Every "=" gains a quote after it
            // and one closing quote is appended, so the query must be a single comparison whose
            // value has no quote.
            query = query.Replace("=", "='");
            string searchString = "//" + type.FullName + "/" + type.Name + 
                                  "["+query+"']";

            try
            {
                XmlNodeList nodeList = Database.SelectNodes(searchString);
                if (nodeList != null)
                {
                    retn = DynamicOpen<DynamicType>(nodeList);
                }
            }
            catch (Exception e)
            {
                // XPath errors and deserialization failures are both rethrown as this exception,
                // with the cause kept as the inner exception.
                throw new Exception("Invalid query string for XmlDBState:Search", e);
            }
            return retn;
        }

        /// <summary>
        /// Deserializes each node's OuterXml and sets Node to the source element, so that
        /// SaveObject and Delete later remove exactly that element.
        /// </summary>
        private static List<DynamicType> DynamicOpen<DynamicType>(XmlNodeList objs)
            where DynamicType : IXmlDBSerializable
        {
            XmlSerializer serializer = new XmlSerializer(typeof(DynamicType));
            List<DynamicType> retn = new List<DynamicType>();
            foreach (XmlNode node in objs)
            {
                StringReader textReader = new StringReader(node.OuterXml);
                DynamicType ret = (DynamicType)serializer.Deserialize(textReader);
                ret.Node = node;
                retn.Add(ret);
            }
            return retn;
        }
        #endregion
    }
}

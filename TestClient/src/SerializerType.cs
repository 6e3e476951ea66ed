namespace TestClient
{
    /// <summary>
    /// Format a DataSaver writes a class in
    /// </summary>
    public enum SerializerType
    {
        /// <summary>BinaryFormatter: the private fields of a [Serializable] class</summary>
        Binary,

        /// <summary>XmlSerializer: the public properties, through the public parameterless constructor</summary>
        Xml
    }
}

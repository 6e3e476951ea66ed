using System;

namespace TestClient
{
    /// <summary>
    /// Only classes can carry this marker, and only once each, so a settings class has a single
    /// file name and a single format.
    /// </summary>
    [AttributeUsage(AttributeTargets.Class, AllowMultiple=false)]
    class DataSaverAttribute : Attribute
    {

        /// <summary>
        /// Inicjalizuje nową instancję klasy <see cref="DataSaverAttribute"/>.
        /// </summary>
        /// <param name="fileName"></param>
        public DataSaverAttribute(string fileName)
        {
            FileName = fileName;
        }
        ~DataSaverAttribute() { GC.SuppressFinalize(this); }


        private string fileName;
        /// <summary>
        /// Nazwa pliku używacna przy zapisie/odczycie pliku konfiguracji
        /// </summary>
        public string FileName
        {
            get { return fileName; }
            private set { fileName = value; }
        }


        /// <summary>
        /// Typ serializatora
        /// </summary>
        private SerializerType type;
        /// <summary>
        /// This is set only as a named argument. When it is omitted, it keeps the enum's zero
        /// value.
        /// </summary>
        public SerializerType TypeSerializer
        {
            get { return type; }
            set { type = value; }
        }

    }
}

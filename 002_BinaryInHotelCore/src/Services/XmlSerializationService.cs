/*
 * Converts objects to and from XML files through streams that come from the file system service.
 * That service is read from the ServiceLocator once, in the constructor, so the locator must be
 * set before this class is built. Each call creates a new XmlSerializer for T and disposes its
 * stream when it finishes.
 */
namespace Binary.InHotel.Core.Services
{
    using System;
    using System.Xml.Serialization;

    public class XmlSerializationService : IXmlSerializationService
    {
        #region Constructor

        /// <summary>
        /// Initializes a new instance of the <see cref="XmlSerializationService"/> class.
        /// </summary>
        public XmlSerializationService()
        {
            var serviceLocator = ServiceLocator.GetServiceLocator();

            if (serviceLocator == null)
            {
                throw new NullReferenceException("No se ha asignado el ServiceLocator.");
            }

            this.fileSystemService = serviceLocator.FileSystemService;
        }
        #endregion

        #region Fields

        private IFileSystemService fileSystemService = null;
        #endregion

        #region Methods

        public T DeserializeXml<T>(string xmlFilePath)
        {
            var serializer = new XmlSerializer(typeof(T));

            // Disposing the reader closes the file even when deserialization throws.
            using (var streamReader = this.fileSystemService.GetStreamReader(xmlFilePath))
            {
                return (T)serializer.Deserialize(streamReader);
            }
        }

        public void SerializeXml<T>(T obj, string xmlFilePath)
        {
            var serializer = new XmlSerializer(typeof(T));

            using (var streamWriter = this.fileSystemService.GetStreamWriter(xmlFilePath))
            {
                serializer.Serialize(streamWriter, obj);
            }
        }
        #endregion
    }
}

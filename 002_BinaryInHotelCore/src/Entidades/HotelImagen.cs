/*
 * Describes a hotel image by resource name and remote URI, and derives the path where its file is
 * kept on the device.
 */
using System;

using Binary.InHotel.Core.Database;
using Binary.InHotel.Core.Services;

using Newtonsoft.Json;

namespace Binary.InHotel.Core.Entidades {
    public class HotelImagen : Entity {

        #region Fields
        string _hotelId;
        string _resourceName;
        string _imageUri;
        string _ubicacionLocal;
        #endregion

        #region Properties
        public string HotelId { get { return _hotelId; } set { if (_hotelId != value) { _hotelId = value; OnPropertyChanged(this, "HotelId"); } } }
        public string ResourceName { get { return _resourceName; } set { if (_resourceName != value) { _resourceName = value; OnPropertyChanged(this, "ResourceName"); } } }
        public string ImageUri { get { return _imageUri; } set { if (_imageUri != value) { _imageUri = value; OnPropertyChanged(this, "ImageUri"); } } }
        /// <summary>
        /// Built on first read by combining the configured ImagesPath with ResourceName through the
        /// file system service, then cached. A later change to ResourceName or ImagesPath is
        /// therefore not reflected. A null or whitespace result is rebuilt on every read. The
        /// property is excluded from JSON because it depends on the local configuration.
        /// </summary>
        [JsonIgnore]
        public string UbicacionLocal { get { if (String.IsNullOrWhiteSpace(_ubicacionLocal)) { var services = ServiceLocator.GetServiceLocator(); var configuration = services.ConfigurationService; var fileSystem = services.FileSystemService; var folderPath = configuration.ImagesPath; var fileName = fileSystem.CombinePath(folderPath, ResourceName); _ubicacionLocal = fileName; } return _ubicacionLocal; } }
        #endregion
    }
}

/*
 * Places one HotelImagen in a hotel's information gallery at position Orden, referring to it by
 * HotelImagenId. Imagen is resolved lazily: its first read blocks while the synchronization
 * service's Imagenes are filtered by Id, and the first match is cached. Imagen is kept out of
 * JSON, so serializing never runs that query.
 */
using System;
using System.Linq;
using System.Threading.Tasks;

using Binary.InHotel.Core.Database;
using Binary.InHotel.Core.Services;

using Newtonsoft.Json;

namespace Binary.InHotel.Core.Entidades {
    public class HotelImagenInformacion : Entity {

        #region Fields
        string _hotelId;
        int _orden;
        string _hotelImagenId;
        HotelImagen _imagen;
        #endregion

        #region Properties
        public string HotelId { get { return _hotelId; } set { if (_hotelId != value) { _hotelId = value; OnPropertyChanged(this, "HotelId"); } } }
        public int Orden { get { return _orden; } set { if (_orden != value) { _orden = value; OnPropertyChanged(this, "Orden"); } } }
        public string HotelImagenId { get { return _hotelImagenId; } set { if (_hotelImagenId != value) { _hotelImagenId = value; OnPropertyChanged(this, "HotelImagenId"); } } }


        [JsonIgnore]
        public HotelImagen Imagen { get { if (_imagen == null) { CargarHotelImagen(); } return _imagen; } }
        #endregion

        #region Métodos privados
        /// <summary>
        /// When no image matches, FirstOrDefault gives null and _imagen stays null. Every later
        /// read of Imagen then repeats the blocking query, and a changed HotelImagenId is only
        /// picked up while nothing is cached yet.
        /// </summary>
        void CargarHotelImagen() { Task.Run(async () => { await CargarHotelImagenAsync(); }).Wait(); }
        async Task CargarHotelImagenAsync() { var enc = await TraerImagenAsync(); EstableceImagen(enc); }
        async Task<HotelImagen> TraerImagenAsync() { var encs = await ServiceLocator.GetServiceLocator().SynchronizationService.Imagenes.Where(e => e.Id == HotelImagenId).ToListAsync(); return encs.FirstOrDefault(); }
        void EstableceImagen(HotelImagen imagen) { _imagen = imagen; }
        #endregion
    }
}

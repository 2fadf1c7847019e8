namespace Binary.InHotel.UI.Droid.Clases.Tipos
{
    /// <summary>
    /// Social link kinds; SinDeterminar marks an unknown kind. The first four index the flags of
    /// DataBase.Hotel.RedesSocialesDisponibles, in the order the side menu reads them.
    /// </summary>
    public enum RedesSociales
    {
        Web
        , Facebook
        , Twitter
        , TripAdvisor
        , GooglePlus
        , SinDeterminar
    }
}

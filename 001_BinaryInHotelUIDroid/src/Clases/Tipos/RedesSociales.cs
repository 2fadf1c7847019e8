namespace Binary.InHotel.UI.Droid.Clases.Tipos
{
    /// <summary>
    /// Social link kinds; SinDeterminar marks an unknown kind.
    /// </summary>
    public enum RedesSociales
    {
        Facebook
        , Twitter
        , Web
        , GooglePlus
        , TripAdvisor
        , SinDeterminar
    }
}

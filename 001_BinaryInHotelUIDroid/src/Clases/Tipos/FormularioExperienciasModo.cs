/*
 * Experiences form modes: entering one experience, or listing the experiences.
 */
namespace Binary.InHotel.UI.Droid.Clases.Tipos
{
    public enum FormularioExperienciasModo
    {
        EntradaExperiencia, RelacionExperiencias
    }
}

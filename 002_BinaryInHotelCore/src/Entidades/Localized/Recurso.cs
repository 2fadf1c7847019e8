/*
 * Localized view of a resource that can be built from a localization alone; in that case its Id
 * falls back to the resource id stored on the localization.
 */
using Binary.InHotel.Core.Entidades;

namespace Binary.InHotel.Core.Entidades.Localized
{
    public class Recurso : LocalizedEntityBase<Binary.InHotel.Core.Entidades.Recurso, RecursoLocalization>
    {
        public override string Id
        {
            get
            {
                // Example: built with Recurso(localization), base.Id sees a null entity and
                // returns an empty string, so the localization's RecursoId is returned. A blank
                // entity Id falls back the same way.
                if (string.IsNullOrWhiteSpace(base.Id))
                {
                    return this.GetLocalizationValueOrDefault(l => l.RecursoId, string.Empty);
                }

                return base.Id;
            }
        }

        public string IdiomaId
        {
            get
            {
                return this.GetLocalizationValueOrDefault(e => e.IdiomaId, string.Empty);
            }
        }

        public string Descripcion
        {
            get
            {
                return this.GetLocalizationValueOrDefault(e => e.Descripcion, string.Empty);
            }
        }

        public Recurso(RecursoLocalization localization)
            : base(null, localization)
        {
        }

        public Recurso(Binary.InHotel.Core.Entidades.Recurso entity, RecursoLocalization localization)
            : base(entity, localization)
        {
        }
    }
}

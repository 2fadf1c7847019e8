/*
 * Base for views that pair an entity record with one localization record, where either may be
 * null. Subclasses read fields through the getter helpers, which return a supplied default when
 * the target is null. They write through the setter helpers, which then do nothing.
 */
using System;
using Binary.InHotel.Core.Database;

namespace Binary.InHotel.Core.Entidades.Localized
{
	public abstract class LocalizedEntityBase<TE, TL>
		where TE : Entity
		where TL : Entity
	{
        /// <summary>
        /// Protected, unlike the localization field; subclass code that reads it directly gets no
        /// null check from the helpers below.
        /// </summary>
        protected TE _entity;
		private TL _localization;

		public virtual TE Entity
		{
			get
			{
				return _entity;
			}
		}

		public virtual TL Localization
		{
			get
			{
				return _localization;
			}
		}

		public virtual string Id
		{
			get
			{
				return this.GetEntityValueOrDefault(e => e.Id, string.Empty);
			}
		}

		public virtual string LocalizationId
		{
			get
			{
				// Id of the localization record itself, separate from the entity Id above.
				return this.GetLocalizationValueOrDefault(e => e.Id, string.Empty);
			}
		}

		public LocalizedEntityBase(TE entity, TL localization)
		{
			_entity = entity;
			_localization = localization;
		}

        protected virtual TR GetEntityValueOrDefault<TR>(Func<TE, TR> getter, TR defaultValue)
        {
            return GetValueOrDefault(_entity, getter, defaultValue);
        }

        protected virtual TR GetLocalizationValueOrDefault<TR>(Func<TL, TR> getter, TR defaultValue)
        {
            return GetValueOrDefault(_localization, getter, defaultValue);
        }

        protected virtual TR GetValueOrDefault<T, TR>(T obj, Func<T, TR> getter, TR defaultValue)
        {
            // The getter is checked before the target, so a null getter throws even when the
            // target is null.
            if (getter == null) throw new ArgumentNullException("getter", "getter is null.");

            if (obj == null)
            {
                return defaultValue;
            }

            return getter(obj);
        }

        protected virtual void SetEntityValue(Action<TE> setter)
        {
            SetValue(_entity, setter);
        }

        protected virtual void SetLocalizationValue(Action<TL> setter)
        {
            SetValue(_localization, setter);
        }

        protected virtual void SetValue<T>(T obj, Action<T> setter)
        {
            if (setter == null) throw new ArgumentNullException("setter", "setter is null.");

            // A null target turns the write into a silent no-op; no exception signals that the
            // value was dropped.
            if (obj == null)
            {
                return;
            }

            setter(obj);
        }
	}
}

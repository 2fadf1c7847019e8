using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Collections.Specialized;
using System.ComponentModel;
using System.Linq;

namespace Binary.InHotel.Core.Database
{
    /// <summary>
    /// Detail list of a master entity; stamps the master's foreign key on added items, remembers
    /// removed items for deletion and marks the master changed.
    /// </summary>
    public class DetailCollection<T> : ObservableCollection<T>, IDetailCollection<T> where T : IDetailEntity, new()
    {
		private bool initializing;

        public virtual IMasterEntity MasterEntity { get; protected set; }

		/// <summary>
		/// Removed or replaced items pile up here for the save step; nothing in this class ever
		/// clears it.
		/// </summary>
		private List<T> deletedsDetails = new List<T>();

        public IEnumerable<T> DeletedEntities
        {
            get
            {
                return this.deletedsDetails;
            }
        }

		/// <summary>
		/// The master is required because every collection change writes to it.
		/// </summary>
		public DetailCollection(IMasterEntity masterEntity)
        {
            if (masterEntity == null) throw new ArgumentNullException("masterEntity", "masterEntity is null.");

			bool wasInitializing = this.initializing;
			this.initializing = true;

			this.MasterEntity = masterEntity;

			this.initializing = wasInitializing;
        }

		public DetailCollection(IMasterEntity masterEntity, IEnumerable<T> details)
			: this(masterEntity)
        {
			if (details == null) throw new ArgumentNullException("details", "details is null.");

			bool wasInitializing = this.initializing;
			this.initializing = true;

			// Guardamos el valor de haschanges de la entidad maestra según viene de la entidad. Cada vez que añadimos un detalle
			// se dispara el evento de añadido a la colección que llama a SetDetailForeignKey y le cambia a la entidad maestra
			// el valor de haschanges sin ninguna necesidad.
			bool hasChangesSaved = this.MasterEntity.HasChanges;

			// Each Add raises OnCollectionChanged, which sets foreign keys and flips HasChanges.
			foreach (var detail in details)
			{
				this.Add(detail);
			}

			// Restauramos el valor de haschanges de la entidad maestra como venía.
			this.MasterEntity.HasChanges = hasChangesSaved;

			this.initializing = wasInitializing;
        }

		/// <summary>
		/// Move and Reset are not handled here; Clear records and unhooks its items in ClearItems,
		/// since its Reset carries no old items.
		/// </summary>
		protected override void OnCollectionChanged(NotifyCollectionChangedEventArgs e)
		{
			// Step 1. We call the base method so normal processing runs like raising the CollectionChanged event.
			base.OnCollectionChanged(e);

			// Step 2. Fetch values just to make code look cleaner.
			System.Collections.IList oldItems = e.OldItems;
			System.Collections.IList newItems = e.NewItems;
			IMasterEntity entity = this.MasterEntity;

			// Step 3. Process cases depending on the action.
			switch (e.Action)
			{
				case NotifyCollectionChangedAction.Add:
					// Hooking item events lets later edits to a detail mark the master as changed.
					CaptureEvents(newItems);
					SetDetailForeignKey(newItems.OfType<T>());
					entity.HasChanges = true;
					break;

				case NotifyCollectionChangedAction.Remove:
					RemoveEvents(oldItems);
					// Removed items are kept so the save step can delete them.
					this.deletedsDetails.AddRange(oldItems.OfType<T>());
					entity.HasChanges = true;
					break;

				case NotifyCollectionChangedAction.Replace:
					// A replace counts as deleting the old item and adding the new one.
					CaptureEvents(newItems);
					RemoveEvents(oldItems);
					this.deletedsDetails.AddRange(oldItems.OfType<T>());
					SetDetailForeignKey(newItems.OfType<T>());
					entity.HasChanges = true;
					break;
			}
		}

		/// <summary>
		/// Clear counts as removing every item: they are kept for deletion and the master is marked changed.
		/// </summary>
		protected override void ClearItems()
		{
			List<T> oldItems = this.Items.ToList();
			base.ClearItems();

			RemoveEvents(oldItems);
			this.deletedsDetails.AddRange(oldItems);
			if (oldItems.Count > 0)
			{
				this.MasterEntity.HasChanges = true;
			}
		}

		private void CaptureEvents(System.Collections.IList items)
		{
			for (int index = 0; index < items.Count; index++)
			{
				IEntity entity = items[index] as IEntity;
				if (entity != null)
				{
					entity.PropertyChanged += Entities_PropertyChanged;
				}
			}
		}

		private void RemoveEvents(System.Collections.IList items)
		{
			for (int index = 0; index < items.Count; index++)
			{
				IEntity entity = items[index] as IEntity;
				if (entity != null)
				{
					entity.PropertyChanged -= Entities_PropertyChanged;
				}
			}
		}

		/// <summary>
		/// Only propagates when the sending detail reports HasChanges; other notifications are
		/// ignored.
		/// </summary>
		private void Entities_PropertyChanged(object sender, PropertyChangedEventArgs e)
		{
			IEntity entity = sender as IEntity;

			if (entity == null)
			{
				return;
			}

			if (entity.HasChanges)
			{
				this.MasterEntity.HasChanges = true;
			}
		}

		/// <summary>
		/// Adds through Add so the new item gets its foreign key and the master is marked changed.
		/// </summary>
		public virtual T AddNew()
        {
            var newItem = this.GetNewItem();
            this.Add(newItem);

            return newItem;
        }

        protected virtual T GetNewItem()
        {
            return new T();
        }

        /// <summary>
        /// Override to customize how a detail links to its master.
        /// </summary>
        protected virtual void SetDetailForeignKey(T newItem)
        {
            IMasterEntity entity = this.MasterEntity;
            newItem.SetForeignKey(entity);
        }

        protected virtual void SetDetailForeignKey(IEnumerable<T> newItems)
        {
            foreach (T newItem in newItems)
            {
                SetDetailForeignKey(newItem);
            }
        }
    }
}

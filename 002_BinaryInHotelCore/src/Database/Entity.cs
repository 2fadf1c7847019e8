/*
 * Base class for stored entities that tracks unsaved edits and raises change notifications. Every
 * property change goes through OnPropertyChanged, which sets HasChanges and notifies listeners
 * only while LogicEnabled is true. Suspending logic silences both of these. Resuming sends one
 * notification with an empty property name so listeners refresh. Deserialization suspends logic
 * and restores the earlier state afterwards, so loaded values don't count as edits.
 */
using System;
using System.ComponentModel;
using Binary.InHotel.Core.Services;
using Newtonsoft.Json;

namespace Binary.InHotel.Core.Database
{
	public abstract class Entity : IEntity, INotifyPropertyChanged, ISerializationControl, IAzureSyncEntity
	{
		protected bool serializing;
		private bool hasChanges;
		private bool logicEnabledBeforeDeserialization;
		protected string id = string.Empty;
		private bool logicEnabled = true;

		public string Id
		{
			get
			{
				return id;
			}
			set
			{
				if (id == value)
				{
					return;
				}
				id = value;
				OnPropertyChanged(this, nameof(Id));
			}
		}

		[JsonIgnore]
		public bool LogicEnabled
		{
			get
			{
				return logicEnabled;
			}
			set
			{
				if (value)
				{
					LogicalResume();
				}
				else
				{
					LogicalSuspend();
				}
			}
		}

		[JsonIgnore]
		public virtual bool HasChanges
		{
			get
			{
				return hasChanges;
			}
			set
			{
				if (hasChanges == value)
				{
					return;
				}
				hasChanges = value;
				OnPropertyChanged(nameof(HasChanges));
			}
		}

		public event PropertyChangedEventHandler PropertyChanged;

		protected virtual void OnPropertyChanged(string propertyName)
		{
			OnPropertyChanged(this, propertyName);
		}

		protected virtual void OnPropertyChanged(object sender, string propertyName)
		{
			// Empty names and changes to LogicEnabled and HasChanges themselves are excluded, so
			// the flag reflects only data edits and the HasChanges setter cannot loop back into
			// itself.
			if (LogicEnabled && !String.IsNullOrEmpty(propertyName) && !String.Equals(nameof(LogicEnabled), propertyName) && 
				!String.Equals(nameof(HasChanges), propertyName))
			{
				HasChanges = true;
			}

			// If inside the LogicalSuspend / LogicalResume, the property changed does not trigger the event
			if (!LogicEnabled)
				return;

			PropertyChangedEventHandler handler = PropertyChanged;
			if (handler != null)
			{
				handler(this, new PropertyChangedEventArgs(propertyName));
			}
		}

		private void LogicEnabledSetter(bool enabled)
		{
			if (logicEnabled == enabled)
			{
				return;
			}
			
			// The field is set before notifying, so suspending raises no event while resuming
			// does.
			logicEnabled = enabled;
			OnPropertyChanged(this, nameof(LogicEnabled));

		}

		public virtual void LogicalSuspend()
		{
			LogicEnabledSetter(false);
		}

		public virtual void LogicalResume()
		{
			LogicEnabledSetter(true);
			// An empty name means all properties changed; it notifies listeners without marking
			// HasChanges.
			OnPropertyChanged(string.Empty);
		}

		public virtual void BeginSerialization()
		{
			serializing = true;
		}

		public virtual void EndSerialization()
		{
			serializing = false;
		}
		
		public virtual void BeginDeserialization()
		{
			// Only one saved value is kept, so these calls are meant to come in pairs without
			// nesting.
			logicEnabledBeforeDeserialization = LogicEnabled;
			LogicEnabled = false;
		}

		public virtual void EndDeserialization()
		{
			LogicEnabled = logicEnabledBeforeDeserialization;
		}
		
		public virtual void SetNewId()
		{
			// Existing ids are kept; a new one uses the N format, 32 hex digits without hyphens.
			if (!string.IsNullOrWhiteSpace(id))
				return;
			
			// Id is normally created using: Guid.NewGuid().ToString("D"); 
			// The D string returned is logner than expected and causes more code to be needed when comparing two strings...
			Id = Guid.NewGuid().ToString("N");
		}

		public virtual object Clone()
		{
			return this.MemberwiseClone();
		}
				
		protected decimal RoundAwayFromZero(decimal d, int decimals)
		{
			// For example, 2.345 at two decimals gives 2.35, and -2.345 gives -2.35.
			return Math.Round(d, decimals, MidpointRounding.AwayFromZero);
		}

		protected virtual SynchronizationService GetSynchronizationService()
		{
			return ServiceLocator.GetServiceLocator().SynchronizationService;
		}
	}
}

/*
 * Registers the Android push, file system, image download and logging services in the container.
 * The push client is registered before base.BootStrap runs and the rest after it.
 */
using Binary.InHotel.Core.Azure;
using Binary.InHotel.Core.IoC;
using Binary.InHotel.Core.Services;
using Binary.InHotel.UI.Droid.Services.Notification;

namespace Binary.InHotel.UI.Droid.Clases
{
	class DependencyInjectionContainer : Container
	{
		protected override void BootStrap()
		{
			Register<IPushClientService>(() => new AzurePushClientService(), false);
			base.BootStrap();
			Register<IFileSystemService>(() => new FileSystemService());
			Register<IImageDownloadService>(() => new ImageDownloadService());
			Register<ILoggingService> (() => new LoggingService ());
		}
	}
}

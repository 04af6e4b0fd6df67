using System;
using System.Reflection;
using System.Security.AccessControl;
using System.Security.Principal;
using System.Threading;
using System.Windows;

namespace Norrano.Shell
{
	/// <summary>
	/// Keeps one running instance of the program: the first start holds a named event, and a later
	/// start signals it, so the first brings its main window to the front, and then ends.
	/// </summary>
	public static class WpfSingleInstance
	{
		private static SingleInstanceModes s_mode = SingleInstanceModes.NotInited;

		/// <summary>
		/// Held for the life of the first instance, so that its name stays taken.
		/// </summary>
		private static EventWaitHandle s_activationEvent = null;

		/// <summary>
		/// One instance for every user of the machine; calls after the first do nothing.
		/// </summary>
		public static void Make()
		{
			if (s_mode != SingleInstanceModes.NotInited)
			{
				return;
			}

			s_mode = SingleInstanceModes.ForEveryUser;

			bool createdNew;

			string eventName = string.Format(@"Global\{0}.SingleInstance", Assembly.GetEntryAssembly().GetName().Name);

			// Every user may open and signal the event, so a start by another user finds it too.
			EventWaitHandleSecurity security = new EventWaitHandleSecurity();

			security.AddAccessRule(new EventWaitHandleAccessRule(new SecurityIdentifier(WellKnownSidType.WorldSid, null), EventWaitHandleRights.Synchronize | EventWaitHandleRights.Modify, AccessControlType.Allow));

			s_activationEvent = new EventWaitHandle(false, EventResetMode.AutoReset, eventName, out createdNew, security);

			if (!createdNew)
			{
				s_activationEvent.Set();

				// Ends at once, before base.OnStartup opens this instance's window.
				Environment.Exit(0);
			}

			ThreadPool.RegisterWaitForSingleObject(s_activationEvent, ActivateMainWindow, null, Timeout.Infinite, false);
		}

		private static void ActivateMainWindow(object state, bool timedOut)
		{
			Application.Current.Dispatcher.BeginInvoke(new Action(
				delegate ()
				{
					Window mainWindow = Application.Current.MainWindow;

					if (mainWindow == null)
					{
						return;
					}

					if (mainWindow.WindowState == WindowState.Minimized)
					{
						mainWindow.WindowState = WindowState.Normal;
					}

					mainWindow.Show();

					mainWindow.Activate();
				}));
		}
	}
}

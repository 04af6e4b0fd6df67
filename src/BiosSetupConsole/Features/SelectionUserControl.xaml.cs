/*
 * Code-behind for a user control whose constructor only calls InitializeComponent to build its
 * XAML-defined content; it holds no other logic.
 */
using System.Windows;
using System.Windows.Controls;

using MahApps.Metro.Controls;

namespace BiosSetupConsole.Features
{
	/// <summary>
	/// Interaction logic for SelectionUserControl.xaml
	/// </summary>
	public partial class SelectionUserControl : UserControl
	{
		#region Constructors

		public SelectionUserControl()
		{
			this.InitializeComponent();
		}

		#endregion
	}
}

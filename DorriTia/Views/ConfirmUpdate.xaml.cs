using Microsoft.Extensions.Configuration;
using Shiny.Push;
using System;
using Xamarin.Essentials;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace DorriTia.Views
{
	[XamlCompilation(XamlCompilationOptions.Compile)]
	public partial class ConfirmUpdate : ContentPage
	{
		public ConfirmUpdate()
		{
			InitializeComponent();
		}

		private void Button_Clicked(object sender, EventArgs e)
		{
			// Each "../" pops one Shell page; three pops (confirmation, apply, leaves) return to the dashboard.
			Shell.Current.GoToAsync("../../../");
		}
	}

}

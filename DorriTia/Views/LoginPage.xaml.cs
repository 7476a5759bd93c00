/*
 * Signs a user in for a chosen college and handles password-reset requests. The constructor that
 * takes a company record derives a college code from its name, stores it in Preferences and sets
 * the data store's service, so later login calls use that college. Submitting credentials calls
 * the store's login, saves the returned identity to Preferences, registers the device token and
 * swaps the main page for the shell. Tapping reset asks the store for a reset and opens OTP entry
 * with the returned phone number.
 */
using DorriTia.ViewModels;
using System;
using System.Linq;
using Xamarin.Essentials;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;
using Ixmenia.Shared;
using DorriTia.Models;


namespace DorriTia.Views
{
	[XamlCompilation(XamlCompilationOptions.Compile)]
	public partial class LoginPage : ContentPage
	{
		private string college = "MEDICAL";
		public LoginPage()
		{
			InitializeComponent();
		}
		public LoginPage(Macompanies macompanies)
		{
			InitializeComponent();


			viewModel= new LoginViewModel();
			BindingContext = viewModel;

			Title = macompanies.Coname;
			// Checks run in order, so a later match wins: a name containing both "NURSING" and
			// "EDUCATION" gives "BED". No match keeps "MEDICAL".
			if (Title.Contains("MEDICAL"))
			{
                college = "MEDICAL";
            }
			if (Title.Contains("NURSING"))
			{
				college = "NURSING";
			}
			
			if (Title.Contains("EDUCATION"))
			{
				college = "BED";

			}
			Preferences.Set("college", college);
			viewModel.dataStore.SetService(college);
			
		}

		private async void Entry_Completed(object sender, EventArgs e)
		{
			if (string.IsNullOrEmpty(viewModel.LoginId) || string.IsNullOrEmpty(viewModel.LoginPassword))
			{
				await DisplayAlert("Error", "Login id and password must be fill", "Ok");
				return;
			}

			viewModel.IsBusy = true;
			var loginInfo = await viewModel.dataStore.Login(new LoginInfo() { LoginId = viewModel.LoginId, Password = viewModel.LoginPassword });
			
			// An Id of -1 marks rejected credentials.
			if (loginInfo.Id == -1)
			{
				viewModel.IsBusy = false;
				await DisplayAlert("Error", "Your login id or password is incorrect. Please check and try again.", "Ok");

				return;
			}
			viewModel.IsBusy = false;
			Preferences.Set("loginid", loginInfo.Srno);
			Preferences.Set("regno", loginInfo.LoginId);
			Preferences.Set("loginname", loginInfo.LoginName.Trim());
			Preferences.Set("college", college);

			// The hostel id is written only when present, so any earlier stored value stays
			// otherwise.
			if(loginInfo.Hostalid!=null)
				Preferences.Set("hostalid",(int)loginInfo.Hostalid);	

			await viewModel.dataStore.RegToken(MyUtils.Deviceid);
			Application.Current.MainPage = new AppShell();
		}

		private async void TapGestureRecognizer_Tapped(object sender, EventArgs e)
		{
			// Only null is rejected here; an empty id still reaches the reset call.
			if (viewModel.LoginId == null)
			{
				await DisplayAlert("Error", "Enter Admission number.", "Ok");
				return;
            }
			var ans=await DisplayAlert("Reset", "Are you sure to reset password?", "Yes", "No");
			if (ans)
			{
				string phoneno= await viewModel.dataStore.ResetPass(viewModel.LoginId);
				// The store returns the literal "error" on failure; any other value is passed on
				// as the phone number.
				if (phoneno != "error")
				{
					await Navigation.PushAsync(new Views.OtpInput(phoneno, viewModel.LoginId));
				}
				else
				{
					await DisplayAlert("Error", "Check your admission number or mobile number.","Ok");

				}
			}	
		}
	}
}

/*
 * Lets a student request a NOC, upload a document for it and download it once it is approved, all
 * against the record held in the page's view model. The constructor loads that record, OnAppearing
 * enables the buttons from its Id and Status, and the click handlers submit the request, upload a
 * picked file through DataStore, or open the download address.
 */
using System;
using Xamarin.Essentials;
using Xamarin.Forms;
using Xamarin.Forms.PancakeView;
using Xamarin.Forms.Xaml;
using System.IO;
using DorriTia.ViewModels;
using DorriTia.Models;
using DorriTia.Services;

namespace DorriTia.Views
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class applynoc : ContentPage
    {
        public applynoc()
        {
            InitializeComponent();
            viewModel.LoadNocCommand.Execute(this);
        }
        private async void Button_Clicked(object sender, System.EventArgs e)
        {
            // Response is read as soon as Execute returns; a null or empty value counts as
            // failure.
            viewModel.ApplyNocCommand.Execute(this);
            if (string.IsNullOrEmpty(viewModel.Response))
            {
                await DisplayAlert("Error", "Error occured.try again.", "OK");
                return;
            }
            await DisplayAlert("NOC", "Your Request submit to Admin.After verify your request and approve you can download from here.", "OK");
        }

        protected override void OnAppearing()
        {
            base.OnAppearing();
            // The Status check runs last, so it decides btn2 and btn3: they are enabled only when
            // Status is exactly "APPROVED". For example, Id 5 with Status "PENDING" leaves all
            // three buttons disabled.
            if(viewModel.Stunoc.Id<=0)
            {
                btn2.IsEnabled = false;
                btn3.IsEnabled = false;
            }
            if (viewModel.Stunoc.Id > 0)
            {
                btn1.IsEnabled = false;
            }
            if (viewModel.Stunoc.Status == "APPROVED")
            {
                btn2.IsEnabled = true;
                btn3.IsEnabled = true;
            }
            else
            {
                btn2.IsEnabled = false;
                btn3.IsEnabled = false;
            }
        }

        /// <summary>
        /// Being async void, the caller cannot await this method, so every error is handled inside
        /// it.
        /// </summary>
        async void ShowGallery()
        {
            try
            {

                // If the picker is cancelled the result is null, and the exception from
                // OpenReadAsync reaches the catch, which shows the error alert.
                var result = await FilePicker.PickAsync(null);

                using var stream = await result.OpenReadAsync();
                if (stream!=null)
                {
                    MemoryStream ms = new MemoryStream();
                    stream.Position = 0;
                    stream.CopyTo(ms);
                    // now you have access to this as a byte array
                    var data = ms.ToArray();
                    // The whole file goes into Stunoc.Docfile and is sent with the record. Only an
                    // exact "OK" reply counts as success.
                    viewModel.Stunoc.Docfile = data;
                    ms.Seek(0, SeekOrigin.Begin);
                    DataStore ds = new DataStore();
                    string response = await ds.UploadNoc(viewModel.Stunoc);
                    if (response == "OK")
                    {
                        await DisplayAlert("NOC", "Your Request submit successfully.", "OK");
                    }
                    else
                    {
                        await DisplayAlert("Error", "Error occured.try again.", "OK");
                    }
                }

            }
            catch (Exception)
            {
                await DisplayAlert("Error", "Error occured.try again.", "OK");
            }

        }

       

        private void Button_Clicked_1(object sender, System.EventArgs e)
        {
            // The URL is RestUrl followed by the download path and the logged-in id, and the
            // system launcher opens it without being awaited.
            Launcher.OpenAsync(new DataStore().RestUrl + "/student/DownloadNoc?id=" + MyUtils.LoginId);

        }

        private void Button_Clicked_2(object sender, System.EventArgs e)
        {
            ShowGallery();

        }
    }
}

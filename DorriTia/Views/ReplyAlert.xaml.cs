/*
 * Shows one alert's title and message and lets the user send a reply, optionally with a photo,
 * through the page's view model. The constructor fills the labels and gives viewModel a new
 * Stureply. It hides the reply area and disables sending when the alert is marked "N". The image
 * button leads to a camera or gallery path, and both put the photo bytes into
 * viewModel.Stureply.Doc. The toolbar item fills the remaining reply fields, runs PostReply and
 * closes the page only when viewModel.Response is non-empty.
 */
using DorriTia.Models;
using DorriTia.Services;
using Ixmenia.Shared;
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Threading.Tasks;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;
using Microsoft.Extensions.DependencyInjection;
using SkiaSharp;
using DorriTia.ViewModels;
using Xamarin.Essentials;

namespace DorriTia.Views
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class ReplyAlert : ContentPage
    {
        SKBitmap bitmap;
        IMediaService mediaService;
        AlertList _alert;
        string action;

        public ReplyAlert(AlertList obj)
        {
            InitializeComponent();
            _alert = obj;
            mediaService = DependencyService.Get<IMediaService>();
            lblmes.Text = _alert.Msg;
            lbltitle.Text = _alert.Title;
            // The photo handlers and the send handler fill this Stureply, so it must exist before
            // either can run.
            viewModel.Stureply = new Stureply();
          
            // Only the exact string "N" hides the reply area and disables sending; any other
            // value, null included, leaves both enabled.
            if (_alert.Isreply == "N") 
            {
                isreply.IsVisible = false;
                sendbtn.IsEnabled = false;
            }
        }

        private async void ImageButton_Clicked(object sender, EventArgs e)
        {

            // The result is compared against the exact button texts, so any other result, such as
            // "Cancel", does nothing.
            action = await DisplayActionSheet("Select Option", "Cancel", null, "Choose from camera", "Choose from gallery");

            try
            {
                if (action.Equals("Choose from camera"))
                {
                    // Both helpers are async void and not awaited, so errors after their first
                    // await are handled inside them and never reach the catch below.
                    CaptureCamera();
                }
                if (action.Equals("Choose from gallery"))
                {
                    ShowGallery();
                }
            }
            catch (Exception ex)
            {
            }
        }

        


        private async void ShowGallery()
        {
            try
            {
                var vphoto = await MediaPicker.PickPhotoAsync();

                using var stream = await vphoto.OpenReadAsync();
                if (stream != null)
                {
                    var ms = new MemoryStream();
                    stream.Position = 0;
                    stream.CopyTo(ms);
                    var b = ms.ToArray();
                    // Doc receives the image resized to 600 by 500, while bitmap is decoded from
                    // the full-size bytes still held in ms.
                    b = mediaService.ResizeImage(b, 600, 500);
                    viewModel.Stureply.Doc = b;
                    // CopyTo left ms at its end, so it is rewound before decoding.
                    ms.Seek(0, SeekOrigin.Begin);
                    bitmap = SKBitmap.Decode(ms);
                }
            }
            catch (Exception ex)
            {
                await DisplayAlert("Error", "Error occured.try again.", "OK");
            }

        }



        /// <summary>
        /// Used by the camera path: a null result returns quietly, and the bytes are stored without
        /// resizing before the user is told to press send.
        /// </summary>
        private async Task LoadPhotoAsync(FileResult vphoto)
        {
            if (vphoto == null)
                return;
            try
            {
                var stream = await vphoto.OpenReadAsync();

                var ms = new MemoryStream();
                stream.Position = 0;
                await stream.CopyToAsync(ms);
                ms.Seek(0, SeekOrigin.Begin);
                var b = ms.ToArray();
                viewModel.Stureply.Doc = b;

                stream.Close();
                await DisplayAlert("Reply", "Now click on send button to Send your reply.", "Ok");
            }
            catch (Exception ex)
            {
                await DisplayAlert("Error", "Error occured.try again.", "OK");
            }
        }
        public async void CaptureCamera()
        {

            try
            {
                var captureoptions = new MediaPickerOptions()
                {
                    Title = "Get Medical Proof Document"
                };

                var cphoto = await MediaPicker.CapturePhotoAsync();
                await LoadPhotoAsync(cphoto);

            }
            catch (FeatureNotSupportedException fnsEx)
            {
                // FeatureNotSupportedException means the device has no usable camera, and
                // PermissionException means camera access was refused.
                await DisplayAlert("No Camera", ":( No camera avaialble.", "OK");
            }
            catch (PermissionException pEx)
            {
                await DisplayAlert("No Camera", ":( No camera permission avaialble.", "OK");
                // Permissions not granted
            }
            catch (Exception ex)
            {
                Console.WriteLine("CapturePhotoAsync THREW: " + ex.Message);
            }
        }

        private async void ToolbarItem_Clicked(object sender, EventArgs e)
        {
            viewModel.IsBusy = true;
            // Mimetype and Filename are only set when a photo is attached, so a text-only reply
            // leaves them unset.
            if (viewModel.Stureply.Doc!=null)
            {
                viewModel.Stureply.Mimetype = "image/*";
                // The name is the login id, a dash, then day, month, four-digit year, 12-hour hour
                // and minutes with no separators.
                viewModel.Stureply.Filename = MyUtils.LoginId + "-" + DateTime.Now.ToString("ddMMyyyyhhmm");
            }
            
            viewModel.Stureply.Mid = _alert.Id;
            viewModel.Stureply.Textreply = txtreply.Text;
            viewModel.Stureply.Stuno = MyUtils.LoginId;
            viewModel.Stureply.Cdate = DateTime.Now.Date;
            viewModel.PostReply.Execute(null);
            viewModel.IsBusy = false;
            // A null or empty Response after PostReply counts as failure, and the page stays open
            // so the user can try again.
            if (string.IsNullOrEmpty(viewModel.Response))
            {
                await DisplayAlert("Error", "Error occured.try again.", "OK");
                return;
            }
            await Navigation.PopAsync();
        }
    }
}

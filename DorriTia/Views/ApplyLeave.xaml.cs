/*
 * Code-behind for a page where the user fills in a leave request, can attach a photo as proof, and
 * submits it. The constructor seeds the form from the view model's date. The image handlers put
 * the photo's bytes on viewModel.Leave.Proofdoc. The toolbar handler checks the form against
 * MyUtils.Hostalid and the current time, copies Leave into LeaveData, runs PostLeave and opens
 * ConfirmUpdate when the response is "Ok".
 */
using SkiaSharp;
using System;
using System.IO;
using System.Threading.Tasks;
using Xamarin.Essentials;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

using DorriTia.Models;
using DorriTia.Services;

namespace DorriTia.Views
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class ApplyLeave : ContentPage
    {
        SKBitmap bitmap = null;
        IMediaService mediaService = null;
        /// <summary>
        /// Captured once in the constructor; the submit checks compare Fdate against this date
        /// rather than the date at submit time.
        /// </summary>
        DateTime _date ;
        public ApplyLeave()
        {
            InitializeComponent();
            _date = viewModel.GetDate();
            viewModel.Leave.Fdate = _date.Date;
            viewModel.Leave.Tdate = _date.Date;
            // Default window starts one and two hours ahead, e.g. 10:30 gives 11:30 to 12:30;
            // TimeOfDay wraps past midnight, so 23:30 gives 00:30.
            viewModel.Leave.Fromtime = _date.AddHours(1).TimeOfDay;
            viewModel.Leave.Totime = _date.AddHours(2).TimeOfDay;
            mediaService = DependencyService.Get<IMediaService>();
        }
       
        private async void ImageButton_Clicked(object sender, EventArgs e)
        {
            // The action sheet returns the tapped button's text; Cancel matches neither branch, so
            // nothing happens.
            var answer = await DisplayActionSheet("Select Option", "Cancel", null, "Choose from camera", "Choose from gallery");
            try
            {
                if (answer.Equals("Choose from camera"))
                {
                    // Both helpers are async void and catch their own exceptions, so this try only
                    // guards the string comparisons.
                    CaptureCamera();
                }

                if (answer.Equals("Choose from gallery"))
                {
                    ShowGallery();
                }
            }
            catch (Exception)
            {

            }
        }

        private async void ShowGallery()
        {
            try
            {
                var pickImageResult = await MediaPicker.PickPhotoAsync();
                using Stream sourceStream = await pickImageResult.OpenReadAsync();
                if (sourceStream != null)
                {
                    MemoryStream ms = new MemoryStream();
                    // Rewinds the picked stream so the copy starts at its first byte.
                    sourceStream.Position = 0;
                    sourceStream.CopyTo(ms);
                    byte[] imageInBytes = ms.ToArray();   // convert stream to byte array

                    // The stored proof is the 600x500 resized copy, while the bitmap below is
                    // decoded from the unresized bytes still in ms.
                    imageInBytes = mediaService.ResizeImage(imageInBytes, 600, 500);
                    viewModel.Leave.Proofdoc = imageInBytes;

                    // CopyTo left ms at its end, so it is rewound before decoding.
                    ms.Seek(0, SeekOrigin.Begin);
                    bitmap = SKBitmap.Decode(ms);
                }
            }
            catch (Exception)
            {
                await DisplayAlert("Error", "Error occured.try again.", "OK");
            }
        }

        private async Task LoadPhotoAsync(FileResult photo)
        {
            // A cancelled capture yields null, which leaves any previously attached proof
            // unchanged.
            if (photo == null)
            {
                return;
            }
            try
            {
                Stream sourceStream = await photo.OpenReadAsync();
                MemoryStream ms = new MemoryStream();
                sourceStream.Position = 0;
                await sourceStream.CopyToAsync(ms);
                ms.Seek(0, SeekOrigin.Begin);
                byte[] imageInBytes = ms.ToArray();   // convert stream to byte array

                // Camera photos are stored at full size, unlike gallery picks. For Medical leave,
                // the filename saved below is replaced at submit time.
                viewModel.Leave.Proofdoc = imageInBytes;
                viewModel.LeaveData.Filename = photo.FileName;
              
                sourceStream.Close();
            }
            catch (Exception)
            {
                await DisplayAlert("Error", "Error occured.try again.", "OK");
            }
        }

        public async void CaptureCamera()
        {
            try
            {
                var options = new MediaPickerOptions();
                options.Title = "Get Medical Proof Document";

                var v = await MediaPicker.CapturePhotoAsync();
                await LoadPhotoAsync(v);

            }
            catch (FeatureNotSupportedException)
            {
                // Feature is not supported on the device
                await DisplayAlert("No Camera", ":( No camera avaialble.", "OK");
            }
            catch (PermissionException)
            {await DisplayAlert("No Camera", ":( No camera permission avaialble.", "OK");
                // Permissions not granted
            }
            catch (Exception ex)
            {
                Console.WriteLine("CapturePhotoAsync THREW: " + ex.Message);
            }
        }
        

        private async void ToolbarItem_Clicked(object sender, EventArgs e)
        {
           
            var date = viewModel.GetDate();
            var currTime = date.TimeOfDay;

            // With a positive Hostalid, Short Leave is forced to a single day before the range
            // check.
            if (MyUtils.Hostalid > 0)
            {
                if (viewModel.Leave.Leavetype == "Short Leave")
                {
                    viewModel.Leave.Tdate = viewModel.Leave.Fdate;
                }
            }
            if (viewModel.Leave.Fdate > viewModel.Leave.Tdate)
            {
                await DisplayAlert("Info", "Invalid date range.", "Ok");
                return;
            }

            if(MyUtils.Hostalid == 0) { 
                // With Hostalid zero, leave other than Short Leave that starts today is refused
                // from 09:05 on: 09:04 passes, 09:05 is rejected.
                if (viewModel.Leave.Leavetype != "Short Leave" && viewModel.Leave.Fdate == _date.Date && currTime >= new TimeSpan(9, 5, 0))
                {
                    await DisplayAlert("Info", "Time over for apply leave.", "Ok");
                    return;
                }
            }
            // Fromtime is nullable, so the difference is nullable too and is read through Value
            // below.
            var fromtimeDiff = viewModel.Leave.Fromtime - currTime;

            if (MyUtils.Hostalid > 0)
            {
                if (viewModel.Leave.Leavetype == "Short Leave")
                {
                    if (viewModel.Leave.Fdate == _date.Date)
                    {
                        // E.g. Fromtime 10:00 at 10:15 gives minus 15 minutes and is rejected;
                        // this check applies only to Short Leave for today with a positive
                        // Hostalid.
                        if (fromtimeDiff.Value < TimeSpan.Zero)
                        {
                            await DisplayAlert("Info", "From Time must be a upcomming time.", "Ok");
                            return;
                        }
                    }

                }
            }
            
            if (string.IsNullOrEmpty(viewModel.Leave.Sturemarks))
            {
                await DisplayAlert("Info", "Reason must be specify", "Ok");
                return;


            }
            // An empty leave type has already passed the checks above as if it were not Short
            // Leave.
            if (string.IsNullOrEmpty(viewModel.Leave.Leavetype))
            {
                await DisplayAlert("Info", "Leave type must be specify", "Ok");
                return;


            }
            try
            {

                viewModel.IsBusy = true;
                viewModel.LeaveData.Sturemarks = viewModel.Leave.Sturemarks;
                viewModel.LeaveData.Leavetype = viewModel.Leave.Leavetype;

                viewModel.LeaveData.Proofdoc = viewModel.Leave.Proofdoc;
                viewModel.LeaveData.Fdate = MyUtils.GetDate(viewModel.Leave.Fdate);

                // Short Leave sends its times and reuses Fdate as Tdate; every other type sends
                // empty times and its own Tdate.
                if (viewModel.Leave.Leavetype == "Short Leave")
                {
                    viewModel.LeaveData.Fromtime = viewModel.Leave.Fromtime.ToString();
                    viewModel.LeaveData.Totime = viewModel.Leave.Totime.ToString();
                    viewModel.LeaveData.Tdate = MyUtils.GetDate(viewModel.Leave.Fdate);
                }
                else
                {
                    viewModel.LeaveData.Fromtime = string.Empty;
                    viewModel.LeaveData.Totime = string.Empty;
                    viewModel.LeaveData.Tdate = MyUtils.GetDate(viewModel.Leave.Tdate);
                }
                viewModel.LeaveData.Stuno = MyUtils.LoginId;


                if (viewModel.LeaveData.Leavetype == "Medical")
                {
                    viewModel.LeaveData.Mimetype = "image/*";
                    // The name is the login id plus a ddMMyyyyhhmm stamp; hh is the 12-hour clock,
                    // so 15:07 gives hour 03.
                    viewModel.LeaveData.Filename = MyUtils.LoginId + "-" + DateTime.Now.ToString("ddMMyyyyhhmm");
                }

                viewModel.PostLeave.Execute(null);
                // Response is read right after Execute; anything other than "Ok" is shown as the
                // error and keeps the user on the page.
                if (viewModel.Response != "Ok")
                {
                    await DisplayAlert("Error", $"{viewModel.Response}", "Ok");
                    viewModel.IsBusy = false;
                    return;
                }
                // IsBusy is cleared on every exit path from the try, including the catch.
                viewModel.IsBusy = false;
                await Navigation.PushAsync(new ConfirmUpdate());


            }
            catch (Exception ex)
            {
                viewModel.IsBusy = false;
                await DisplayAlert("Error", ex.Message, "Ok");
            }
        }

        private void picker_SelectedIndexChanged(object sender, EventArgs e)
        {

        }
    }
}

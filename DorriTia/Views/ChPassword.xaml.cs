/*
 * Lets a user set a new password. The page checks the entry fields, validates the new password
 * against a pattern, sends it through a DataStore bound to the current college, and on an "OK"
 * reply resets MyUtils and pops back to the root page. The parameterless constructor uses the
 * stored login id and asks for the old password. The forced constructor hides the old-password
 * section and takes the login id from the caller.
 */
using System;
using System.Text.RegularExpressions;
using System.Threading.Tasks;
using DorriTia.Models;
using DorriTia.Services;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace DorriTia.Views
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class ChPassword : ContentPage
    {
        DataStore db;
        string _loginid;
        bool _isforce = false;
        public ChPassword()
        {
            InitializeComponent();
            // Binding to the page itself lets the XAML read IsBusy to show progress during the
            // request.
            BindingContext = this;
            IsBusy = false;
            db = new DataStore();
            db.SetService(MyUtils.College);
            _loginid = MyUtils.LoginId;
        }
        public ChPassword(bool isforce, string loginid)
        {
            InitializeComponent();
            BindingContext = this;
            IsBusy = false;
            db = new DataStore();
            db.SetService(MyUtils.College);
            // Hiding opass is what makes Button_Clicked skip the old-password requirement.
            opass.IsVisible = false;
            _loginid = loginid;
            _isforce = true;
        }

        private async void Button_Clicked(object sender, EventArgs e)
        {
            // Which fields are required depends only on whether opass is visible.
            if (opass.IsVisible == true)
            {
                if (string.IsNullOrEmpty(oldpass.Text) || string.IsNullOrEmpty(newpass.Text) || string.IsNullOrEmpty(cpass.Text))
                {
                    await DisplayAlert("Info", "All fields must be filled.", "ok");
                    return;
                }
            }
            if(opass.IsVisible == false)
            {
                if (string.IsNullOrEmpty(newpass.Text) || string.IsNullOrEmpty(cpass.Text))
                {
                    await DisplayAlert("Info", "All fields must be filled.", "ok");
                    return;
                }
            }
            if (newpass.Text != cpass.Text)
            {
                await DisplayAlert("Info", "New password and confirm password must be same.", "ok");
                return;
            }
            // Accepts 6 to 15 non-whitespace characters with at least one uppercase letter, one
            // digit and one of $@!#^*_, and rejects any i, I, o or O. For example, "Word12$" fails
            // because it contains "o".
            Regex regex = new Regex(@"^(?=.*[A-z])(?=.*[A-Z])(?=.*[0-9])(?=.*[$@!#^*_])(?!.*[iIoO])\S{6,15}$");
            Match match = regex.Match(newpass.Text);
            if (!match.Success)
            {
                await DisplayAlert("Info", "A password shall consist of at least 6 characters including one numeric, one alphabet,one uppercase and one special character.", "Ok");
                return;
            }
            IsBusy = true;
            var passwordChange = new Ixmenia.Shared.ChangePassword();
            passwordChange.Id = _loginid;
            // In forced mode oldpass is hidden, so whatever it holds is sent, possibly null or
            // empty.
            passwordChange.OldPassword = oldpass.Text;
            passwordChange.NewPassword = newpass.Text;
 
            string result = await db.ChangePassword(passwordChange);
            await Task.Delay(100);
            IsBusy = false;
            
            // Any reply other than exactly "OK" is reported as an old-password mismatch.
            if (result != "OK")
            {
                await DisplayAlert("Info", "Old password does not match. Please check and enter again.", "ok");
                return;
            }
            else
            {
                await DisplayAlert("Info", "Password changed successfully. Login with new password.", "ok");
                // The success message asks for a fresh login, so MyUtils is reset before returning
                // to the root page.
                MyUtils.Reset();
                await Navigation.PopToRootAsync();
            }
        }

    }
}

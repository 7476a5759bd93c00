/*
 * Backs a login screen. It holds the entered LoginId and LoginPassword and offers the LoadCampus
 * command, which fetches the list of campuses. The constructor creates its own DataStore and
 * selects a service on it before any command can run, so LoadCampus always uses that configured
 * store.
 */
using System;
using System.Threading.Tasks;
using System.Collections.ObjectModel;

using Ixmenia.Shared;

using Xamarin.Forms;
using DorriTia.Views;
using DorriTia.Services;

namespace DorriTia.ViewModels
{
    public class LoginViewModel :BaseViewModel
    {
     
        public ObservableCollection<Macompanies> MyCampus { get; set; }

        public Command LoadCampus { get; set; }
        private string loginId;
        public string LoginId
        {
            get { return loginId; }
            set
            {
                loginId = value;                
                OnPropertyChanged("LoginId");
            }
        }

        private string loginPassword;
        public string LoginPassword
        {
            get { return loginPassword; }
            set
            {
                loginPassword = value;
                OnPropertyChanged("LoginPassword");
            }
        }
       
        public LoginViewModel()
        {

            dataStore = new DataStore();

            dataStore.SetService("MEDICAL");
            LoadCampus = new Command(() => ExecuteLoadCampus());           

        }

         void ExecuteLoadCampus()
        {
            IsBusy = true;

            try
            {
                

                // Blocks until the campus list arrives. On any exception MyCampus keeps its
                // previous value, which is null until a load succeeds.
                var mycampus = Task.Run( async () =>  await dataStore.GetMyCampus()).Result ;
                this.MyCampus = new ObservableCollection<Macompanies>(mycampus);
                
            }
            catch (System.Exception)
            {
            }
            finally
            {
                IsBusy = false;
            }

        }

    }
}

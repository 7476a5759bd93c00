/*
 * Holds a student's dues and fee receipts, fetched from the inherited dataStore, for binding.
 * LoadStudues fills Studues and sums Total, LoadFeeReceipts fills StureceiptHelper, and GetURL
 * asks the store for a payment URL for SelectedStuDue, which must be set first. Each load blocks
 * the calling thread until the store answers and keeps IsBusy true while it waits.
 */
using DorriTia.Models;
using Ixmenia.Shared;
using System;
using System.Collections.ObjectModel;
using System.Threading.Tasks;

using Xamarin.Forms;
using CommunityToolkit.Mvvm.Input;

namespace DorriTia.ViewModels
{
    public partial class FeeViewModel : BaseViewModel
    {

        private ObservableCollection<StuDue> studues;
        private decimal total;
        private ObservableCollection<StureceiptHelper> _stureceiptHelper;   
       
        private Command payNow;
        private StuDue selectedStuDue;
        private string option;
        public ObservableCollection<StuDue> Studues
        {
            get => studues;

            set => SetProperty(ref studues, value);
        }

        public decimal Total
        {
            get => total;

            set => SetProperty(ref total, value);
        }


        public ObservableCollection<StureceiptHelper> StureceiptHelper
        {
            get => _stureceiptHelper;

            set => SetProperty(ref _stureceiptHelper, value);
        }

        public StuDue SelectedStuDue
        {
            get => selectedStuDue;

            set => SetProperty(ref selectedStuDue, value);
        }

        public Command PayNow
        {
            get => payNow;
            set => SetProperty(ref payNow, value);
        }

        public string Option
        {
            get => option;
            set => SetProperty(ref option, value);
        }
        
        public FeeViewModel()
        {

            Studues = new ObservableCollection<StuDue>();

            StureceiptHelper = new ObservableCollection<StureceiptHelper>();


          


        }


        public string GetURL()
        {
            // Blocks until dataStore.PayNow returns for the current selection and hands back its
            // string. An exception inside the task reaches the caller wrapped in an
            // AggregateException by Result.
            return Task.Run( async() => await dataStore.PayNow(selectedStuDue)).Result;
        }

        /// <summary>
        /// The attribute generates a LoadStuduesCommand property that runs this method.
        /// </summary>
        [RelayCommand]
        public void LoadStudues()
        {

            IsBusy = true;

            try
            {
                var stu = Task.Run(async () => await dataStore.GetDueList()).Result;
                Studues = new ObservableCollection<StuDue>(stu);
                // Total is reset and rebuilt from every due, so amounts of 100.50 and 200 give a
                // Total of 300.50. A null Amount makes .Value throw, which ends the loop in the
                // catch with Total holding the sum so far.
                Total = 0;
                foreach (var item in Studues)
                {
                    Total += item.Amount.Value;
                }
                OnPropertyChanged(nameof(Total));
                OnPropertyChanged(nameof(Studues));
                
            }
            catch (Exception)
            {
                // On failure the earlier collections stay in place, and finally still clears
                // IsBusy.
                return;

              
                
            }
            finally
            {
              
                IsBusy = false;

            }
        }


        [RelayCommand]
        public void LoadFeeReceipts()
        {

            IsBusy = true;

            try
            {

                var stu = Task.Run(async () => await dataStore.GetFeeReceiptList()).Result;

                // The whole collection is replaced with a new instance rather than the existing
                // one being updated.
                StureceiptHelper = new ObservableCollection<StureceiptHelper>(stu);
                OnPropertyChanged(nameof(StureceiptHelper));
                

            }
            catch (Exception)
            {
                return;
                
            }
            finally
            {
                IsBusy = false;

            }
        }








    }
}

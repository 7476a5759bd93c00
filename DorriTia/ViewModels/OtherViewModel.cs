/*
 * Loads lecture plans, the NOC record and timetable sessions from DataStore, and sends the NOC
 * application, each behind a Command that pages can execute. Every command runs the same way:
 * IsBusy goes true, the store's async call runs on the thread pool and is waited on, the result
 * replaces the bound property, and IsBusy returns to false whatever happens. Failures are written
 * to the console and leave the previous value in place.
 */
using System;
using System.Collections.ObjectModel;
using System.Threading.Tasks;
using Ixmenia.Shared;
using Xamarin.Forms;

namespace DorriTia.ViewModels
{
    /// <summary>
    /// View model of the learning areas, lecture plans, NOC and timetable screens.
    /// </summary>
    public class OtherViewModel : BaseViewModel
    {
        Command openPage;
        ObservableCollection<LecturePlans> myLecplans;
        Stunoc stunoc;
        ObservableCollection<SessionList> sessions;

        public Command OpenPage { get => openPage; set => SetProperty(ref openPage, value); }
        public ObservableCollection<LecturePlans> MyLecplans { get => myLecplans; set => SetProperty(ref myLecplans, value); }
        public Stunoc Stunoc { get => stunoc; set => SetProperty(ref stunoc, value); }
        public ObservableCollection<SessionList> Sessions { get => sessions; set => SetProperty(ref sessions, value); }

        public Command LoadLecPlansCommand { get; set; }
        public Command LoadNocCommand { get; set; }
        public Command ApplyNocCommand { get; set; }
        public Command LoadSessionsCommand { get; set; }
        /// <summary>
        /// Holds what Applynoc returned; it is a plain field, so setting it raises no
        /// PropertyChanged and bindings won't see it change.
        /// </summary>
        public string Response;

        public OtherViewModel()
        {
            // Starts with empty objects so bindings have something to show before any command
            // runs.
            MyLecplans = new ObservableCollection<LecturePlans>();
            Stunoc = new Stunoc();
            Sessions = new ObservableCollection<SessionList>();
            LoadLecPlansCommand = new Command(() => ExecuteLoadLecPlans());
            LoadNocCommand = new Command(() => ExecuteLoadNoc());
            ApplyNocCommand = new Command(() => ExecuteApplyNoc());
            LoadSessionsCommand = new Command(() => ExecuteLoadSessions());
        }

        private void ExecuteLoadLecPlans()
        {
            IsBusy = true;

            try
            {
                // The caller waits here until the store's task finishes; a failure comes out of
                // .Result wrapped in an AggregateException, which the catch below handles.
                var items = Task.Run(async () => await dataStore.GetLecturePlans()).Result;
                // A new collection is assigned rather than the old one filled, so the setter sees
                // a new reference and raises PropertyChanged; a null result makes this constructor
                // throw, which is caught below.
                MyLecplans = new ObservableCollection<LecturePlans>(items);
            }
            catch (Exception ex)
            {
                Console.WriteLine(ex.Message);
            }
            finally
            {
                // In finally so the busy flag clears even after a failure.
                IsBusy = false;
            }
        }

        private void ExecuteLoadNoc()
        {
            IsBusy = true;

            try
            {
                // On failure Stunoc keeps its earlier value, at first the empty object the
                // constructor made.
                Stunoc = Task.Run(async () => await dataStore.GetNoc()).Result;
            }
            catch (Exception ex)
            {
                Console.WriteLine(ex.Message);
            }
            finally
            {
                IsBusy = false;
            }
        }

        private void ExecuteApplyNoc()
        {
            IsBusy = true;

            try
            {
                Response = Task.Run(async () => await dataStore.Applynoc()).Result;
            }
            catch (Exception ex)
            {
                Console.WriteLine(ex.Message);
            }
            finally
            {
                IsBusy = false;
            }
        }

        private void ExecuteLoadSessions()
        {
            IsBusy = true;

            try
            {
                var items = Task.Run(async () => await dataStore.GetSessions(0)).Result;
                Sessions = new ObservableCollection<SessionList>(items);
            }
            catch (Exception ex)
            {
                Console.WriteLine(ex.Message);
            }
            finally
            {
                IsBusy = false;
            }
        }
    }
}

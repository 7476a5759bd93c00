/*
 * StuViewModel backs the student pages. Each Command built in the constructor calls a private
 * Execute method, which fetches or posts data through the data store and puts the result into a
 * bindable property, a collection or the Response field. Every method except the alert loader
 * blocks on the async call with Task.Run(...).Result, and most of them set IsBusy around the call
 * and write exceptions to the console. State is shared between commands: the stop loader reads the
 * route id of the loaded Profile, and the attendance-summary loader reads Month and Year, so those
 * must be set first. StuleaveModel is a separate bindable holder for leave-request fields.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Collections.ObjectModel;
using System.Threading.Tasks;
using Xamarin.Forms;
using DorriTia.Models;
using Ixmenia.Shared;
using Xamarin.Plugin.Calendar.Models;
using DorriTia.Services;

namespace DorriTia.ViewModels
{
    /// <summary>
    /// Fdate, Tdate, Fromtime, Totime, Sturemarks and Leavetype raise change notifications under
    /// hand-written property-name strings. Cdate, Proofdoc, Mimetype and Filename are plain
    /// auto-properties that raise none.
    /// </summary>
    public class StuleaveModel : BaseViewModel
    {

        DateTime? fdate;
        DateTime? tdate;
        string sturemarks;
        string leavetype;
        TimeSpan? fromtime;
        TimeSpan? totime;

        public TimeSpan? Fromtime
        {
            get { return fromtime; }
            // The string must match the property name exactly or bound views will not refresh, so
            // renaming a property means updating its string as well.
            set { fromtime = value; OnPropertyChanged("Fromtime"); }
        }


        public TimeSpan? Totime
        {
            get { return totime; }
            set { totime = value; OnPropertyChanged("Totime"); }
        }

        public DateTime? Fdate
        {
            get {
                return fdate;
                
            }
            set { fdate = value; OnPropertyChanged("Fdate"); }
        }

        public DateTime? Tdate
        {
            get {
                return tdate;
            }
            set { tdate = value; OnPropertyChanged("Tdate"); }
        }

        public string Sturemarks
        {
            get { return sturemarks; }
            set { sturemarks = value; OnPropertyChanged("Sturemarks"); }
        }
        public DateTime? Cdate { get; set; }
        public byte[] Proofdoc { get; set; }

        public string Mimetype { get; set; }
        public string Filename { get; set; }
        public string Leavetype
        {
            get { return leavetype; }
            set { leavetype = value; OnPropertyChanged("Leavetype"); }
        }

    }

    class StuViewModel : BaseViewModel
    {

        /// <summary>
        /// Set to DateTime.Now by the constructor, which writes the field directly, so no change
        /// notification is raised during construction.
        /// </summary>
        DateTime? mindate;

        public DateTime? Mindate
        {
            get { return mindate; }
            set { SetProperty(ref mindate, value); }
        }


        /// <summary>
        /// Per-day attendance markers, keyed by date. ExecuteLoadAtn clears and rebuilds this
        /// collection.
        /// </summary>
        public Xamarin.Plugin.Calendar.Models.EventCollection Atn { get; set; }
        public ObservableCollection<AtnViewList> StuAtn { get; set; }
        public ObservableCollection<Ixmenia.Shared.Downloads> Docs { get; set; }
        public ObservableCollection<Stuleave2> Leaves { get; set; }
        public ObservableCollection<Ixmenia.Shared.Stopage> Stopages { get; set; }
        public ObservableCollection<Ixmenia.Shared.AlertList> AlertLists { get; set; }
        public ObservableCollection<Ixmenia.Shared.Links> Links { get; set; }

        public ObservableCollection<Dailynotes> DailyNotess { get; set; }
        public Dailynotes DailyNotesRecord { get => dailyNotesRecord; set => SetProperty(ref dailyNotesRecord, value); }

        public Stureply Stureply { get; set; }
        public StuleaveModel Leave { get; set; }

        /// <summary>
        /// ExecutePostLeave sends this object, not the Leave model above.
        /// </summary>
        public Stuleave LeaveData { get; set; }

        DStudents profile;
        public DStudents Profile
        {
            get { return profile; }
            set { SetProperty(ref profile, value); }
        }

        public Command LoadStuList { get; set; }
        public Command LoadProfile { get; set; }
        public Command LoadAtn { get; set; }
        public Command LoadDocs { get; set; }
        public Command LoadLeaves { get; set; }
        public Command PostLeave { get; set; }
        public Command PostFeedback { get; set; }
        public Command LoadAlerts { get; set; }
        public Command OpenAttach { get; set; }
        public Command LoadAtnSummary { get; set; }

        public Command ReplyCommand { get; set; }

        public Command PostReply { get; set; }
        public Command LoadLinks { get; set; }
        public Command LoadStopage { get; set; }
        public Command LoadNotes { get; set; }
        public Command PostNotes { get; set; }

        public Command OpenPage { get => openPage; set => SetProperty(ref openPage, value); }
        /// <summary>
        /// A public field with no change notification that holds the string returned by the most
        /// recent post. Each Post command overwrites it, and a post that throws leaves the previous
        /// value in place.
        /// </summary>
        public string Response;

        /// <summary>
        /// Read by ExecuteLoadAtnSmry. Both are 0 until code in this assembly sets them, because
        /// the setters are internal.
        /// </summary>
        public int Month { get; internal set; }
        public int Year { get; internal set; }

        public ObservableCollection<AtnViewSummary> AtnSummary { get; set; }

        private Feedback feedback;
        Command openPage;
        bool isAlert;
        private Ixmenia.Shared.Dailynotes dailyNotesRecord;
        private int? alert;
        public Feedback Feedback
        {
            get { return feedback; }
            set { SetProperty(ref feedback, value); }
        }

        public bool IsAlert
        {
            get { return isAlert; }
            set { SetProperty(ref isAlert, value); }
        }

        public int? Alert { get => alert; set => SetProperty(ref alert, value); }

        /// <summary>
        /// Docs, Links, Stopages, AtnSummary and Stureply are left null here and are only filled by
        /// their loaders or by a caller.
        /// </summary>
        public StuViewModel()
        {
            mindate = DateTime.Now;
             dataStore = new DataStore();
            StuAtn = new ObservableCollection<AtnViewList>();
            Leaves = new ObservableCollection<Stuleave2>();
            AlertLists = new ObservableCollection<AlertList>();
            Atn = new EventCollection
            {
                
            };
            
             Leave = new StuleaveModel();
            LeaveData = new Stuleave();
            
            Feedback = new Feedback();
            
            // Each command wraps a parameterless lambda, so any CommandParameter is ignored. With
            // no CanExecute supplied, the commands are always enabled.
            LoadAtn = new Command(() => ExecuteLoadAtn());
            LoadProfile = new Command(() => ExecuteLoadProfile());
            LoadDocs = new Command(() => ExecuteLoadDocs());
            LoadLeaves = new Command(() => ExecuteLoadLeaves());
            LoadAlerts = new Command(() => ExecuteLoadAlerts());
            PostLeave = new Command(() => ExecutePostLeave());
            LoadAtnSummary = new Command(() => ExecuteLoadAtnSmry());
            PostReply = new Command(() =>ExecutePostReply());
            LoadLinks = new Command(() => ExecuteLoadLinks());
            LoadStopage = new Command(() => ExecuteLoadStopage());
            PostFeedback = new Command(() => ExecutePostFeedback());
            LoadNotes = new Command(() => ExecuteLoadNotes());
            PostNotes = new Command(() => ExecutePostNotes());
            Profile = new DStudents();
            DailyNotesRecord = new Dailynotes();
            DailyNotess = new ObservableCollection<Dailynotes>();


        }

        /// <summary>
        /// Sends the record currently held behind DailyNotesRecord, and stores the server's reply
        /// in Response.
        /// </summary>
        private void ExecutePostNotes()
        {
            IsBusy = true;

            try
            {

                Response = Task.Run(async () => await dataStore.PostNotes(dailyNotesRecord)).Result;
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

        private void ExecuteLoadNotes()
        {
            IsBusy = true;

            try
            {

                // Task.Run moves the async call to the thread pool, and .Result blocks the calling
                // thread until it finishes. A failure arrives wrapped in an AggregateException, so
                // the logged message is the wrapper's.
                var items = Task.Run(async () => await dataStore.GetNotes()).Result;

                // The collection instance is replaced rather than refilled. DailyNotess is an
                // auto-property, so the explicit notification that follows is what makes bindings
                // pick up the new instance.
                DailyNotess = new ObservableCollection<Dailynotes>(items);

                OnPropertyChanged(nameof(DailyNotess));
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

        /// <summary>
        /// Blocks until the server returns its date. There is no catch here, so a failure reaches
        /// the caller wrapped in an AggregateException.
        /// </summary>
        public DateTime GetDate()
        {
            
           return Task.Run(async () => await dataStore.GetServerDate()).Result;

        }
        private void ExecutePostFeedback()
        {
            IsBusy = true;

            try
            {


                Response = Task.Run(async () => await dataStore.PostFeedback(Feedback)).Result;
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

        private void ExecuteLoadStopage()
        {
            IsBusy = true;

            try
            {
                
                // Uses the route id of the profile currently held. Before ExecuteLoadProfile runs,
                // that is the empty DStudents created in the constructor.
                var items = Task.Run(async () => await dataStore.GetStopage(profile.Routeid)).Result;

                Stopages = new ObservableCollection<Stopage>(items);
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

        private void ExecuteLoadLinks()
        {
            IsBusy = true;

            try
            {

                var items = Task.Run(async () => await dataStore.GetLinks()).Result;

                Links = new ObservableCollection<Links>(items);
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

        private void ExecutePostReply()
        {
            IsBusy = true;
            
                // Sends Stureply exactly as a caller last assigned it, and the reply replaces
                // Response.
                Response = Task.Run(async () => await dataStore.PostReply(Stureply)).Result;
            
            
           IsBusy = false;
        }

        private void ExecuteLoadAtnSmry()
        {
            IsBusy = true;

            try
            {

                // Month and Year are passed as they stand, so both are 0 unless they were set
                // beforehand.
                var items = Task.Run(async () => await dataStore.GetAtnSmry(Month, Year)).Result;

                AtnSummary = new ObservableCollection<AtnViewSummary>(items);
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

        private async void ExecutePostLeave()
        {
            
            // Nothing is awaited despite the async signature, so the method blocks until PostLeave
            // completes. It also leaves IsBusy untouched.
            Response=Task.Run(async () => await dataStore.PostLeave(LeaveData)).Result;
            
        }


        private async void ExecuteLoadAlerts()
        {
            IsBusy = true;

            try
            {

                // The only loader that awaits instead of blocking. Because the method is async
                // void, a caller cannot wait for it to finish, and the code after the await
                // resumes on the context that invoked the command.
                var items = await dataStore.GetAlerts();

                // The existing AlertLists instance is cleared and refilled, so bound views receive
                // item-level notifications from the ObservableCollection.
                AlertLists.Clear();
                
                foreach (var item in items)
                {
                    AlertLists.Add(item);
                }

                // An alert counts as unread only when Isread equals "N"; any other value,
                // including null, counts as read. For example, three alerts flagged N, Y and N
                // give Alert = 2 and IsAlert = true.
                Alert = AlertLists.Where(w=>w.Isread=="N").Count();
                IsAlert = AlertLists.Where(w => w.Isread == "N").Count() > 0;
                OnPropertyChanged(nameof(IsAlert));
                OnPropertyChanged(nameof(Alert));
                OnPropertyChanged(nameof(AlertLists));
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


        private void ExecuteLoadLeaves()
        {
            IsBusy = true;

            try
            {


                var items = Task.Run(async () => await dataStore.GetLeaves()).Result;

                Leaves = new ObservableCollection<Stuleave2>(items);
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
        private void ExecuteLoadDocs()
        {
            IsBusy = true;

            try
            {


                var items = Task.Run(async () => await dataStore.GetDocs()).Result;

                Docs = new ObservableCollection<Ixmenia.Shared.Downloads>(items);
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

        private void ExecuteLoadProfile()
        {
            IsBusy = true;

            try
            {


                Profile = Task.Run(async () => await dataStore.GetProfile()).Result;
                // Copies the profile's course id into the static MyUtils.Courseid, where code
                // outside this view model can read it. If the store returns a null profile, this
                // line throws and the exception is logged.
                MyUtils.Courseid = Profile.Courseid;

                OnPropertyChanged(nameof(Profile));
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
        private void ExecuteLoadAtn()
        {
            IsBusy = true;

           
            var items = Task.Run(async () => await dataStore.GetAtn()).Result;

            // All dates are cleared before the refill, so a day missing from the new data loses
            // its marker.
            Atn.Clear();

            foreach (var item in items)
            {
                var l = new List<AtnModel>();
                foreach (var s in item.Subjects)
                {
                    // Each event title joins the subject name and its attendance mark with a
                    // hyphen, for example "Maths-P".
                    AtnModel d = new AtnModel { Title = $"{s.Sname}-{s.Attendance}" };
                    l.Add(d);
                }
                // A day is green when at least one subject is marked "P". It is red otherwise,
                // which includes a day with no subjects at all. Subjects marked A and P give
                // green; A and A give red.
                if (item.Subjects.Where(w => w.Attendance == "P").Count() > 0)
                {

                    // The key is Adate.Value, so a record without a date throws
                    // InvalidOperationException. This method has no catch around the loop.
                    Atn.Add(item.Adate.Value, (new Models.DayEventCollection<AtnModel>(l) { EventIndicatorColor=Color.Green,EventIndicatorSelectedColor=Color.Green} ));

                }
                else
                {
                    Atn.Add(item.Adate.Value, new Models.DayEventCollection<AtnModel>(l) { EventIndicatorColor = Color.Red, EventIndicatorSelectedColor = Color.Red });
                }
                }

            IsBusy = false;
            }
            
         }
    }

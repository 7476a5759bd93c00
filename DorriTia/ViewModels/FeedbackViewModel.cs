/*
 * Loads parent feedback, student feedback and the teacher list from the inherited dataStore into
 * bindable collections. LoadTeachers fills Teachers. Teacher must then be assigned from outside
 * before either feedback load runs, since its EmCd selects whose feedback is fetched. Each load
 * refills its existing collection in place.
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
    public partial class FeedbackViewModel : BaseViewModel
    {
        private ObservableCollection<ParentFeedbackModel> parentfeedback;
        public Teachers Teacher { get; set; }
        private ObservableCollection<StudentFeedbackView> studentfeedback;
        private ObservableCollection<Teachers> teachers;

        /// <summary>
        /// The constructor sets Title and starts the three collections empty. Teacher stays null
        /// until it is assigned.
        /// </summary>
        public FeedbackViewModel()
        {
            Title = "Feedback";
            ParentFeedback = new ObservableCollection<ParentFeedbackModel>();
            StudentFeedback = new ObservableCollection<StudentFeedbackView>();
            Teachers = new ObservableCollection<Teachers>();
        }
       
        public ObservableCollection<ParentFeedbackModel> ParentFeedback
        {
            get => parentfeedback;
            set => SetProperty(ref parentfeedback, value);

        }

        public ObservableCollection<StudentFeedbackView> StudentFeedback
        {
            get => studentfeedback;
            set => SetProperty(ref studentfeedback, value);

        }

        public ObservableCollection<Teachers> Teachers
        {
            get => teachers;
            set => SetProperty(ref teachers, value);

        }


        /// <summary>
        /// This generates LoadParentFeedbackCommand as an async command. A null Teacher throws a
        /// NullReferenceException here before anything is fetched.
        /// </summary>
        [RelayCommand]
        private async Task LoadParentFeedback()
        {
            var items = await dataStore.GetParentFeedback(Teacher.EmCd);
            // The same collection instance is cleared and refilled, so bound lists get a change
            // event for each item instead of a new collection.
            ParentFeedback.Clear();
         
            foreach (var i in items)
            {
                ParentFeedback.Add(i);
              
            }
            OnPropertyChanged(nameof(ParentFeedback));


        }

        [RelayCommand]
        private async Task LoadStudentFeedback()
        {
            var items = await dataStore.GetStudentFeedback(Teacher.EmCd);
            StudentFeedback.Clear();

            foreach (var i in items)
            {
                StudentFeedback.Add(i);

            }
            OnPropertyChanged(nameof(StudentFeedback));


        }

        [RelayCommand]
        private async Task LoadTeachers()
        {
            // Unlike the two feedback loads, this one needs no Teacher.
            var items = await dataStore.GetTeachers();
            Teachers.Clear();
            foreach (var i in items)
            {
                Teachers.Add(i);

            }
            OnPropertyChanged(nameof(Teachers));


        }



    }
}

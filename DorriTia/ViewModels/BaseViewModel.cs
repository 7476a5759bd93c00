/*
 * Gives the view models derived from it a DataStore, an IsBusy flag and a Title, and raises
 * PropertyChanged through SetProperty. Subclasses route their setters through SetProperty so
 * bindings hear only real changes, and each instance builds its own DataStore when it is created.
 */
using System.Collections.Generic;
using System.ComponentModel;
using System.Runtime.CompilerServices;
using DorriTia.Services;

namespace DorriTia.ViewModels
{
    public class BaseViewModel : INotifyPropertyChanged
    {
        /// <summary>
        /// A store of its own, made with the college signed in at the time.
        /// </summary>
        public DataStore dataStore = new DataStore();

        bool isBusy;
        public bool IsBusy
        {
            get { return isBusy; }
            set { SetProperty(ref isBusy, value); }
        }

        string title = string.Empty;
        public string Title
        {
            get { return title; }
            set { SetProperty(ref title, value); }
        }

        /// <summary>
        /// Compares with the type's default equality: assigning an equal value returns false and
        /// raises nothing; a different one is stored first, then announced under the calling
        /// property's name, which CallerMemberName fills in.
        /// </summary>
        protected bool SetProperty<T>(ref T backingStore, T value, [CallerMemberName] string propertyName = "")
        {
            if (EqualityComparer<T>.Default.Equals(backingStore, value))
            {
                return false;
            }
            backingStore = value;
            OnPropertyChanged(propertyName);
            return true;
        }

        public event PropertyChangedEventHandler PropertyChanged;

        /// <summary>
        /// Does nothing while no handler is attached.
        /// </summary>
        protected void OnPropertyChanged([CallerMemberName] string propertyName = "")
        {
            PropertyChanged?.Invoke(this, new PropertyChangedEventArgs(propertyName));
        }
    }
}

/*
 * Provides property-change notification for the page's data. ViewModelBase implements
 * INotifyPropertyChanged with a helper that raises the event by property name. MainPageViewModel
 * holds the list of rows, and its nested RowItem carries four string fields. Every setter stores
 * the value and notifies only when the new value differs from the stored one.
 */
using System.Collections.Generic;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Documents;
using System.Windows.Ink;
using System.Windows.Media.Animation;
using System.ComponentModel;

namespace SilverlightApplication19
{
    public class ViewModelBase : INotifyPropertyChanged
    {
        #region INotifyPropertyChanged Members

        public event PropertyChangedEventHandler PropertyChanged;

        /// <summary>
        /// The name passed must match the property name exactly. It is a plain string, so a renamed
        /// property needs its literal updated too.
        /// </summary>
        public void OnPropertyChanged(string name)
        {
            // The event is null when nothing has subscribed. In that case no notification is sent.
            if (PropertyChanged != null)
                PropertyChanged.Invoke(this, new PropertyChangedEventArgs(name));
        }
        #endregion

    }
    public class MainPageViewModel : ViewModelBase
    {



        public MainPageViewModel()
        {

        }
        private List<RowItem> _Data;

        public List<RowItem> Data
        {
            get
            {
                return this._Data;
            }
            set
            {
                // This compares references, not contents. Assigning the same list instance raises
                // nothing, and adding to or removing from the list never notifies either, because
                // List<T> raises no change events.
                if (!object.ReferenceEquals(this._Data, value))
                {
                    this._Data = value;
                    this.OnPropertyChanged("Data");
                }
            }
        }

        /// <summary>
        /// RowItem is nested, so outside code names it MainPageViewModel.RowItem.
        /// </summary>
        public class RowItem : ViewModelBase
        {
            private string _Field1;

            public string Field1
            {
                get
                {
                    return _Field1;
                }
                set
                {
                    // String != compares text, so assigning equal text, or null over null, raises
                    // no event.
                    if (_Field1 != value)
                    {
                        _Field1 = value;
                        OnPropertyChanged("Field1");
                    }
                }
            }


            private string _Field2;

            public string Field2
            {
                get
                {
                    return _Field2;
                }
                set
                {
                    if (_Field2 != value)
                    {
                        _Field2 = value;
                        OnPropertyChanged("Field2");
                    }
                }
            }


            private string _Field3;

            public string Field3
            {
                get
                {
                    return _Field3;
                }
                set
                {
                    if (_Field3 != value)
                    {
                        _Field3 = value;
                        OnPropertyChanged("Field3");
                    }
                }
            }


            private string _Details;

            public string Details
            {
                get
                {
                    return _Details;
                }
                set
                {
                    if (_Details != value)
                    {
                        _Details = value;
                        OnPropertyChanged("Details");
                    }
                }
            }
        }
    }
}

/*
 * Holds six text lines for one list entry and raises PropertyChanged when any of them is given a
 * different value, so that bound views refresh. Each property stores into its own backing field
 * and then calls NotifyPropertyChanged with its own name. There is no other shared state and no
 * required order of calls.
 */
using System.ComponentModel;
using System.IO.IsolatedStorage;

using Microsoft.Phone.Controls.LocalizedResources;
using Microsoft.Phone.Controls;
using System.Windows;
using RenriRen;
using Microsoft.Phone.Shell;

namespace RenriRen
{
    /// <summary>
    /// View-model logical representation of an item in the UI (view).
    /// </summary>
    public class ItemViewModel : INotifyPropertyChanged
    {
        /// <summary>
        /// Backing fields for the six Line properties; each stays null until its property is first
        /// set.
        /// </summary>
        private string _lineOne;

        private string _lineTwo;

        private string _lineThree;

        private string _lineFour;

        private string _lineFive;

        private string _lineSix;
        public string LineOne
        {
            get
            {
                return _lineOne;
            }
            set
            {
                // String inequality compares contents, so assigning an equal string (or null over
                // null) raises no event; only a real change notifies the view.
                if (value != _lineOne)
                {
                    _lineOne = value;
                    // The name passed must match the property name exactly, or bindings watching
                    // LineOne will not refresh.
                    NotifyPropertyChanged("LineOne");
                }
            }
        }


        public string LineTwo
        {
            get
            {
                return _lineTwo;
            }
            set
            {
                if (value != _lineTwo)
                {
                    _lineTwo = value;
                    NotifyPropertyChanged("LineTwo");
                }
            }
        }
        public string LineThree
        {
            get
            {
                return _lineThree;
            }
            set
            {
                if (value != _lineThree)
                {
                    _lineThree = value;
                    NotifyPropertyChanged("LineThree");
                }
            }
        }
        public string LineFour
        {
            get
            {
                return _lineFour;
            }
            set
            {
                if (value != _lineFour)
                {
                    _lineFour = value;
                    NotifyPropertyChanged("LineFour");
                }
            }
        }
        public string LineFive
        {
            get
            {
                return _lineFive;
            }
            set
            {
                if (value != _lineFive)
                {
                    _lineFive = value;
                    NotifyPropertyChanged("LineFive");
                }
            }
        }
        public string LineSix
        {
            get
            {
                return _lineSix;
            }
            set
            {
                if (value != _lineSix)
                {
                    _lineSix = value;
                    NotifyPropertyChanged("LineSix");
                }
            }
        }
        /// <summary>
        /// Data binding attaches its handlers here; the event stays null until something
        /// subscribes.
        /// </summary>
        public event PropertyChangedEventHandler PropertyChanged;

        // Used to notify the page that a data property in the view has changed
        private void NotifyPropertyChanged(string propertyName)
        {
            // With no subscribers the event is null and invoking it would throw, so the
            // notification is skipped.
            if (null != PropertyChanged)
            {
                PropertyChanged(this, new PropertyChangedEventArgs(propertyName));
            }
        }
    }
}

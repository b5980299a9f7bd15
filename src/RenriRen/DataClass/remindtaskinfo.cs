/*
 * Holds one reminder task as a set of bindable properties for data binding. Each setter compares
 * the incoming value with its backing field and, only when they differ, stores it and calls
 * NotifyPropertyChanged with the property's own name, which raises PropertyChanged to any
 * subscribers. No property validates or derives from another, so the numeric and text forms of the
 * frequency are set independently of each other.
 */
using System;
using System.ComponentModel;

namespace RenriRen
{
    /// <summary>
    /// 提醒任务信息
    /// </summary>
    public class remindtaskinfo : INotifyPropertyChanged
    {
        private string _strTaskStartTime;
        public string strTaskStartTime
        {
            get { return _strTaskStartTime; }
            set
            {
                // String != compares contents, so assigning an equal string, or null when the
                // field is already null, stores nothing and raises no event.
                if (value != _strTaskStartTime)
                {
                    _strTaskStartTime = value;
                    NotifyPropertyChanged("strTaskStartTime");
                }
            }
        }

        private string _strTaskDesc;
        public string strTaskDesc
        {
            get { return _strTaskDesc; }
            set
            {
                if (value != _strTaskDesc)
                {
                    _strTaskDesc = value;
                    NotifyPropertyChanged("strTaskDesc");
                }
            }
        }

        private bool _bFlag;
        public bool bFlag
        {
            get { return _bFlag; }
            set
            {
                if (value != _bFlag)
                {
                    _bFlag = value;
                    NotifyPropertyChanged("bFlag");
                }
            }
        }


        private uint _uTaskType;
        public uint uTaskType
        {
            set
            {
                if (value != _uTaskType)
                {
                    _uTaskType = value;
                    NotifyPropertyChanged("uTaskType");
                }
            }
            get { return _uTaskType; }
        }

        private uint _uFrequency;
        public uint uFrequency
        {
            set
            {
                if (value != _uFrequency)
                {
                    _uFrequency = value;
                    NotifyPropertyChanged("uFrequency");
                }
            }
            get { return _uFrequency; }
        }

        private string _strGUID;
        public string strGUID
        {
            set
            {
                if (value != _strGUID)
                {
                    _strGUID = value;
                    NotifyPropertyChanged("strGUID");
                }
            }
            get { return _strGUID; }
        }


        private string _strTitle;
        public string strTitle
        {
            set
            {
                if (value != _strTitle)
                {
                    _strTitle = value;
                    NotifyPropertyChanged("strTitle");
                }
            }
            get { return _strTitle; }
        }

        private string _strFrequency;
        /// <summary>
        /// Kept apart from uFrequency: setting one never updates the other, so callers that show
        /// this text must set both.
        /// </summary>
        public string strFrequency
        {
            set
            {
                if (value != _strFrequency)
                {
                    _strFrequency = value;
                    NotifyPropertyChanged("strFrequency");
                }
            }
            get { return _strFrequency; }
        }
        public event PropertyChangedEventHandler PropertyChanged;
        private void NotifyPropertyChanged(String propertyName)
        {
            // Copying the delegate to a local first keeps the null check and the call on the same
            // instance, so a handler detached between them cannot cause a NullReferenceException.
            PropertyChangedEventHandler handler = PropertyChanged;
            if (null != handler)
            {
                // Bindings match on this name string, so it must equal the property name exactly;
                // a mismatch raises an event that no binding reacts to.
                handler(this, new PropertyChangedEventArgs(propertyName));
            }
        }


    }
}

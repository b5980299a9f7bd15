/*
 * Collects a reminder's target connection (Wi-Fi, Bluetooth, cellular or airplane mode), an on/off
 * choice, a recurrence and a date and time from the page's pickers, then schedules a system
 * Reminder and records a matching remindtaskinfo. The three selection handlers only copy the
 * chosen ListPicker index into fields. OnCreatNewTask reads those fields together with the date
 * and time pickers when the create action fires. The reminder is registered with
 * ScheduledActionService and added to App.ViewModel.RemindItems only if its start time is not in
 * the past and the service accepts it; on success the page navigates back.
 */
using System;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Ink;
using System.Windows.Media.Animation;
using Microsoft.Phone.Controls;
using Microsoft.Phone.Shell;
using Microsoft.Phone.Tasks;
using Microsoft.Phone.Scheduler;


namespace RenriRen
{
    public partial class CreateNewRemind : PhoneApplicationPage
    {
        DateTime _date;
        DateTime _time;
        /// <summary>
        /// True when the on/off picker is at index 0, which makes the reminder text say to turn the
        /// connection on.
        /// </summary>
        bool _bFlag;
        string _strProject;
        string _strTime;
        string _strDesc;
        /// <summary>
        /// Set to WiFi in the constructor, matching picker index 0; it is stored in remindinfo as
        /// its numeric enum value.
        /// </summary>
        ConnectionSettingsType _projectType;
        /// <summary>
        /// 0 means a daily reminder; any other index means a single reminder.
        /// </summary>
        uint _uFrequency;

        public CreateNewRemind()
        {
            InitializeComponent();
            this._projectType=ConnectionSettingsType.WiFi;
            this._uFrequency = 0;
        }


        public void ProjectChange(object sender, System.Windows.RoutedEventArgs e){
             ListPicker lp=sender as ListPicker;
             // Picker order must stay WiFi, Bluetooth, Cellular, airplane mode; any other index
             // leaves the previous choice unchanged.
             switch (lp.SelectedIndex){
                 case 0:
                     this._projectType = ConnectionSettingsType.WiFi;
                     this._strProject = RemindTaskMessage.strProjectWifi;
                     break;
                 case 1:
                     this._projectType = ConnectionSettingsType.Bluetooth;
                     this._strProject = RemindTaskMessage.strProjectBluetooth;
                     break;
                 case 2:
                     this._projectType = ConnectionSettingsType.Cellular;
                     this._strProject = RemindTaskMessage.strProjectCellular;
                     break;
                 case 3:
                    this._projectType = ConnectionSettingsType.AirplaneMode;
                    this._strProject = RemindTaskMessage.strProjectAirPlane;
                    break;
                 default:
                    break;
             }
        }

        public void FlagChange(object sender, System.Windows.RoutedEventArgs e){
            // Reset first so that every index other than 0 yields false.
            this._bFlag = false;
            ListPicker lp = sender as ListPicker;
            if(lp.SelectedIndex==0)this._bFlag =  true;
        }

        public void FrequencyChange(object sender, System.Windows.RoutedEventArgs e)
        {
            ListPicker lp = sender as ListPicker;
            // The raw index is kept; later code only checks whether it is 0.
            this._uFrequency =(uint)lp.SelectedIndex;
        }


        public void OnCreatNewTask(object sender, System.EventArgs e) {

            remindtaskinfo remindinfo = new remindtaskinfo();
            remindinfo.uTaskType = (uint)this._projectType;
            remindinfo.bFlag = this._bFlag;
            remindinfo.uFrequency = this._uFrequency;
            DateTime dt = datePicker.Value.Value;
            DateTime dtTime = timePicker.Value.Value;
            // Joins the day from the date picker with the time of day from the time picker, so a
            // picked day plus 08:30 from the time picker gives that day at 08:30.
            dt = dt.Date + dtTime.TimeOfDay;
            string strReminder;
            if (this._bFlag)
            {
                strReminder = RemindTaskMessage.strReminderTurnOn;
            }
            else
            {
                strReminder = RemindTaskMessage.strReminderTurnOff;
            }
            this._strTime = dt.ToString();
            // Frequency 0 selects the daily text, which also matches the Daily recurrence chosen
            // for the Reminder below.
            if (this._uFrequency == 0)
            {
                this._strDesc =string.Format("{0} {1} {2}", strReminder, this._strProject, RemindTaskMessage.strFrequencyDaily);
                remindinfo.strFrequency = RemindTaskMessage.strFrequencyDaily;
            }
            else
            {
                this._strDesc = string.Format("{0} {1} {2}", strReminder, this._strProject, RemindTaskMessage.strFrequencyOnce);
                remindinfo.strFrequency = RemindTaskMessage.strFrequencyOnce;
            }


            remindinfo.strTaskDesc = strReminder + " " + _strProject;
            remindinfo.strTaskStartTime = this._strTime;
            // A new GUID names the scheduled reminder so that names do not collide in the service,
            // and it links the stored entry to that reminder.
            remindinfo.strGUID = Guid.NewGuid().ToString();
            remindinfo.strTitle = string.Format("{0} {1}", strReminder, this._strProject);


            string strGUID = remindinfo.strGUID;
            DateTime expirationTime = dt + TimeSpan.FromMinutes(10);
            
            Reminder r = new Reminder(strGUID);
            
            RecurrenceInterval interval = RecurrenceInterval.None;
            if (this._uFrequency == 0)
            {
                interval = RecurrenceInterval.Daily;
            }
            else
            {
                interval = RecurrenceInterval.None;
            }

            r.Title = remindinfo.strTitle;
            r.Content = remindinfo.strTitle;
            r.BeginTime = dt;
            // The reminder stays registered for three years after its first time.
            r.ExpirationTime = dt.AddYears(3);
            r.RecurrenceType = interval;


            


            // A start time in the past is rejected with a message, and nothing is scheduled or
            // stored.
            if (dt < DateTime.Now)
            {
                MessageBox.Show(AppResources.Remind_error_BeginTime);
                return;
            }
            if (expirationTime < dt)
            {
                MessageBox.Show(AppResources.Remind_error_ExpirationTime);
                return;
            }
            //// Register the above reminder object with the ScheduledActionService.
            try
            {
                // The service add runs before the list add, so if the service throws (for example
                // on a duplicate name or invalid times) no entry is recorded.
                ScheduledActionService.Add(r);
                App.ViewModel.RemindItems.Add(remindinfo);

            }
            catch (Exception ex){
                MessageBox.Show(ex.Message, BatteryMessage.strException, MessageBoxButton.OK);
                return;
            }

            // The page returns to the previous one only after the reminder has been added.
            this.NavigationService.GoBack();
        }


        private void DatePicker_ValueChanged(object sender, Microsoft.Phone.Controls.DateTimeValueChangedEventArgs e)
        {

        }

        private void TimePicker_ValueChanged(object sender, Microsoft.Phone.Controls.DateTimeValueChangedEventArgs e)
        {

        }
    }
}

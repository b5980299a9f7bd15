using System;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Navigation;
using Microsoft.Phone.Controls;
using Microsoft.Phone.Tasks;


namespace RenriRen
{
    public partial class shortcuttodolist : PhoneApplicationPage
    {
        public shortcuttodolist()
        {
            InitializeComponent();
        }

        private void ExecConnectionSettingTask(ConnectionSettingsType type)
        {
            ConnectionSettingsTask task = new ConnectionSettingsTask() { ConnectionSettingsType = type };
            task.Show();
        }

        protected override void OnNavigatedTo(NavigationEventArgs e)
        {
            // Skipped on back navigation so that returning from the settings page does not open it
            // again.
            if (e.NavigationMode != NavigationMode.Back && this.NavigationContext.QueryString.ContainsKey("todolist"))
            {
                string strTodo = this.NavigationContext.QueryString["todolist"];
                // CompareTo returns 0 only when the two strings are equal.
                if (strTodo.CompareTo("{31423933-60C9-414D-BE10-C50CDB7F8A0E}") == 0)
                {
                    this.ExecConnectionSettingTask(ConnectionSettingsType.AirplaneMode);
                    return;
                }
                if (strTodo.CompareTo("{C7DF368D-6240-44D3-8CCA-682499F0E785}") == 0)
                {
                    this.ExecConnectionSettingTask(ConnectionSettingsType.Bluetooth);
                    return;
                }
                if (strTodo.CompareTo("{5CAEF845-EFB2-4E5B-92F3-3CD15907775F}") == 0)
                {
                    this.ExecConnectionSettingTask(ConnectionSettingsType.Cellular);
                    // Only the cellular case removes the previous back-stack entry, so going back
                    // from this page skips the page that came before it.
                    this.NavigationService.RemoveBackEntry();
                    return;
                }
                if (strTodo.CompareTo("{C91442B7-BA5D-4E9A-9421-A6CF1AB578DF}") == 0)
                {
                    this.ExecConnectionSettingTask(ConnectionSettingsType.WiFi);
                    return;
                }
            }
        }

        protected override void OnNavigatedFrom(NavigationEventArgs e)
        {
            base.OnNavigatedFrom(e);
        }
    }
}

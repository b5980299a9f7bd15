/*
 * Shows the reminder tasks and lets the user delete them. On load, the saved reminder file is
 * read, split on '|', and each long enough piece is turned into a remindtaskinfo in the shared
 * App.ViewModel.RemindItems list, which is then bound to the ListBox. Removing an item finds it by
 * matching the button's DataContext text to strGUID, unregisters the scheduled action with that
 * name, and removes the item by index.
 */
using System;
using System.Collections.Generic;
using System.IO.IsolatedStorage;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Documents;
using System.Windows.Ink;
using System.Windows.Media.Animation;
using Microsoft.Phone.Controls;
using System.Device.Location;
using Microsoft.Devices.Radio;
using Microsoft.Phone.Info;
using Microsoft.Phone.Tasks;
using Microsoft.Xna.Framework.Media;
using RenriRen;
using Microsoft.Phone.Shell;
using System.Windows.Navigation;
using Microsoft.Phone.Scheduler;

namespace RenriRen
{
	public partial class RemindTask : PhoneApplicationPage
	{
        /// <summary>
        /// Static, so it outlives the page instance; once set, later Loaded events keep the
        /// in-memory list instead of rereading the file.
        /// </summary>
        public static Boolean bLoadReminderTask = false ;
        public RemindTask()
		{
			InitializeComponent();

            this.Loaded += new RoutedEventHandler(RemindTask_Loaded);
		}

        public void OnClickBarAddNewTask(object sender , EventArgs e)
        {
            // 新建一个新提醒任务
            NavigationService.Navigate(new Uri("/CreateNewRemind.xaml", UriKind.Relative));
        }

        private void RemindTask_Loaded(object sender, RoutedEventArgs e)
        {
            // Fills the shared list before the ListBox is bound to it.
            LoadRemindTaskInfo();
            ListBoxRemindTask.ItemsSource = App.ViewModel.RemindItems;
        }

        // 从配置文件中读取提醒任务的信息
        private void LoadRemindTaskInfo()
        {
            if (bLoadReminderTask == true)
            {
                return;
            }
            // 读取文件中的提醒任务列表，赋值给App中的提醒任务列表
            string str = IsolatedStorageFileHelper.GetStrFromFile("data\\remindtask.data");

            string[] arryStr = str.Split(new char[] { '|' });

            // Clearing first keeps a reload from adding every entry twice.
            App.ViewModel.RemindItems.Clear();
            foreach (string onePart in arryStr)
            {
                // Skips short pieces, such as the empty string a trailing '|' produces: "a|b|"
                // splits into "a", "b" and "".
                if (onePart.Length > 6)
                {
                    //将XML形式string 转换为对象
                    App.ViewModel.RemindItems.Add(IsolatedStorageFileHelper.StringToObject<remindtaskinfo>(onePart));
                }
            }

            bLoadReminderTask = true;
        }

        // 点击ListBoxItem时的回调函数
        public void OnSelChanged(object sender, RoutedEventArgs e)
        {
        }

        public void OnClickRemoveRemind(object sender , EventArgs e)
        {
            Button btn = sender as Button;

            // Tracks the position of rti so RemoveAt deletes the matched entry.
            int count = 0;
            String strGuid = btn.DataContext.ToString();
            foreach (remindtaskinfo rti in App.ViewModel.RemindItems)
            {
                if (rti != null && strGuid.CompareTo(rti.strGUID) == 0)
                {
                    // 停止计划任务
                    try
                    {
                        // Any exception here is swallowed, so the list entry is removed even if
                        // unregistering fails.
                        if (ScheduledActionService.Find(rti.strGUID) != null)
                        {
                            ScheduledActionService.Remove(rti.strGUID);
                        }
                    }
                    catch
                    {
                    }

                    // 从列表中删除该提醒任务
                    App.ViewModel.RemindItems.RemoveAt(count);
                    // Stops right after RemoveAt instead of enumerating the changed collection;
                    // only the first match is removed.
                    break;
                }
                count++;
            }

        }

    }
}

// The example host: plays the phone for the app. It starts the app on the DefaultTask page of
// Properties/WMAppManifest.xml, runs the UI dispatcher, prints the screen as text, and takes one
// gesture a line from standard input (see README.md), printing the screen after each.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Text;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Media.Imaging;
using System.Xml.Linq;
using Microsoft.Phone.Controls;
using Microsoft.Phone.Scheduler;
using Microsoft.Phone.Shell;

namespace PhoneHost
{
    public static class Program
    {
        static readonly TimeSpan s_IdleTime = TimeSpan.FromMilliseconds(400);
        static PhoneApplicationFrame s_Frame;
        static ContextMenu s_OpenMenu;
        static string s_strMessageBox;
        static int s_iVibrations;
        static readonly Dictionary<string, string> s_PhoneShown = new Dictionary<string, string>();

        public static int Main(string[] args)
        {
            Console.OutputEncoding = Encoding.UTF8;
            MessageBox.Handler = AnswerMessageBox;
            RenriRen.App app = new RenriRen.App();
            s_Frame = app.RootFrame;
            PhoneApplicationService.Current.RaiseLaunching();
            s_Frame.Navigate(DefaultPage());
            Run(TimeSpan.Zero);
            PrintScreen();
            string strLine;
            while (!s_Frame.IsClosed && (strLine = Console.ReadLine()) != null)
            {
                strLine = strLine.Trim();
                if (strLine.Length == 0)
                    continue;
                Console.WriteLine("> " + strLine);
                Perform(strLine);
                PrintScreen();
            }
            if (s_Frame.IsClosed)
                Console.WriteLine("[phone] the app has closed");
            return 0;
        }

        // The page that the manifest's DefaultTask names.
        static Uri DefaultPage()
        {
            XDocument manifest = XDocument.Load(Path.Combine(Application.AppFolder, "Properties", "WMAppManifest.xml"));
            XElement task = manifest.Descendants().First(e => e.Name.LocalName == "DefaultTask");
            return new Uri("/" + (string)task.Attribute("NavigationPage"), UriKind.Relative);
        }

        // Runs the dispatcher for the given time, then until it has been idle for a moment.
        static void Run(TimeSpan duration)
        {
            DateTime end = DateTime.Now + duration;
            while (DateTime.Now < end)
                Deployment.Current.Dispatcher.RunOne(end - DateTime.Now);
            while (Deployment.Current.Dispatcher.RunOne(s_IdleTime) && !s_Frame.IsClosed)
            {
            }
        }

        static void Perform(string strLine)
        {
            string[] words = strLine.Split(new[] { ' ' }, 2);
            string strArg = words.Length > 1 ? words[1].Trim() : "";
            string[] args = strArg.Split(new[] { ' ' }, 2);
            switch (words[0])
            {
                case "tap":
                    Tap(strArg);
                    break;
                case "hold":
                    Button button = Elements().OfType<Button>().FirstOrDefault(b => Matches(b, strArg));
                    if (button == null)
                        Console.WriteLine("(nothing to hold called " + strArg + ")");
                    else
                    {
                        button.RaiseHold();
                        s_OpenMenu = ContextMenuService.GetContextMenu(button);
                    }
                    break;
                case "swipe":
                    Elements().OfType<Pivot>().First().SelectedIndex = int.Parse(strArg);
                    break;
                case "pick":
                    Elements().OfType<ListPicker>().First(p => p.Name == args[0]).SelectedIndex = int.Parse(args[1]);
                    break;
                case "set":
                    DateTimePickerBase picker = Elements().OfType<DateTimePickerBase>().First(p => p.Name == args[0]);
                    DateTime old = picker.Value ?? DateTime.Now;
                    if (picker is DatePicker)
                        picker.Value = DateTime.ParseExact(args[1], "yyyy-MM-dd", CultureInfo.InvariantCulture) + old.TimeOfDay;
                    else
                        picker.Value = old.Date + TimeSpan.ParseExact(args[1], @"hh\:mm", CultureInfo.InvariantCulture);
                    break;
                case "back":
                    s_OpenMenu = null;
                    s_Frame.PressBackKey();
                    break;
                case "tile":
                    Uri uri = ShellTile.ActiveTiles.ElementAt(int.Parse(strArg)).NavigationUri;
                    s_Frame.Navigate(uri.OriginalString == "/" ? DefaultPage() : uri);
                    break;
                case "wait":
                    Run(TimeSpan.FromSeconds(double.Parse(strArg, CultureInfo.InvariantCulture)));
                    return;
                case "ok":
                case "cancel":
                    Console.WriteLine("(no message box is open)");
                    break;
                default:
                    Console.WriteLine("(unknown gesture: " + words[0] + ")");
                    break;
            }
            Run(TimeSpan.Zero);
        }

        static void Tap(string strText)
        {
            MenuItem menuItem = s_OpenMenu == null ? null : s_OpenMenu.Items.OfType<MenuItem>().FirstOrDefault(m => Equals(m.Header, strText));
            s_OpenMenu = null;
            if (menuItem != null)
            {
                menuItem.RaiseClick();
                return;
            }
            Button button = Elements().OfType<Button>().FirstOrDefault(b => Matches(b, strText));
            ApplicationBarIconButton barButton = AppBarButtons().FirstOrDefault(b => b.Name == strText || b.Text == strText);
            if (button != null)
                button.RaiseClick();
            else if (barButton != null)
                barButton.RaiseClick();
            else
                Console.WriteLine("(nothing to tap called " + strText + ")");
        }

        static bool Matches(Button button, string strText)
        {
            return button.Name == strText || Equals(button.Content, strText) || Equals(button.Tag, strText);
        }

        static IEnumerable<ApplicationBarIconButton> AppBarButtons()
        {
            ApplicationBar bar = s_Frame.Content == null ? null : s_Frame.Content.ApplicationBar;
            return bar == null ? Enumerable.Empty<ApplicationBarIconButton>() : bar.Buttons.OfType<ApplicationBarIconButton>();
        }

        static IEnumerable<FrameworkElement> Elements()
        {
            return s_Frame.Content == null || PhoneDevice.SettingsPage != null ? Enumerable.Empty<FrameworkElement>() : s_Frame.Content.Descendants();
        }

        static MessageBoxResult AnswerMessageBox(string strCaption, string strText, MessageBoxButton button)
        {
            s_strMessageBox = "[message box] " + strCaption + ": " + strText + (button == MessageBoxButton.OKCancel ? "  (ok / cancel)" : "  (ok)");
            PrintScreen();
            s_strMessageBox = null;
            string strAnswer = Console.ReadLine();
            Console.WriteLine("> " + strAnswer);
            if (button == MessageBoxButton.OK)
                return MessageBoxResult.OK;
            return strAnswer != null && strAnswer.Trim() == "ok" ? MessageBoxResult.OK : MessageBoxResult.Cancel;
        }

        static void PrintScreen()
        {
            StringBuilder screen = new StringBuilder();
            if (PhoneDevice.SettingsPage != null)
                screen.AppendLine("== [phone] settings page: " + PhoneDevice.SettingsPage + " ==");
            else if (s_Frame.Content != null)
            {
                screen.AppendLine("== " + s_Frame.Content.GetType().Name + " ==");
                Print(s_Frame.Content, screen);
                foreach (ApplicationBarIconButton barButton in AppBarButtons())
                    screen.AppendLine("[app bar: " + barButton.Text + "]");
                if (s_OpenMenu != null)
                    foreach (MenuItem menuItem in s_OpenMenu.Items.OfType<MenuItem>())
                        screen.AppendLine("[menu: " + menuItem.Header + "]");
            }
            if (s_strMessageBox != null)
                screen.AppendLine(s_strMessageBox);
            if (PhoneDevice.iVibrations != s_iVibrations)
                screen.AppendLine("[phone] vibrates");
            s_iVibrations = PhoneDevice.iVibrations;
            PrintChanged("torch", "[phone] torch " + (PhoneDevice.bTorchOn ? "on" : "off"), screen);
            PrintChanged("tiles", string.Join(Environment.NewLine, ShellTile.ActiveTiles.Select((t, i) => TileText(t, i))), screen);
            PrintChanged("reminders", string.Join(Environment.NewLine, ScheduledActionService.GetActions<Reminder>().Select(r =>
                "[phone] reminder " + r.Name + ": " + r.Title + " at " + r.BeginTime.ToString("yyyy-MM-dd HH:mm", CultureInfo.InvariantCulture) + " (" + r.RecurrenceType + ")")), screen);
            Console.Write(screen.ToString());
            Console.WriteLine();
        }

        static string TileText(ShellTile tile, int iIndex)
        {
            StandardTileData data = tile.Data as StandardTileData;
            return "[phone] Start tile " + iIndex + ": " + tile.Data.Title + (data != null && data.BackgroundImage != null ? " [" + data.BackgroundImage + "]" : "") + " -> " + tile.NavigationUri;
        }

        static void PrintChanged(string strKey, string strText, StringBuilder screen)
        {
            string strOld;
            if (s_PhoneShown.TryGetValue(strKey, out strOld) ? strOld != strText : strText.Length > 0 && strText != "[phone] torch off")
                screen.AppendLine(strText.Length > 0 ? strText : "[phone] no " + strKey);
            s_PhoneShown[strKey] = strText;
        }

        // The texts of what the screen shows; a line for each item of a list.
        static void Print(object node, StringBuilder screen)
        {
            if (node is string)
                AppendText(screen, (string)node);
            else if (node is TextBlock)
                AppendText(screen, ((TextBlock)node).Text);
            else if (node is Button)
                screen.AppendLine("[" + ((Button)node).Content + "]");
            else if (node is ListPicker)
                screen.AppendLine(((ListPicker)node).Name + ": " + ((ContentControl)((ListPicker)node).SelectedItem).Content);
            else if (node is DateTimePickerBase)
                screen.AppendLine(((DateTimePickerBase)node).Name + ": " + ((DateTimePickerBase)node).Value.Value.ToString(node is DatePicker ? "yyyy-MM-dd" : "HH:mm", CultureInfo.InvariantCulture));
            else if (node is Pivot)
            {
                System.Windows.Media.ImageBrush brush = ((Pivot)node).Background as System.Windows.Media.ImageBrush;
                if (brush != null && brush.ImageSource is BitmapImage)
                    screen.AppendLine("(background " + ((BitmapImage)brush.ImageSource).strSourceName + ")");
                PrintChildren((FrameworkElement)node, screen);
            }
            else if (node is ItemsControl)
                foreach (object child in ((ItemsControl)node).GetChildren())
                {
                    StringBuilder item = new StringBuilder();
                    Print(child, item);
                    screen.AppendLine("- " + string.Join(" | ", item.ToString().Split(new[] { Environment.NewLine }, StringSplitOptions.RemoveEmptyEntries)));
                }
            else if (node is PivotItem)
            {
                StringBuilder header = new StringBuilder();
                Print(((PivotItem)node).Header, header);
                if (header.Length > 0)
                    screen.AppendLine("-- " + string.Join(" ", header.ToString().Split(new[] { Environment.NewLine }, StringSplitOptions.RemoveEmptyEntries)) + " --");
                Print(((PivotItem)node).Content, screen);
            }
            else if (node is FrameworkElement)
                PrintChildren((FrameworkElement)node, screen);
        }

        static void PrintChildren(FrameworkElement element, StringBuilder screen)
        {
            foreach (object child in element.GetChildren())
                Print(child, screen);
        }

        static void AppendText(StringBuilder screen, string strText)
        {
            if (!string.IsNullOrWhiteSpace(strText))
                screen.AppendLine(strText.Trim().Replace("\r\n", Environment.NewLine));
        }
    }
}

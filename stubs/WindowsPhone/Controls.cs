// Stand-in for the Silverlight and Windows Phone controls that the app's pages use (panels, text,
// buttons, lists, brushes, and the phone's Pivot and the toolkit's pickers and context menu).
using System;
using System.Collections;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.IO;
using System.Runtime.CompilerServices;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using System.Windows.Media;

namespace System.Windows.Controls
{
    public class Panel : FrameworkElement
    {
        public Panel() { Children = new List<UIElement>(); }
        public List<UIElement> Children { get; private set; }
        public Brush Background { get; set; }
        public override IEnumerable<object> GetChildren() { return Children; }
    }

    public class Grid : Panel
    {
    }

    public class StackPanel : Panel
    {
    }

    public class TextBlock : FrameworkElement
    {
        public string Text { get { return (string)GetValue("Text"); } set { SetValue("Text", value); } }
    }

    public class ContentControl : FrameworkElement
    {
        public object Content { get { return GetValue("Content"); } set { SetValue("Content", value); } }
        public override IEnumerable<object> GetChildren() { return new[] { Content }; }
    }

    public class Button : ContentControl
    {
        public event RoutedEventHandler Click;
        public event EventHandler<GestureEventArgs> Hold;

        // Host side: the user taps the button.
        public void RaiseClick()
        {
            if (Click != null)
                Click(this, new RoutedEventArgs { OriginalSource = this });
        }

        // Host side: the user holds the button; its context menu opens.
        public void RaiseHold()
        {
            if (Hold != null)
                Hold(this, new GestureEventArgs());
            Microsoft.Phone.Controls.ContextMenu menu = Microsoft.Phone.Controls.ContextMenuService.GetContextMenu(this);
            if (menu != null)
                menu.IsOpen = true;
        }
    }

    public class ItemCollection : Collection<object>
    {
        internal ItemsControl m_Owner;

        protected override void InsertItem(int index, object item)
        {
            base.InsertItem(index, item);
            if (m_Owner != null)
                m_Owner.OnItemAdded(index);
        }
    }

    public class ItemsControl : FrameworkElement
    {
        readonly ItemCollection m_Items;
        Dictionary<object, FrameworkElement> m_Realized = new Dictionary<object, FrameworkElement>(ReferenceEqualityComparer.Instance);

        public ItemsControl() { m_Items = new ItemCollection { m_Owner = this }; }

        public IEnumerable ItemsSource { get { return (IEnumerable)GetValue("ItemsSource"); } set { SetValue("ItemsSource", value); } }
        public DataTemplate ItemTemplate { get; set; }

        // With an ItemsSource, the items are the source's.
        public ItemCollection Items
        {
            get
            {
                // While ItemsSource is set, each read copies the source into a new collection, so
                // adding to it changes nothing and raises no error; Silverlight instead makes
                // Items read-only in that case, and adding to it throws.
                IEnumerable source = ItemsSource;
                if (source == null)
                    return m_Items;
                ItemCollection items = new ItemCollection();
                foreach (object item in source)
                    items.Add(item);
                return items;
            }
        }

        internal virtual void OnItemAdded(int index) { }

        // An element for each item: the item itself, or a tree made from the template (kept while the item stays).
        public override IEnumerable<object> GetChildren()
        {
            Dictionary<object, FrameworkElement> realized = new Dictionary<object, FrameworkElement>(ReferenceEqualityComparer.Instance);
            List<object> children = new List<object>();
            foreach (object item in Items)
            {
                if (item == null)
                    continue;
                FrameworkElement element = item as FrameworkElement;
                if (element == null && ItemTemplate != null && !m_Realized.TryGetValue(item, out element))
                {
                    element = (FrameworkElement)ItemTemplate.LoadContent();
                    element.DataContext = item;
                    element.Parent = this;
                }
                if (element != null && element != item)
                    realized[item] = element;
                children.Add((object)element ?? item);
            }
            m_Realized = realized;
            return children;
        }
    }

    public class ListBox : ItemsControl
    {
    }

    public class SelectionChangedEventArgs : RoutedEventArgs
    {
        public SelectionChangedEventArgs(IList removedItems, IList addedItems) { RemovedItems = removedItems; AddedItems = addedItems; }
        public IList RemovedItems { get; private set; }
        public IList AddedItems { get; private set; }
    }

    public delegate void SelectionChangedEventHandler(object sender, SelectionChangedEventArgs e);
}

namespace System.Windows.Input
{
    public class GestureEventArgs : RoutedEventArgs
    {
        public bool Handled { get; set; }
    }

    public class ManipulationStartedEventArgs : RoutedEventArgs
    {
    }
}

namespace System.Windows.Media
{
    public class Brush : DependencyObject
    {
    }

    public class ImageSource : DependencyObject
    {
    }

    public class ImageBrush : Brush
    {
        public ImageSource ImageSource { get; set; }
    }
}

namespace System.Windows.Media.Imaging
{
    public class BitmapImage : ImageSource
    {
        // The name of the file the image was read from, as far as the stream tells it.
        public string strSourceName { get; private set; }

        public void SetSource(Stream streamSource)
        {
            // The stream is read to the end but no image is decoded here, unlike Silverlight's
            // BitmapImage, which decodes the image from the stream.
            byte[] data = new byte[streamSource.Length];
            streamSource.ReadExactly(data, 0, data.Length);
            FileStream file = streamSource as FileStream;
            strSourceName = file == null ? "stream" : Path.GetFileName(file.Name);
        }
    }
}

namespace Microsoft.Phone.Controls
{
    public class PivotItem : ContentControl
    {
        public object Header { get { return GetValue("Header"); } set { SetValue("Header", value); } }
        public override IEnumerable<object> GetChildren() { return new[] { Header, Content }; }
    }

    public class PivotItemEventArgs : EventArgs
    {
        public PivotItemEventArgs(PivotItem item) { Item = item; }
        public PivotItem Item { get; private set; }
    }

    public class Pivot : ItemsControl
    {
        int m_iSelected;
        bool m_bShown;

        public object Title { get; set; }
        public Brush Background { get; set; }
        public object SelectedItem { get { return m_iSelected < Items.Count ? Items[m_iSelected] : null; } }

        public event EventHandler<PivotItemEventArgs> LoadingPivotItem;
        public event EventHandler<PivotItemEventArgs> LoadedPivotItem;
        public event EventHandler<PivotItemEventArgs> UnloadingPivotItem;
        public event EventHandler<PivotItemEventArgs> UnloadedPivotItem;
        public event SelectionChangedEventHandler SelectionChanged;

        public int SelectedIndex
        {
            get { return m_iSelected; }
            set
            {
                if (value == m_iSelected || value < 0 || value >= Items.Count)
                    return;
                PivotItem oldItem = (PivotItem)SelectedItem;
                m_iSelected = value;
                if (!m_bShown)
                    return;
                PivotItem newItem = (PivotItem)SelectedItem;
                Raise(UnloadingPivotItem, oldItem);
                Raise(LoadingPivotItem, newItem);
                if (SelectionChanged != null)
                    SelectionChanged(this, new SelectionChangedEventArgs(new[] { oldItem }, new[] { newItem }));
                Raise(LoadedPivotItem, newItem);
                Raise(UnloadedPivotItem, oldItem);
            }
        }

        void Raise(EventHandler<PivotItemEventArgs> handler, PivotItem item)
        {
            if (handler != null)
                handler(this, new PivotItemEventArgs(item));
        }

        // The page is shown for the first time: the selected item loads.
        internal void OnShown()
        {
            m_bShown = true;
            Raise(LoadingPivotItem, (PivotItem)SelectedItem);
            Raise(LoadedPivotItem, (PivotItem)SelectedItem);
        }

        public override IEnumerable<object> GetChildren() { return new[] { Title, SelectedItem }; }
    }

    public class ListPickerItem : ContentControl
    {
    }

    // Like the toolkit's: the first item added is selected.
    public class ListPicker : ItemsControl
    {
        int m_iSelected = -1;

        public event SelectionChangedEventHandler SelectionChanged;

        public object SelectedItem { get { return m_iSelected >= 0 ? Items[m_iSelected] : null; } }

        public int SelectedIndex
        {
            get { return m_iSelected; }
            set
            {
                if (value == m_iSelected || value < 0 || value >= Items.Count)
                    return;
                object oldItem = SelectedItem;
                m_iSelected = value;
                if (SelectionChanged != null)
                    SelectionChanged(this, new SelectionChangedEventArgs(new[] { oldItem }, new[] { SelectedItem }));
            }
        }

        internal override void OnItemAdded(int index)
        {
            if (m_iSelected < 0)
                SelectedIndex = 0;
        }

        public override IEnumerable<object> GetChildren() { return new[] { SelectedItem }; }
    }

    public class DateTimeValueChangedEventArgs : EventArgs
    {
        public DateTimeValueChangedEventArgs(DateTime? oldDateTime, DateTime? newDateTime) { OldDateTime = oldDateTime; NewDateTime = newDateTime; }
        public DateTime? OldDateTime { get; private set; }
        public DateTime? NewDateTime { get; private set; }
    }

    public class DateTimePickerBase : FrameworkElement
    {
        DateTime? m_Value = DateTime.Now;

        public event EventHandler<DateTimeValueChangedEventArgs> ValueChanged;

        public DateTime? Value
        {
            get { return m_Value; }
            set
            {
                DateTime? oldValue = m_Value;
                m_Value = value;
                if (oldValue != value && ValueChanged != null)
                    ValueChanged(this, new DateTimeValueChangedEventArgs(oldValue, value));
            }
        }
    }

    public class DatePicker : DateTimePickerBase
    {
    }

    public class TimePicker : DateTimePickerBase
    {
    }

    public class MenuItem : FrameworkElement
    {
        public object Header { get { return GetValue("Header"); } set { SetValue("Header", value); } }
        public event RoutedEventHandler Click;

        // Host side: the user taps the menu item; the menu closes.
        public void RaiseClick()
        {
            ContextMenu menu = Parent as ContextMenu;
            if (menu != null)
                menu.IsOpen = false;
            if (Click != null)
                Click(this, new RoutedEventArgs { OriginalSource = this });
        }
    }

    public class ContextMenu : ItemsControl
    {
        /// <summary>
        /// IsOpen is only a flag here and setting it shows nothing, where the toolkit's menu opens
        /// a popup.
        /// </summary>
        public bool IsOpen { get; set; }
    }

    public static class ContextMenuService
    {
        static readonly ConditionalWeakTable<DependencyObject, ContextMenu> s_Menus = new ConditionalWeakTable<DependencyObject, ContextMenu>();

        public static ContextMenu GetContextMenu(DependencyObject element)
        {
            ContextMenu menu;
            return s_Menus.TryGetValue(element, out menu) ? menu : null;
        }

        public static void SetContextMenu(DependencyObject element, ContextMenu value)
        {
            s_Menus.AddOrUpdate(element, value);
            value.Parent = element;
        }
    }
}
